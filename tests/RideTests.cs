using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The ride (jobs 21 to 24 and 26) on the example's Level_11: a recorded ride on the ground with three
// jumps (both wheels off over frames 201-266, 481-546 and 761-826), a jump trigger on each run-up and
// the end trigger at frame 985.
public class RideTests : GameTest
{
	ControllerStates cont;

	// Loads Level_11 as a player with bike 2 standing on leg 1.
	void Load()
	{
		PlayerPrefs.SetInt("Bike", 2);
		PlayerPrefs.SetInt("Leg", 1);
		Engine.LoadScene("Level_11");
		Engine.Frame();
		cont = GameObject.FindWithTag("GUI").GetComponent<ControllerStates>();
	}

	static void Tap()
	{
		Input.touches = new[] { new Touch { position = new Vector2(640, 600), phase = TouchPhase.Began } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}

	void Ride() { Load(); Tap(); }

	void RunTo(int frame)
	{
		for (int i = 0; i < 2000 && cont.currentFrame < frame && cont.rbody != null; i++) Engine.Frame();
	}

	// A finger put on the stick at (x, y) of its half size from the centre, and kept there.
	void Hold(JoystickJAVA stick, float x, float y)
	{
		Vector2 at = (Vector2)stick.transform.position + new Vector2(x, y) * 150;
		Input.touches = new[] { new Touch { fingerId = 1, position = at, phase = TouchPhase.Began } };
		Engine.Frame();
		Input.touches[0].phase = TouchPhase.Stationary;
	}

	static void Release() { Input.touches = new Touch[0]; }

	[Fact]
	public void Job21_RideALevel()
	{
		Load();
		Engine.Frames(2);
		Assert.Equal("Bike2", cont.rbody.name);
		Assert.Null(GameObject.Find("Bike1"));
		Assert.True(cont.tapToRect.activeSelf);
		Assert.False(cont.START);
		Assert.Equal(0, cont.currentFrame);

		Tap();
		Assert.True(cont.START);
		Assert.True(cont.gamePlayRect.activeSelf);
		Assert.False(cont.tapToRect.activeSelf);

		Engine.Frames(100);
		Assert.InRange(cont.currentFrame, 99, 102);
		Vector3 rec = cont.Parse.result[cont.currentFrame].bikePos, cam = cont.Parse.resultCam[cont.currentFrame].pos;
		Assert.InRange(cont.rbody.position.z, rec.z - 1, rec.z);
		Assert.InRange(cont.camView.position.z, cam.z - 1, cam.z);

		RunTo(1000);
		Engine.Frames(50);
		Assert.True(cont.rbody != null);
		Assert.Equal(3, cont.trigger);
		Assert.Equal(1000, cont.currentFrame);
		Assert.True(cont.endLevelRect.activeSelf);
		UIFinishLevel finish = cont.endLevelRect.GetComponent<UIFinishLevel>();
		Assert.Equal("Score", finish.rootList.GetChild(0).GetChild(1).GetComponent<Text>().text);
		Assert.False(cont.deathRect.activeSelf);
	}

	[Fact]
	public void Job22_TrackTriggers()
	{
		Ride();
		RunTo(185);
		Assert.Equal(0, cont.trigger);
		Assert.Equal(0, cont.distance_jump);
		TriggerJump jump = Object.FindObjectOfType<TriggerJump>();
		RunTo(196);
		Assert.Equal(1, cont.trigger);
		Assert.Equal(3, cont.distance_jump);
		Assert.Same(jump.lookAt[1], cont.lookAt[1]);
		// In the air the jump state is over; tricks may start.
		RunTo(205);
		Assert.Equal(0, cont.trigger);
		Assert.True(cont.tr.firstJump);

		RunTo(990);
		Assert.Equal(3, cont.trigger);
		Assert.True(cont.endLevelRect.activeSelf);
	}

	[Fact]
	public void Job23_TricksAndSpins()
	{
		Ride();
		RunTo(205);
		float energy = cont.E.difEnergy;
		Hold(cont.L, -0.7f, 0.7f); // up-left: X-up
		Engine.Frame();
		Assert.Equal(1, cont.num_trick);
		Assert.Equal(1, cont.tr.trick);
		Assert.False(cont.tr.defPoseForTrick);
		Assert.Equal(energy - cont.tr.xup.energy, cont.E.difEnergy);
		Release();
		Engine.Frames(30); // 1 / speed 2 = half a second
		Assert.Equal(0, cont.tr.trick);
		Assert.Equal(0, cont.num_trick);
		RunTo(300);
		Assert.True(cont.rbody != null);

		// A 360 held on the run-up turns the bike in the air, 7 degrees a step with distance_jump 3.
		RunTo(475);
		energy = cont.E.difEnergy;
		Hold(cont.R, 1, 0);
		RunTo(482);
		Release();
		Assert.Equal(12, cont.num_spin);
		RunTo(500);
		Assert.InRange(cont.rbody.rotation.eulerAngles.y, 100, 150);
		RunTo(560);
		Assert.True(cont.rbody != null);
		Assert.Equal(0, cont.num_spin);
		Assert.Equal(energy - cont.tr.spin.energy, cont.E.difEnergy);
		Assert.InRange(Mathf.DeltaAngle(cont.rbody.rotation.eulerAngles.y, 0), -2, 2);
	}

	[Fact]
	public void Job24_Energy()
	{
		// A second chance resumes at frame 150 with 5 energy and the bought regeneration of 1.
		PlayerPrefs.SetInt("ResetDeath", 1);
		PlayerPrefs.SetInt("PrevioseFrame", 150);
		PlayerPrefs.SetInt("PrevioseEnergy", 5);
		PlayerPrefs.SetInt("PrevioseSpeedRegen", 1);
		Load();
		Assert.True(cont.START);
		Assert.True(cont.E.imageEnergytics[0].activeSelf);
		Engine.Frames(50); // on the ground: 0.06 a step
		Assert.InRange(cont.E.difEnergy, 7.9f, 8.1f);

		RunTo(205);
		float energy = cont.E.difEnergy;
		Hold(cont.L, -1, 0); // tailwhip, 20 energy: too dear
		Engine.Frames(3);
		Assert.Equal(0, cont.tr.trick);
		Assert.True(cont.E.low);
		Assert.True(cont.E.bgRed.gameObject.activeSelf);
		Release();
		Engine.Frames(10); // in the air without a trick: 0.04 a step
		Assert.InRange(cont.E.difEnergy - energy, 0.5f, 0.6f);
		Engine.Frames(40);
		Assert.False(cont.E.low);
		Assert.False(cont.E.bgRed.gameObject.activeSelf);
		Assert.True(cont.rbody != null);
	}

	[Fact]
	public void Job26_Crash()
	{
		Ride();
		int damage = Stats.damageBike;
		Transform bike = cont.rbody;
		// The engine reports two hard hits on the frame and the fork.
		bike.GetComponent<TriggerDamage>().OnCollisionEnter(new Collision { relativeVelocity = new Vector3(0, -10, 0) });
		bike.Find("Fork").GetComponent<TriggerDamage>().OnCollisionEnter(new Collision { relativeVelocity = new Vector3(0, -15, 0) });
		RunTo(250);
		Hold(cont.L, 0.7f, 0.7f); // can-can, held through the landing
		RunTo(275);
		Assert.True(cont.rbody == null);
		Assert.True(cont.deathRect.activeSelf);
		Assert.True(GameObject.Find("BikeCrash2").activeSelf);
		Assert.True(GameObject.Find("RiderCrash2").activeSelf);
		Engine.Frame();
		Assert.True(cont.deathRect.transform.Find("Crash").gameObject.activeSelf);
		// The crash panel takes a fifth of the hits: (10 + 15) / 5.
		Assert.Equal(damage + 5, Stats.damageBike);
		Assert.All(GameObject.FindWithTag("GUI").GetComponent<Damage>().collisionsVelocity, v => Assert.Equal(0, v));
		int frame = cont.currentFrame;
		Engine.Frames(20);
		Assert.Equal(frame, cont.currentFrame);
	}

	// The level's triggers, put in the scene by Restart: the three jumps, then the end.
	static TriggerJump Jump(int i) { return GameObject.Find("Triggers(Clone)").transform.GetChild(i).GetComponent<TriggerJump>(); }

	[Fact]
	public void Spins_NeedEnergyAndMustEndBeforeLanding()
	{
		PlayerPrefs.SetFloat("BuyEnergy", 1);
		Ride();
		RunTo(185);
		cont.E.difEnergy = 10; // a 360 costs 20
		Hold(cont.R, 1, 0);
		RunTo(210);
		Release();
		Assert.Equal(0, cont.num_spin);
		Assert.True(cont.E.low);
		Assert.Equal(0, cont.rbody.rotation.eulerAngles.y, 3);
		RunTo(300);
		Assert.True(cont.rbody != null);

		// A slow turn (1 degree a step with distance_jump 9) is not done when the bike lands.
		Jump(1).distance_jump = 9;
		cont.E.difEnergy = 100;
		RunTo(475);
		Hold(cont.R, 1, 0);
		RunTo(485);
		Release();
		Assert.Equal(12, cont.num_spin);
		RunTo(560);
		Assert.True(cont.rbody == null);
		Assert.True(cont.deathRect.activeSelf);
	}

	[Fact]
	public void Tricks_NeedSkillPlayOnlyInTheAirAndRepeatWhileHeld()
	{
		Ride();
		RunTo(150);
		Hold(cont.L, 1, 0); // barspin, on the ground
		Engine.Frames(5);
		Assert.Equal(0, cont.num_trick);
		Assert.Equal(0, cont.tr.trick);

		RunTo(199);
		float energy = cont.E.difEnergy;
		RunTo(230); // in the air from 201; barspin: 15 energy, half a second, started again while held
		Assert.Equal(2, cont.tr.trick);
		Assert.Equal(energy - 2 * cont.tr.barspin.energy, cont.E.difEnergy);
		Release();
		RunTo(300);
		Assert.True(cont.rbody != null);

		cont.skill.xup = 0;
		RunTo(485);
		Hold(cont.L, -0.7f, 0.7f);
		Engine.Frames(5);
		Assert.Equal(1, cont.jPositionTrick);
		Assert.Equal(0, cont.num_trick);
		Assert.Equal(0, cont.tr.trick);
	}

	[Fact]
	public void Triggers_JumpOnlyFromTheGroundAndEndAtTheFrameLimit()
	{
		Ride();
		Jump(1).transform.position = cont.Parse.result[230].bikePos; // in the first jump's air
		Jump(1).distance_jump = 7;
		Object.Destroy(Object.FindObjectOfType<TriggerEnd>().gameObject);
		RunTo(240);
		Assert.Equal(3, cont.distance_jump);
		Assert.Equal(0, cont.trigger);

		RunTo(990);
		Assert.Equal(0, cont.trigger);
		Assert.False(cont.endLevelRect.activeSelf);
		RunTo(1000);
		Engine.Frames(2);
		Assert.Equal(3, cont.trigger);
		Assert.True(cont.endLevelRect.activeSelf);
	}

	[Fact]
	public void Pause_ViewAndBackInMenu()
	{
		Engine.AddScene("Splash", () => new GameObject("Loading"));
		Ride();
		RunTo(50);
		cont.SwitchPause();
		int frame = cont.currentFrame;
		Engine.Frames(20);
		Assert.Equal(frame, cont.currentFrame);
		cont.SwitchPause();
		Engine.Frames(20);
		Assert.Equal(frame + 20, cont.currentFrame);

		cont.ChangeView();
		Assert.True(cont.camObj.activeSelf);
		Assert.False(cont.camView.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstView"));

		cont.BackInMenu();
		Engine.Frame();
		Assert.Equal("Level_00", PlayerPrefs.GetString("LevelForLoad"));
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	[Fact]
	public void Sticks_FollowOnlyTheTouchThatBeganOnThem()
	{
		Ride();
		JoystickJAVA stick = cont.L;
		Vector2 centre = stick.transform.position;
		Input.touches = new[] { new Touch { fingerId = 3, position = centre + new Vector2(400, 0), phase = TouchPhase.Began } };
		Engine.Frame();
		Input.touches[0].phase = TouchPhase.Moved;
		Input.touches[0].position = centre + new Vector2(75, 0);
		Engine.Frame();
		Assert.Equal(Vector2.zero, stick.JoystickPosition);

		Input.touches = new[] { new Touch { fingerId = 4, position = centre + new Vector2(75, -30), phase = TouchPhase.Began } };
		Engine.Frame();
		Assert.Equal(new Vector2(0.5f, -0.2f), stick.JoystickPosition);
		Input.touches[0].phase = TouchPhase.Moved;
		Input.touches[0].position = centre + new Vector2(-600, 0);
		Engine.Frame();
		Assert.Equal(new Vector2(-1, 0), stick.JoystickPosition);
		Input.touches[0].phase = TouchPhase.Ended;
		Engine.Frame();
		Assert.Equal(Vector2.zero, stick.JoystickPosition);
	}
}

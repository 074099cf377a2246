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

		EditorTargetCam target = new GameObject("CamTarget").AddComponent<EditorTargetCam>();
		target.cont = cont;
		Engine.Frames(100);
		Assert.InRange(cont.currentFrame, 99, 102);
		Vector3 rec = cont.Parse.result[cont.currentFrame].bikePos, cam = cont.Parse.resultCam[cont.currentFrame].pos;
		Assert.InRange(cont.rbody.position.z, rec.z - 1, rec.z);
		Assert.InRange(cont.camView.position.z, cam.z - 1, cam.z);
		Assert.InRange(Vector3.Distance(target.transform.position, cont.rbody.position), 0, 0.5f);
		// The hub's sound follows the recorded rear wheel.
		SoundWheel hub = cont.rbody.GetComponent<SoundWheel>();
		float rpm = cont.Parse.result[cont.currentFrame].WheelRrpm;
		Assert.Equal(hub.VolumeCurve.Evaluate(rpm) * 0.8f, hub.HubSource.volume);
		Assert.Equal(hub.PitchCurve.Evaluate(rpm), hub.HubSource.pitch);
		// Back from a screen that hid it, the chosen view's camera is shown again.
		cont.camView.gameObject.SetActive(false);
		cont.EnableCamera();
		Assert.True(cont.camView.gameObject.activeSelf);
		Assert.False(cont.camObj.activeSelf);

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

	// A trigger box of the track on the recorded path at a frame, as the level's prefab holds them.
	T Put<T>(int frame) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.position = cont.Parse.result[frame].bikePos;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(4, 4, 1);
		return go.AddComponent<T>();
	}

	[Fact]
	public void Job22_TrackTriggers()
	{
		// The level's own triggers (three jumps, the end) and more of the kinds a track holds.
		PlayerPrefs.SetInt("FirstView", 1);
		Ride();
		Put<TriggerSpeed>(100).speed = 6;
		TriggerKontruklon tilt = Put<TriggerKontruklon>(120);
		tilt.state = 1; tilt.tiltAngle = 10; tilt.steerAngle = 8; tilt.speedTilt = 1;
		Put<TriggerChangeView>(160);
		TriggerRailRide rail = Put<TriggerRailRide>(170);
		rail.triggerRailRide = 1;
		rail.lookAt = new[] { cont.rbody, cont.rbody, cont.camView };
		Put<TriggerScaleFrame>(300).scale = 0.5f;
		Put<TriggerConstForce>(350);
		TriggerLookJump look = Put<TriggerLookJump>(380);
		look.lookAt = new GameObject("Ramp").transform;
		TraceManager trace = cont.gameObject.AddComponent<TraceManager>();
		TriggerTrace line = Put<TriggerTrace>(600);
		line.state = 1;
		line.transform.rotation = Quaternion.Euler(0, 10, 0);
		AudioControl audio = new GameObject("Audio").AddComponent<AudioControl>();
		audio.bikeSource = audio.gameObject.AddComponent<AudioSource>();
		audio.bikeSource.clip = new AudioClip();
		cont.audiocont = audio;
		Put<AudioTrigger>(650);
		Put<TriggerNotCrash>(826);
		Put<TriggerDeath>(995);

		RunTo(110);
		Assert.Equal(2, cont.trigger);
		Assert.Equal(6.2f, cont.speed); // bike 2 rides 0.2 faster
		Assert.True(cont.camObj.activeSelf);
		// The tilt zone turns the steer and leans the bike against the recording's upright.
		RunTo(150);
		Assert.Equal(11, cont.trigger);
		Assert.Equal(8, cont.steer);
		Assert.InRange(cont.rbody.localRotation.eulerAngles.z, 3, 10);
		// The rail trigger sets its look targets; the view trigger shows the chase camera and keeps the
		// first-person choice.
		RunTo(175);
		Assert.Equal(1, cont.triggerRail);
		Assert.Same(cont.camView, cont.lookAt[2]);
		Assert.False(cont.camObj.activeSelf);
		Assert.True(cont.camView.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstView"));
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

		// Slow motion at half the frame rate until the next jump; the run-up pose; a new look target.
		RunTo(310);
		int frame = cont.currentFrame;
		Engine.Frames(20);
		Assert.InRange(cont.currentFrame - frame, 9, 11);
		RunTo(385);
		Assert.Equal(-1, cont.trigger);
		ManController man = cont.rbody.GetComponentInChildren<ManController>();
		Assert.InRange(Vector3.Distance(man.pelvis.position, man.vkat[0].position), 0, 0.05f);
		Assert.Same(look.lookAt, cont.lookAt[2]);
		Assert.Equal(look.speedLook, cont.speedLookJump);
		// The trace steers the front wheel halfway to its heading; the sound trigger replays the bike's clip.
		RunTo(620);
		Assert.Equal(10, trace.traceAngle, 3);
		Assert.Equal(5, cont.WheelF.steerAngle, 1);
		RunTo(660);
		Assert.Single(audio.bikeSource.played);
		// A toboggan (key 2) held through the landing in the no-crash zone rides on.
		RunTo(800);
		Input.Press(KeyCode.Alpha2);
		RunTo(835);
		Assert.Equal(6, cont.tr.trick);
		Input.Release(KeyCode.Alpha2);
		RunTo(850);
		Assert.True(cont.rbody != null);

		RunTo(990);
		Assert.Equal(3, cont.trigger);
		Assert.True(cont.endLevelRect.activeSelf);
		// The death zone past the end line crashes the rider.
		Engine.Frames(20);
		Assert.True(cont.rbody == null);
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
		// The trick's sound plays once; the hands let go of the bars.
		AudioTrick sound = cont.rbody.GetComponentInChildren<AudioTrick>();
		HandPoserSwitch hands = cont.rbody.GetComponentInChildren<HandPoserSwitch>();
		Engine.Frames(2);
		Assert.Equal(new[] { sound.trickClip[0] }, sound.source.played);
		Assert.Same(hands.open.rightTarget, hands.right.poseRoot);
		Release();
		Engine.Frames(28); // 1 / speed 2 = half a second
		Assert.Equal(0, cont.tr.trick);
		Assert.Equal(0, cont.num_trick);
		RunTo(300);
		Assert.True(cont.rbody != null);

		// A 360 held on the run-up turns the bike in the air, 7 degrees a step with distance_jump 3,
		// and scores when the bike lands.
		RunTo(475);
		energy = cont.E.difEnergy;
		float points = cont.GetComponent<Score>().curScore;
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
		Assert.True(cont.GetComponent<Score>().curScore > points);

		// Z held on the ground: m lifts the rear wheel in a nose manual.
		cont.gameObject.AddComponent<m>();
		Input.Press(KeyCode.Z);
		Engine.Frames(35);
		Assert.Equal(2, cont.noseManualState);
		Assert.False(cont.RGround);
		Assert.InRange(cont.rbody.localRotation.eulerAngles.x, 5, 40);
		Input.Release(KeyCode.Z);
		Engine.Frames(20);
		Assert.Equal(0, cont.noseManualState);
		Assert.True(cont.RGround);
		// A manual: the stick pulled down on the ground, then m lifts the front wheel.
		RunTo(620);
		Hold(cont.L, 0, -1);
		Engine.Frames(40);
		Assert.Equal(2, cont.manualState);
		Assert.False(cont.FGround);
		Assert.InRange(cont.rbody.localRotation.eulerAngles.x, 300, 355);
		Release();
		Engine.Frames(30);
		Assert.Equal(0, cont.manualState);
		Assert.True(cont.FGround);

		// G held on the run-up chooses a backflip (both sticks held down there start a manual too); a tuck
		// no hander joins it in the air.
		RunTo(700);
		CheckAngleSpin check = cont.GetComponent<CheckAngleSpin>();
		Input.Press(KeyCode.G);
		Engine.Frames(20);
		Input.Release(KeyCode.G);
		Engine.Frames(2);
		Assert.Equal("backflip", check.text[0].text);
		Assert.Equal(10, cont.num_spin);
		RunTo(765);
		Hold(cont.L, 0.7f, -0.7f);
		Engine.Frame();
		Assert.Equal(7, cont.tr.trick);
		Assert.True(cont.rbody.GetComponentInChildren<Animation>().IsPlaying("and"));
		Release();
		RunTo(790);
		Assert.True((cont.rbody.rotation * Vector3.up).y < 0); // upside down
		RunTo(850);
		Assert.True(cont.rbody != null);
		Assert.Equal(0, cont.num_spin);
	}

	[Fact]
	public void Job24_Energy()
	{
		// A second chance resumes at frame 150 with 5 energy and the bought regeneration of 1.
		PlayerPrefs.SetInt("ResetDeath", 1);
		PlayerPrefs.SetInt("PrevioseFrame", 150);
		PlayerPrefs.SetInt("PrevioseEnergy", 5);
		PlayerPrefs.SetFloat("PrevioseSpeedRegen", 1);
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
		PlayerPrefs.SetInt("Tutor", 3); // as the loading screen leaves it
		Ride();
		int damage = Stats.damageBike, crashes = Stats.crash;
		Transform bike = cont.rbody;
		Text count = cont.deathRect.transform.Find("Crash/Count").GetComponent<Text>();
		count.text = "20"; // the crash panel's count, shown counting up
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
		Assert.Equal(crashes + 1, Stats.crash);
		Assert.All(GameObject.FindWithTag("GUI").GetComponent<Damage>().collisionsVelocity, v => Assert.Equal(0, v));
		int frame = cont.currentFrame;
		Engine.Frames(20);
		Assert.Equal(frame, cont.currentFrame);
		Assert.InRange(int.Parse(count.text), 5, 10);
		// The crash sound plays when sound is on.
		AudioDead sound = new GameObject("CrashSound").AddComponent<AudioDead>();
		sound.source = sound.gameObject.AddComponent<AudioSource>();
		sound.tracks = new[] { new AudioClip() };
		sound.PlayDeadSound();
		Assert.Empty(sound.source.played);
		PlayerPrefs.SetInt("BGMusic", 1);
		sound.PlayDeadSound();
		Assert.Equal(sound.tracks, sound.source.played);

		// A crash past the end line shows the result panel instead: the score, a twentieth of it paid.
		Ride();
		RunTo(205);
		Hold(cont.L, -0.7f, 0.7f); // an X-up: 100 points
		Release();
		RunTo(990);
		int cash = Player.cash;
		cont.dead.death = true;
		Engine.Frames(2);
		l result = cont.deathRect.GetComponent<l>();
		Assert.True(result.parent.activeSelf);
		Assert.False(result.crashRect.activeSelf);
		Assert.Equal("100", result.scoreText.text);
		Assert.Equal("5$", result.addMoney.text);
		Assert.Equal(cash + 5, Player.cash);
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
	public void DoubleFlips_CapTheirSpeedAndRiskOneLanding()
	{
		// A double backflip (G held a second on the run-up) at flip skill 5 is capped and risky: landed in
		// a no-crash zone, the rider rides on past it.
		Ride();
		cont.skill.flip = 5;
		Put<TriggerNotCrash>(266);
		RunTo(130);
		Input.Press(KeyCode.G);
		RunTo(199);
		Input.Release(KeyCode.G);
		RunTo(205);
		Assert.Equal(100, cont.num_spin);
		Assert.Equal(6.5f, cont.speed_spin_v);
		RunTo(350);
		Assert.True(cont.rbody != null);

		// A double frontflip (E) at flip skill 6 is capped at the same speed the other way.
		cont.skill.flip = 6;
		Input.Press(KeyCode.E);
		RunTo(420);
		Input.Release(KeyCode.E);
		Engine.Frame();
		Assert.Equal(110, cont.num_spin);
		Assert.Equal(-7, cont.speed_spin_v);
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
		Release();

		// A nose manual held until it balances, then a second one: it lifts the wheel again.
		cont.gameObject.AddComponent<m>();
		RunTo(560);
		Input.Press(KeyCode.Z);
		Engine.Frames(60);
		Input.Release(KeyCode.Z);
		Engine.Frames(20);
		Input.Press(KeyCode.Z);
		Engine.Frames(35);
		Assert.Equal(2, cont.noseManualState);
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
	public void ControlTypes_SwitchTheStickMapsAndAnIdleStickDoesNoTrick()
	{
		PlayerPrefs.SetInt("GameControllers", 1);
		Ride();
		// The third map is sold: unpaid, its offer stays and its button is hidden.
		GameObject offer = new GameObject("StuntsOffer"), third = new GameObject("Type3");
		third.SetActive(false);
		OpenVIPStunts vip = new GameObject("Stunts").AddComponent<OpenVIPStunts>();
		vip.disableIAPPanel = offer;
		vip.type3 = third;
		vip.Buying();
		Engine.Frame();
		Assert.True(offer.activeSelf);
		Assert.False(third.activeSelf);
		PlayerPrefs.SetString("IAP_Tricks", " "); // as the store keeps the purchase
		Engine.Frame();
		Assert.False(offer.activeSelf);
		Assert.True(third.activeSelf);

		// The switch button flips the first two maps, as does the stick pushed up; the sticks fade in the air.
		UIChangeAlphaJoy alpha = cont.gamePlayRect.AddComponent<UIChangeAlphaJoy>();
		alpha.cont = cont;
		alpha.objJoy = new[] { cont.L.GetComponent<Image>() };
		alpha.anim = new GameObject("Maps").AddComponent<AnimController>();
		alpha.anim.anim = new[] { new GameObject("Map1").AddComponent<AnimManager>(), new GameObject("Map2").AddComponent<AnimManager>() };
		foreach (AnimManager a in alpha.anim.anim) a.anim = new AnimUI[0];
		alpha.ChangeType();
		Assert.Equal(2, cont.typeControl);
		alpha.ChangeType();
		Assert.Equal(1, cont.typeControl);
		Hold(cont.L, 0, 0.5f);
		cont.ChooseTypeControl();
		Assert.Equal(2, cont.typeControl);
		Release();
		RunTo(260);
		Assert.InRange(alpha.objJoy[0].color.a, 0.3f, 0.35f);
		RunTo(320);
		Assert.InRange(alpha.objJoy[0].color.a, 0.95f, 1);

		// The third map: an idle stick in the air does no trick (it did a grizzly, a crash on landing); left is the grizzly.
		cont.ChooseType3();
		RunTo(490);
		Assert.Equal(0, cont.num_trick);
		Hold(cont.L, -1, 0);
		Engine.Frame();
		Assert.Equal(17, cont.tr.trick);
		Release();
		RunTo(560);
		Assert.True(cont.rbody != null);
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

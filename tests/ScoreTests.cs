using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A level of its own ("Level_10", which gets no trigger prefab): the "GUI" object with ControllerStates,
// Energy, MissionOnLevel, Score and Restart, the bike, the mission icons, the mission popup and the end
// screen, as the editor holds them. ControllerStates' own loop needs a recording, so it stays off and
// the test sets its fields as the ride does: the wheels' ground flags, Trick.trick while a trick plays,
// num_spin in the air, trigger 3 at the end.
public class ScoreTests : GameTest
{
	ControllerStates cont;
	Score score;
	MissionOnLevel mission;
	UICheckMission icons;
	GameObject popupPanel, finishScreen, secondPart, energyBar;
	Transform rows;
	UIFinishLevel finish;
	UIFinishLevelSecondPart finishPay;
	Restart restart;
	RepeatTrick repeat;

	static Text Label(string name, Transform parent)
	{
		var go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent);
		return go.AddComponent<Text>();
	}

	static GameObject Child(string name, Transform parent)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		return go;
	}

	static trickOnMission M(string name, int type, int scoreOnLevel, params int[] tricks)
	{
		return new trickOnMission { nameTrick = name, typeMission = type, scoreOnLevel = scoreOnLevel, trick = tricks };
	}

	// Three tiers of four missions.
	static trickOnMission[] Missions()
	{
		return new[] {
			M("Tailwhip", 0, 0, 4), M("Score 5000", 1, 5000), M("Backflip", 2, 0, 10), M("Two X-ups", 0, 0, 1, 1),
			M("Superman", 0, 0, 5), M("Frontflip", 2, 0, 11), M("Score 8000", 1, 8000), M("Barspin", 0, 0, 2),
			M("720", 2, 0, 120), M("Decade", 0, 0, 13), M("Score 9000", 1, 9000), M("Grizzly", 0, 0, 17),
		};
	}

	void Level()
	{
		Stats.createPlayerConfig();
		Engine.AddScene("Level_10", () =>
		{
			var gui = new GameObject("GUI") { tag = "GUI" };
			cont = gui.AddComponent<ControllerStates>();
			cont.enabled = false;
			var bike = new GameObject("Bike");
			cont.rbody = bike.transform;
			cont.tr = bike.AddComponent<Trick>();
			cont.tr.enabled = false;
			cont.dead = bike.AddComponent<Dead>();
			cont.dead.enabled = false;
			cont.camView = new GameObject("Camera").transform;
			cont.R = new GameObject("R", typeof(RectTransform)).AddComponent<JoystickJAVA>();
			cont.L = new GameObject("L", typeof(RectTransform)).AddComponent<JoystickJAVA>();
			cont.FGround = cont.RGround = true;
			// The recording's holder stays inactive: its first frame is given here.
			cont.Parse = Child("Recording", gui.transform).AddComponent<parse>();
			cont.Parse.gameObject.SetActive(false);
			cont.Parse.result = new[] { new Data() };
			cont.Parse.resultCam = new[] { new DataCam() };

			var canvas = new GameObject("Canvas", typeof(RectTransform)).transform;
			cont.E = gui.AddComponent<Energy>();
			cont.E.cont = cont;
			energyBar = Child("Energy", canvas);
			cont.E.image = Child("Fill", energyBar.transform).AddComponent<Image>();
			cont.E.bgRed = Child("Red", energyBar.transform).AddComponent<Image>();
			cont.E.imageEnergytics = new[] { Child("x1", canvas), Child("x1.25", canvas), Child("x1.5", canvas), Child("x2", canvas) };

			mission = gui.AddComponent<MissionOnLevel>();
			mission.level = 10;
			mission.missions = Missions();
			score = gui.AddComponent<Score>();
			score.mission = mission;
			score.scre = Label("Score", canvas);
			score.text = Label("TrickName", canvas);
			score.comboText = Label("Combo", canvas);

			var popup = Child("Popup", canvas);
			popupPanel = Child("Panel", popup.transform);
			popupPanel.SetActive(false);
			var open = popup.AddComponent<AnimUI>();
			open.objectAnimation = (RectTransform)popupPanel.AddComponent(typeof(RectTransform));
			score.popup = popup.AddComponent<UICompletedMission>();
			score.popup.open = Child("Open", popup.transform).AddComponent<AnimManager>();
			score.popup.open.anim = new[] { open };
			score.popup.close = Child("Close", popup.transform).AddComponent<AnimManager>();
			score.popup.close.anim = new AnimUI[0];

			var pause = Child("Pause", canvas);
			pause.SetActive(false);
			icons = pause.AddComponent<UICheckMission>();
			icons.script = mission;
			icons.scr = score;
			icons.img = new Image[4];
			for (int i = 0; i < 4; i++) icons.img[i] = Child("Mission" + i, pause.transform).AddComponent<Image>();

			restart = gui.AddComponent<Restart>();
			restart.cont = cont;
			repeat = canvas.gameObject.AddComponent<RepeatTrick>();
			repeat.typeControl = Child("Controls", canvas);

			cont.endLevelRect = finishScreen = Child("Finish", canvas);
			finishScreen.SetActive(false);
			finish = finishScreen.AddComponent<UIFinishLevel>();
			finish.ads = finishScreen.AddComponent<UnityAds>();
			finish.title = Label("Title", finishScreen.transform);
			finish.root = (RectTransform)Child("Root", finishScreen.transform).AddComponent(typeof(RectTransform));
			rows = finish.rootList = Child("Rows", finishScreen.transform).transform;
			for (int r = 0; r < 6; r++)
			{
				var row = Child("Row" + r, rows).transform;
				for (int c = 0; c < 6; c++)
					if (c % 2 == 1) Label("Cell" + c, row); else Child("Cell" + c, row).SetActive(c != 0);
			}
			finish.substrate = (RectTransform)Child("Substrate", finishScreen.transform).AddComponent(typeof(RectTransform));
			for (int c = 0; c < 5; c++) Label("Cell" + c, finish.substrate);
			secondPart = finish.secondPart = Child("SecondPart", finishScreen.transform);
			secondPart.SetActive(false);
			finishPay = secondPart.AddComponent<UIFinishLevelSecondPart>();
			finishPay.finishScreenScript = finish;
			finishPay.ads = finish.ads;
			finishPay.cashText = Label("Cash", secondPart.transform);
			finishPay.raitingText = Label("Raiting", secondPart.transform);
			finishPay.raitingImgFill = Child("RaitingBar", secondPart.transform).AddComponent<Image>();
			finishPay.btnDoubleCashDisable = Child("DoubleDone", secondPart.transform);
		});
		Engine.LoadScene("Level_10");
		Engine.Frame();
	}

	// One air time: each trick plays (Trick.trick holds its number for a few frames), the spin is set
	// in the air, then the bike lands on both wheels.
	void Jump(int spin, params int[] tricks)
	{
		cont.FGround = cont.RGround = false;
		Engine.Frame();
		foreach (int t in tricks)
		{
			cont.tr.trick = t;
			Engine.Frames(3);
			cont.tr.trick = 0;
			Engine.Frame();
		}
		if (spin != 0) { cont.num_spin = spin; Engine.Frames(3); }
		// The landing; Trick clears the spin then.
		cont.FGround = cont.RGround = true;
		cont.num_spin = 0;
		Engine.Frame();
	}

	void End()
	{
		cont.trigger = 3;
		cont.START = true;
		Engine.Frame();
		cont.EndLevel();
		Engine.Frame();
	}

	float Alpha(int i)
	{
		icons.gameObject.SetActive(true);
		float a = icons.img[i].color.a;
		icons.gameObject.SetActive(false);
		return a;
	}

	[Fact]
	public void Job25_ScoreAndMissions()
	{
		PlayerPrefs.SetInt("Tutor", 3); // as the loading screen leaves it
		Level();
		Assert.Equal(0.3f, Alpha(0), 3);

		Jump(0, 4);
		Assert.Equal(200, score.curScore);
		Assert.Equal("200", score.scre.text);
		Assert.Equal("Tailwhip +200", score.text.text);
		Assert.True(score.completedOnGame[0]);
		Assert.True(popupPanel.activeSelf);
		Assert.Equal(1f, Alpha(0));
		Assert.Equal(0.3f, Alpha(2), 3);

		// A trick and a spin in one air time: the spin pays twice as the second of the combo.
		Jump(10, 2);
		Assert.Equal(200 + 150 + 1000, score.curScore);
		Assert.Equal("x2", score.comboText.text);
		Assert.True(score.completedOnGame[2]);
		Assert.Equal(1350, score.bestScore);

		End();
		Assert.Equal(1, PlayerPrefs.GetInt("CompleteMission_0_10"));
		Assert.Equal(0, PlayerPrefs.GetInt("CompleteMission_1_10"));
		Assert.Equal(1, PlayerPrefs.GetInt("CompleteMission_2_10"));
		Assert.Equal(1350, Stats.GetAvaregeLevelScore());
		Assert.Equal(1350, Stats.GetAvaregeBestScore());
	}

	[Fact]
	public void Job27_Finish()
	{
		Level();
		Jump(10, 4);
		Assert.Equal(1200, score.curScore);
		End();
		Assert.True(finishScreen.activeSelf);
		Engine.Frame();

		// Two mission rows (100 each), the score row (a tenth of 1200) and the new best (80).
		Assert.Equal(4, rows.childCount);
		Assert.Equal("Tailwhip", rows.GetChild(0).GetChild(1).GetComponent<Text>().text);
		Assert.True(rows.GetChild(0).GetChild(0).gameObject.activeSelf);
		Assert.Equal("Backflip", rows.GetChild(1).GetChild(1).GetComponent<Text>().text);
		Assert.Equal("Score", rows.GetChild(2).GetChild(1).GetComponent<Text>().text);
		Assert.Equal("1200", rows.GetChild(2).GetChild(3).GetComponent<Text>().text);
		Assert.Equal("120", rows.GetChild(2).GetChild(5).GetComponent<Text>().text);
		Assert.Equal("New best score", rows.GetChild(3).GetChild(1).GetComponent<Text>().text);
		Assert.Equal("400", finish.substrate.GetChild(4).GetComponent<Text>().text);
		Assert.Equal(1200, PlayerPrefs.GetInt("BestResults_Level_10"));

		secondPart.SetActive(true);
		Engine.Frame();
		Assert.Equal("+400", finishPay.cashText.text);
		Assert.Equal("+1200", finishPay.raitingText.text);
	}

	[Fact]
	public void Job28_RestartSecondChanceAndReplay()
	{
		PlayerPrefs.SetInt("BestResults_Level_10", 300);
		Level();
		Assert.Equal(300, score.bestScore);
		Jump(0, 4);
		cont.currentFrame = 420;
		cont.E.difEnergy = 42;
		int played = Stats.gamePlayed;

		// The crash screen's button after the ad or the gold: the level reloads and resumes.
		restart.SeconChanseTrain();
		Engine.Frames(2);
		Assert.Equal(200, score.curScore);
		Assert.Equal(300, score.bestScore);
		Assert.Equal("200", score.scre.text);
		Assert.True(score.completedOnGame[0]);
		Assert.False(score.completedOnGame[2]);
		Assert.Equal(42, cont.E.difEnergy);
		Assert.Equal(425, PlayerPrefs.GetInt("PrevioseFrame"));
		Assert.Equal(played, Stats.gamePlayed);

		Jump(11);
		Assert.Equal(800, score.curScore);
		Assert.Equal(800, score.bestScore);
		End();
		Assert.Equal(800, Stats.sumLevelScore);

		// The replay hides the score and scores nothing again.
		repeat.PlayRepeat();
		Assert.False(score.scre.gameObject.activeSelf);
		Assert.False(energyBar.activeSelf);
		Assert.Equal(0, cont.trigger);
		Jump(11, 4);
		End();
		Assert.Equal(800, score.curScore);
		Assert.Equal(800, Stats.sumLevelScore);

		// On the example's Level_11, loaded as the loading screen leaves it with a bought regeneration of
		// 1.25: an X-up (key 1), a second chance at frame 300, then Restart starts the level over.
		PlayerPrefs.SetFloat("BuyEnergy", 1.25f);
		PlayerPrefs.SetInt("ResetDeath", 0);
		PlayerPrefs.SetInt("Bike", 2);
		PlayerPrefs.SetInt("Leg", 1);
		Engine.LoadScene("Level_11");
		void Go(int frame) { for (int i = 0; i < 2000 && cont.currentFrame < frame; i++) Engine.Frame(); }
		void Start()
		{
			Engine.Frame();
			cont = GameObject.FindWithTag("GUI").GetComponent<ControllerStates>();
			Tap();
		}
		void Key(KeyCode key, int from, int to) { Go(from); Input.Press(key); Go(to); Input.Release(key); }
		Start();
		Key(KeyCode.Alpha1, 205, 206);
		Go(300);
		cont.GetComponent<Restart>().SeconChanseTrain();
		Start();
		Assert.Equal(306, cont.currentFrame); // 5 frames on, and the tap's frame
		Assert.Equal(100, cont.GetComponent<Score>().curScore);
		Assert.Equal(1.25f, cont.E.speedRegen);
		cont.GetComponent<Restart>().RestartLevel();
		Start();
		Assert.Equal(0, cont.currentFrame);
		Assert.Equal(0, cont.GetComponent<Score>().curScore);
		Assert.False(cont.GetComponent<Score>().completedOnGame[0]); // the X-up mission of the ride before
		// A tabletop (key 3) and a 360 (key F): the replay plays the tabletop at its frame, and the
		// 360 with no trick.
		Key(KeyCode.Alpha3, 215, 225);
		Key(KeyCode.F, 475, 482);
		Go(986);
		cont.gameObject.AddComponent<RepeatTrick>().typeControl = new GameObject("Controls");
		Engine.Frame();
		cont.GetComponent<RepeatTrick>().PlayRepeat();
		Go(220);
		Assert.Equal(10, cont.tr.trick);
		Go(490);
		Assert.Equal(0, cont.tr.trick);
		Assert.Equal(12, cont.num_spin);
	}

	// Each goal type holds its own rule: trick numbers count each time asked, a spin is not the trick
	// of the same number, a crash lands nothing, and the score goal is reached at its figure.
	[Fact]
	public void MissionGoalsByType()
	{
		Level();
		Jump(0, 1);
		Assert.False(score.completedOnGame[3]);
		Jump(0, 1);
		Assert.True(score.completedOnGame[3]);

		Jump(0, 10);
		Assert.False(score.completedOnGame[2]);
		cont.dead.death = true;
		Jump(10);
		Assert.False(score.completedOnGame[2]);
		Assert.Equal(350, score.curScore);

		cont.dead.death = false;
		score.curScore = 4750;
		Jump(0, 1);
		Assert.False(score.completedOnGame[1]);
		Jump(0, 2);
		Assert.True(score.completedOnGame[1]);
		Assert.False(score.completedOnGame[2]);
	}

	// A mission kept before pays and pops no more; the tier moves on only once all four are met, and
	// the next load gives the next tier's missions, as the level choice shows them.
	[Fact]
	public void TierAdvance()
	{
		PlayerPrefs.SetInt("CompleteMission_0_10", 1);
		PlayerPrefs.SetInt("CompleteMission_1_10", 1);
		Level();
		Jump(0, 4);
		Assert.False(score.completedOnGame[0]);
		Assert.False(popupPanel.activeSelf);
		Jump(10);
		End();
		Assert.Equal(0, PlayerPrefs.GetInt("LevelOnMission_10"));

		Engine.LoadScene("Level_10");
		Engine.Frame();
		Assert.True(mission.completedMission[2]);
		Jump(0, 1, 1);
		End();
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOnMission_10"));

		Engine.LoadScene("Level_10");
		Engine.Frame();
		Assert.Equal("Superman", mission.curMission[0].nameTrick);
		Assert.False(mission.completedMission[0]);
		var choose = new GameObject("Difficulty").AddComponent<UISwitchLevelDifficult>();
		choose.choosed = new[] { new GameObject(), new GameObject(), new GameObject() };
		choose.closed = new[] { new GameObject(), new GameObject(), new GameObject() };
		choose.completed = new[] { new GameObject(), new GameObject(), new GameObject() };
		choose.Switch("10");
		Assert.True(choose.completed[0].activeSelf && choose.choosed[1].activeSelf && choose.closed[2].activeSelf);

		PlayerPrefs.SetInt("LevelOnMission_10", 2);
		for (int i = 8; i < 12; i++) PlayerPrefs.SetInt("CompleteMission_" + i + "_10", 1);
		Engine.LoadScene("Level_10");
		Engine.Frame();
		End();
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOnMission_10"));
	}
}

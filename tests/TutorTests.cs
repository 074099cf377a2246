using UnityEngine;
using Xunit;

// The ride tutorial on the example's Level_07, as FirstSplash sends a new player there.
public class TutorTests : GameTest
{
	Tutor tutor;
	ControllerStates cont;

	void Load()
	{
		PlayerPrefs.SetInt("Tutor", 1);
		PlayerPrefs.SetInt("Bike", 2);
		PlayerPrefs.SetInt("Leg", 1);
		Engine.LoadScene("Level_07");
		Engine.Frame();
		tutor = Object.FindObjectOfType<Tutor>();
		cont = GameObject.FindWithTag("GUI").GetComponent<ControllerStates>();
	}

	void RunUntil(System.Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++) Engine.Frame();
	}

	[Fact]
	public void Job29_RideTutorial()
	{
		Load();
		Assert.True(tutor.rectTutor[0].activeSelf);
		Assert.False(cont.R.gameObject.activeSelf);
		tutor.ClickNext(0);
		RunUntil(() => tutor.curRect == 1);
		Assert.True(cont.currentFrame > 365 && cont.ScreenShots);

		// The trick step: the ride waits until the asked trick is held.
		tutor.ClickNext(1);
		int frame = cont.currentFrame;
		Engine.Frames(5);
		Assert.Equal(frame, cont.currentFrame);
		Input.Press(KeyCode.Alpha7);
		Engine.Frames(2);
		Input.Release(KeyCode.Alpha7);
		Assert.False(tutor.rectTutor[2].activeSelf);
		RunUntil(() => tutor.curRect == 3);
		Assert.True(cont.currentFrame > 453);

		// The spin step takes only the asked spin.
		tutor.ClickNext(3);
		Input.Press(KeyCode.F);
		RunUntil(() => !tutor.rectTutor[4].activeSelf);
		Input.Release(KeyCode.F);
		RunUntil(() => tutor.curRect == 5);
		Assert.True(cont.currentFrame > 600);

		// The last step forces a crash at the landing and goes back to the menu.
		tutor.ClickNext(5);
		RunUntil(() => Application.loadedLevelName != "Level_07");
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal("Level_00", PlayerPrefs.GetString("LevelForLoad"));
		Assert.Equal(3, PlayerPrefs.GetInt("Tutor"));

		// Skip leaves at once.
		Load();
		tutor.Skip();
		Engine.Frame();
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Tutor"));

		// After the tutorial, Level_07 is a level like the others: loaded through the loading screen, ridden.
		PlayerPrefs.SetString("LevelForLoad", "Level_07");
		Engine.LoadScene("Splash");
		RunUntil(() => Application.loadedLevelName == "Level_07" && Object.FindObjectOfType<splash>() == null);
		cont = GameObject.FindWithTag("GUI").GetComponent<ControllerStates>();
		Assert.Null(Object.FindObjectOfType<Tutor>());
		RunUntil(() => GameObject.Find("Canvas/IntroTap") != null);
		GameObject.Find("Canvas/IntroTap").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		RunUntil(() => cont.currentFrame > 300);
		Assert.True(cont.START && cont.currentFrame > 300);
	}
}

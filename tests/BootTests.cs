/*
 * Drives the Boot and Splash scenes and checks where each one leads. A first launch fades the logo
 * in and goes to Level_07, and a later launch that finds the kept prefs goes to Level_00. The
 * loading screen shows its location before loading the scene, or falls back to the menu for an
 * unknown scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests : GameTest
{
	static void RunUntil(System.Func<bool> done)
	{
		// The wait is capped at 600 frames, so a scene that never changes ends the loop and the
		// next assertion fails instead of hanging.
		for (int i = 0; i < 600 && !done(); i++) Engine.Frame();
	}

	[Fact]
	public void Job01_FirstLaunch()
	{
		Engine.LoadScene("Boot");
		Image logo = GameObject.Find("Canvas/Logo").GetComponent<Image>();
		Engine.Frames(3);
		// Three frames in, the alpha must lie strictly between clear and opaque, which shows the
		// logo is fading rather than snapped.
		Assert.InRange(logo.color.a, 0.01f, 0.99f);
		RunUntil(() => Application.loadedLevelName != "Boot");
		Assert.Equal("Level_07", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutor"));
		Assert.Equal(1, PlayerPrefs.GetInt("OpenGame"));

		// A later launch finds the kept profile and goes to the menu.
		Engine.Reset();
		// Scenes are registered again after Reset, as GameTest's constructor does, while the prefs
		// written by the first launch stay for this one.
		Scenes.Register();
		Engine.LoadScene("Boot");
		RunUntil(() => Application.loadedLevelName != "Boot");
		Assert.Equal("Level_00", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("OpenGame"));
		Assert.Equal("helmet", PlayerPrefs.GetString("TypeHelmet"));
	}

	[Fact]
	public void Job02_LoadingScreen()
	{
		PlayerPrefs.SetString("LevelForLoad", "Level_11");
		PlayerPrefs.SetInt("Bike", 2);
		PlayerPrefs.SetInt("ResetDeath", 1);
		Engine.LoadScene("Splash");
		splash s = Object.FindObjectOfType<splash>();
		Engine.Frame();
		Assert.Equal(Locations.getNameByNameScene("Level_11"), s.nameLocation.text);
		Assert.Equal(s.locImage[Locations.getNumByScene("Level_11") - 1], s.backImage.sprite);
		Assert.Equal(0, PlayerPrefs.GetInt("ResetDeath"));
		Assert.Equal(1, PlayerPrefs.GetInt("First load level"));
		RunUntil(() => Application.loadedLevelName == "Level_11");
		// Unity objects convert to false once destroyed: the splash survives the level load and 90
		// more frames, then is gone within 20.
		Assert.True(s);
		Engine.Frames(90);
		Assert.True(s);
		Engine.Frames(20);
		Assert.False(s);

		// An unknown scene falls back to the menu.
		PlayerPrefs.SetString("LevelForLoad", "Level_99");
		Engine.LoadScene("Splash");
		RunUntil(() => Application.loadedLevelName != "Splash");
		Assert.Equal("Level_00", Application.loadedLevelName);
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The start: plays the game on the stand-in engine. Two launches in a row on the kept profile: with
// --new the profile is cleared first, so the first launch is a new player's (the tutorial) and the
// second goes from the menu to the end of Level_11.
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Contains("--new") && Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
		for (int launch = 1; launch <= 2; launch++)
		{
			Console.WriteLine("== Launch " + launch);
			Engine.Reset();
			Scenes.Register();
			Engine.LoadScene("Boot");
			RunUntil(() => Application.loadedLevelName != "Boot", 600);
			Console.WriteLine("Boot went to " + Application.loadedLevelName + " (OpenGame " + PlayerPrefs.GetInt("OpenGame") + ")");
			if (Application.loadedLevelName == "Level_00") Menu();
			else Console.WriteLine("A new player: the tutorial, Tutor " + PlayerPrefs.GetInt("Tutor"));
		}
	}

	static void RunUntil(Func<bool> done, int frames)
	{
		for (int i = 0; i < frames && !done(); i++) Engine.Frame();
	}

	static void Menu()
	{
		Engine.Frames(5);
		Console.WriteLine("Menu: cash " + Player.cash + ", gold " + Player.gold + ", rating " + Player.raiting);
		// The player presses Level_11's play button: with the bike fit to ride, the loading screen loads it.
		GameObject.Find("MenuCanvas/Locations/Level_11/Play").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		if (GameObject.Find("MenuCanvas/BikeDontReadyDialog") != null)
		{
			Console.WriteLine("The bike needs a repair");
			return;
		}
		RunUntil(() => Application.loadedLevelName == "Level_11", 600);
		Console.WriteLine("Loaded " + Application.loadedLevelName + ": " + GameObject.Find("SplashCanvas/ToLevel/NameLocation").GetComponent<UnityEngine.UI.Text>().text);
		Ride();
	}

	// The intro flies in; its tap ends it and the ride starts. In the air of the first jump the player
	// holds the 360 key, in the second the X-up key, in the third both.
	static void Ride()
	{
		var gui = GameObject.FindWithTag("GUI");
		var cont = gui.GetComponent<ControllerStates>();
		var score = gui.GetComponent<Score>();
		int cashBefore = Player.cash, ratingBefore = Player.raiting;
		RunUntil(() => GameObject.Find("Canvas/IntroTap") != null, 600);
		GameObject.Find("Canvas/IntroTap").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Engine.Frame();
		Console.WriteLine("Tap: the ride starts (" + cont.START + ")");
		int jumps = 0;
		bool air = false;
		for (int i = 0; i < 3000 && !cont.endLevelRect.activeSelf && !cont.deathRect.activeSelf; i++)
		{
			bool inAir = cont.rbody != null && !cont.FGround && !cont.RGround;
			if (inAir && !air) jumps++;
			air = inAir;
			// The trick is let go before the recorded landing, or the rider lands with it held.
			bool landing = cont.Parse.result[Mathf.Min(cont.currentFrame + 25, cont.Parse.result.Length - 1)].WheelRGround == 1;
			Hold(KeyCode.B, air && jumps != 2);
			Hold(KeyCode.Alpha1, air && jumps >= 2 && !landing);
			Engine.Frame();
			if (cont.START && i % 50 == 0)
				Console.WriteLine("frame " + cont.currentFrame + ", score " + score.curScore + ", energy " + Mathf.Round(cont.E.difEnergy) + ", cash " + Player.cash);
		}
		Hold(KeyCode.B, false);
		Hold(KeyCode.Alpha1, false);
		Engine.Frames(10);
		Console.WriteLine("Result: score " + score.curScore + ", best " + score.bestScore + ", paid " + (Player.cash - cashBefore) +
			" cash, rating " + ratingBefore + " -> " + Player.raiting + " (" + Player.getRank() + ")");
		Console.WriteLine("Screen: " + (cont.endLevelRect.activeSelf ? "the finish screen" : cont.deathRect.activeSelf ? "the crash screen" : "none"));
	}

	static void Hold(KeyCode key, bool down)
	{
		if (down) Input.Press(key); else Input.Release(key);
	}
}

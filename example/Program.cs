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
		if (!((UIBikeDontReady)UnityEngine.Object.FindObjectOfType(typeof(UIBikeDontReady))).Check())
		{
			Console.WriteLine("The bike needs a repair");
			return;
		}
		// The player picks Level_11: the loading screen loads it.
		PlayerPrefs.SetString("LevelForLoad", "Level_11");
		Application.LoadLevel("Splash");
		RunUntil(() => Application.loadedLevelName == "Level_11", 600);
		Console.WriteLine("Loaded " + Application.loadedLevelName);
	}
}

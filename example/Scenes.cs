using UnityEngine;
using UnityEngine.UI;

// The engine's part that the editor would hold: for each scene of the build, a builder that creates the
// objects and components the scene holds and sets their fields as the editor would.
public static partial class Scenes
{
	// The build's scene list, in the order that gives Application.loadedLevel.
	public static void Register()
	{
		Engine.AddScene("Boot", Boot);
		Engine.AddScene("Level_00", Menu);
		Engine.AddScene("Level_07", () => Level("Level_07"));
		Engine.AddScene("Level_11", () => Level("Level_11"));
		Engine.AddScene("Splash", Splash);
	}

	// A UI object under parent (or a root) with a RectTransform and, when given, one component.
	public static GameObject UI(string name, Transform parent = null)
	{
		var go = new GameObject(name, typeof(RectTransform));
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}
	public static T UI<T>(string name, Transform parent = null) where T : Component
	{
		return UI(name, parent).AddComponent<T>();
	}

	// The first scene: the logo and the loading bar of FirstSplash.
	static void Boot()
	{
		var canvas = UI("Canvas");
		var boot = canvas.AddComponent<FirstSplash>();
		boot.host = "localhost";
		boot.logoImage = UI<Image>("Logo", canvas.transform);
		boot.progresFill = UI<Image>("Progress", canvas.transform);
		boot.progresFill.fillAmount = 0;
	}

	// The loading screen: the location's name and art for a level, the logo and its bar for the menu.
	static void Splash()
	{
		var canvas = UI("SplashCanvas");
		var s = canvas.AddComponent<splash>();
		s.backImage = UI<Image>("Back", canvas.transform);
		s.bg = UI("Bg", canvas.transform);
		s.tolevel = UI("ToLevel", canvas.transform);
		s.nameLocation = UI<Text>("NameLocation", s.tolevel.transform);
		s.tap = UI<Text>("Tap", canvas.transform);
		s.progress = UI("Progress", canvas.transform);
		s.progressLine = UI<Image>("Line", s.progress.transform);
		s.progressLine.fillAmount = 0;
		s.logo = UI("Logo", canvas.transform);
		UI<Image>("Bar", UI("Frame", s.logo.transform).transform).fillAmount = 0;
		s.logo.SetActive(false);
		s.backToMenuBG = new Sprite { name = "menu" };
		s.locImage = new Sprite[12];
		for (int i = 0; i < s.locImage.Length; i++) s.locImage[i] = new Sprite { name = "location " + (i + 1) };
	}

	// The menu: the wallet header, the level choice and the locations.
	static void Menu()
	{
		var canvas = UI("MenuCanvas");
		var header = UI<UIHeader>("Header", canvas.transform);
		header.UICash = UI<Text>("Cash", header.transform);
		header.UIGold = UI<Text>("Gold", header.transform);
		var levels = UI("Levels", canvas.transform);
		var choice = levels.AddComponent<UIChangeLevel>();
		choice.swype = levels.AddComponent<Swype>();
		choice.sl = levels.AddComponent<AssemblyCSharp.SliderMenu>();
		choice.sl.content = (RectTransform)UI("Content", levels.transform).transform;
		var ready = UI<UIBikeDontReady>("BikeReady", canvas.transform);
		ready.dialog = UI("BikeDontReadyDialog", canvas.transform);
		ready.dialog.SetActive(false);

		// The location chooser: each location's art and its play button (Level_01 is not in this build).
		var chooser = UI<UILocationManager>("Locations", canvas.transform);
		chooser.content = (RectTransform)chooser.transform;
		chooser.bikeReady = ready;
		string[] scenes = { "Level_07", "Level_11", "Level_01", "Level_08" };
		int[] ratings = { 0, 0, 0, 1000 };
		chooser.LocList = new Location[scenes.Length];
		for (int i = 0; i < scenes.Length; i++)
		{
			int n = i;
			var location = UI(scenes[i], chooser.transform);
			chooser.LocList[i] = new Location { nameLevel = scenes[i], minRaiting = ratings[i], Image = location.AddComponent<Image>() };
			UI<Button>("Play", location.transform).onClick.AddListener(() => chooser.Play(n));
		}
	}
}

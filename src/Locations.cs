using UnityEngine;

/// <summary>
/// The locations: each level's scene and its shown name; a location's number is its place here,
/// from 1.
/// </summary>
public static class Locations {
	static string[] scenes = {"Level_01", "Level_02", "Level_03", "Level_04", "Level_05", "Level_06", "Level_07", "Level_08", "Level_11"};
	static string[] names = {"Skatepark", "Downtown", "Dirt Jumps", "Harbour", "Desert", "Forest", "Training Yard", "Mountain", "Stadium"};

	// A scene that is no location (the editor's levels) keeps its own name.
	public static string getNameByNameScene(string scene) {
		int i = System.Array.IndexOf(scenes, scene);
		return i < 0 ? scene : names[i];
	}

	public static string getSceneByName(string name) {
		int i = System.Array.IndexOf(names, name);
		return i < 0 ? name : scenes[i];
	}

	// A scene that is no location gets the first location's number, so splash still has art for it.
	public static int getNumByScene(string scene) {
		return Mathf.Max(1, System.Array.IndexOf(scenes, scene) + 1);
	}
}

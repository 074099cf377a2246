using UnityEngine;

public static class Locations {
	public static string getNameByNameScene(string scene) { return scene; }
	public static string getSceneByName(string name) { return name; }
	public static int getNumByScene(string scene) { return 0; }
}

using UnityEngine;

// The engine's part that the editor would hold: for each scene of the build, a builder that creates the
// objects and components the scene holds and sets their fields as the editor would.
public static partial class Scenes
{
	public static void Register()
	{
		Engine.AddScene("Level_07", () => Level("Level_07"));
		Engine.AddScene("Level_11", () => Level("Level_11"));
	}
}

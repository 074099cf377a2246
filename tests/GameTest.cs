using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new device: an empty data folder, no kept keys, the example's scenes registered.
public abstract class GameTest
{
	protected GameTest()
	{
		string dir = Path.Combine(Path.GetTempPath(), "bmx-tests", GetType().Name);
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
		Application.persistentDataPath = dir;
		Engine.Reset();
		Scenes.Register();
	}

	// A tap on the level's "tap to start" screen.
	protected static void Tap()
	{
		Input.touches = new[] { new Touch { position = new Vector2(640, 600), phase = TouchPhase.Began } };
		Engine.Frame();
		Input.touches = new Touch[0];
	}
}

// Stand-in for the Unity engine's runtime services (UnityEngine): Time, Input, PlayerPrefs (typed, kept in
// a file under persistentDataPath), Application, SceneManager with AsyncOperation, Resources (files of
// src/Resources copied beside the build), WWW on local files, Debug, Screen, SystemInfo, QualitySettings,
// RemoteSettings. What a device would set (input, reachability) is set by the host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's runtime services with fields the host sets and files under
	/// persistentDataPath and beside the build. Scene loads are only recorded in
	/// Engine.pendingScene, either directly by LoadLevel or by AsyncOperation.Advance, which
	/// finishes an operation on its second call once activation is allowed.
	/// </summary>
	public static class Time
	{
		static float delta = 0.02f;
		internal static bool inFixedStep;
		public static float time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		// Inside FixedUpdate deltaTime is the physics step, as the engine gives it.
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : delta; } set { delta = value; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		LeftShift = 304
	}

	// The device's input, as the host sets it: keys held, touches, the tilt and the horizontal axis.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly HashSet<int> mouseDown = new HashSet<int>();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static float horizontal;

		public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); }
		public static void Click(int button) { mouseDown.Add(button); }
		internal static void NextFrame() { down.Clear(); mouseDown.Clear(); }
		internal static void Clear() { held.Clear(); down.Clear(); mouseDown.Clear(); touches = new Touch[0]; acceleration = Vector3.zero; horizontal = 0; }

		static KeyCode Code(string name)
		{
			if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
			if (name == "space") return KeyCode.Space;
			return name.Length == 1 ? KeyCode.A + (char.ToLowerInvariant(name[0]) - 'a') : (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKey(string name) { return held.Contains(Code(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains(Code(name)); }
		public static bool anyKey { get { return held.Count > 0 || touches.Length > 0; } }
		public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
		public static float GetAxis(string axis) { return axis == "Horizontal" ? horizontal : 0; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// A key holds one value of one type; reading it as another type gives the default.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static bool changed;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { changed |= values.Remove(key); }
		public static void SetInt(string key, int value) { values[key] = value; changed = true; }
		public static void SetFloat(string key, float value) { values[key] = value; changed = true; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; changed = true; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(p =>
				(p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t" +
				Uri.EscapeDataString(p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : p.Value.ToString())));
			changed = false;
		}
		internal static void SaveIfChanged() { if (changed) Save(); }

		// Reads what an earlier run kept.
		public static void Load()
		{
			values.Clear();
			changed = false;
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] p = line.Split('\t');
				string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
				values[key] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
			}
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static string dataPath;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; } = -1;
		/// <summary>
		/// Always false here, unlike Unity, which reports true on phones and tablets.
		/// </summary>
		public static bool isMobilePlatform { get { return false; } }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static readonly List<string> openedUrls = new List<string>();

		// A writable folder that a later run finds again; the host may point it elsewhere.
		public static string persistentDataPath
		{
			get
			{
				dataPath = dataPath ?? Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(AppContext.BaseDirectory, "PersistentData");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; Directory.CreateDirectory(value); }
		}

		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void LoadLevel(int index) { LoadLevel(Engine.SceneName(index)); }
		public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
		/// <summary>
		/// Only records the address, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { openedUrls.Add(url); }

		// Writes a blank image file where the screenshot goes.
		public static void CaptureScreenshot(string file, int superSize = 0)
		{
			// superSize is ignored here, unlike Unity, which multiplies the screenshot's
			// resolution by it.
			string path = Path.Combine(persistentDataPath, file);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, Texture2D.BlankPng);
		}
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		static readonly List<AsyncOperation> running = new List<AsyncOperation>();
		readonly string scene;
		int frames;
		public bool allowSceneActivation = true;
		public bool isDone { get; private set; }
		public float progress { get { return isDone ? 1 : frames > 0 ? 0.9f : 0; } }
		internal AsyncOperation(string scene) { this.scene = scene; running.Add(this); }

		// Loaded in the background over a frame; the scene comes in once activation is allowed.
		internal static void Advance()
		{
			foreach (AsyncOperation op in running.ToArray())
			{
				op.frames++;
				if (op.frames > 1 && op.allowSceneActivation)
				{
					running.Remove(op);
					op.isDone = true;
					Engine.pendingScene = op.scene;
				}
			}
		}
	}

	public sealed class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	// Files of src/Resources, copied beside the build.
	public static class Resources
	{
		public static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault();
			if (file == null) return null;
			switch (Path.GetExtension(file))
			{
				// Images load as 1 by 1 textures here, unlike Unity, which gives them at their
				// real size.
				case ".png": case ".jpg": return new Texture2D(1, 1) { name = Path.GetFileName(path) };
				case ".wav": case ".ogg": case ".mp3": return new AudioClip { name = Path.GetFileName(path) };
				default: return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	// Reads a local path or a file:// address.
	public sealed class WWW : YieldInstruction
	{
		public string text { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		/// <summary>
		/// The constructor reads the whole file at once, so this is always true, unlike Unity,
		/// which downloads across frames; an http address is tried as a local path.
		/// </summary>
		public bool isDone { get { return true; } }
		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			try { bytes = File.ReadAllBytes(path); text = System.Text.Encoding.UTF8.GetString(bytes); }
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { error = e.Message; text = ""; bytes = new byte[0]; }
		}
	}

	public static class Debug
	{
		public static readonly List<string> lines = new List<string>();
		/// <summary>
		/// Messages only go to this list, unlike Unity, which writes them to the console and log.
		/// </summary>
		public static void Log(object message) { lines.Add(message + ""); }
		public static void LogException(Exception exception) { lines.Add(exception.ToString()); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize = 4096;
		public static string deviceUniqueIdentifier = "stand-in-device";
	}

	public static class QualitySettings
	{
		public static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class RemoteSettings
	{
		/// <summary>
		/// Always gives the default here, unlike Unity, which returns the value fetched from the
		/// server when the key exists.
		/// </summary>
		public static bool GetBool(string key, bool defaultValue = false) { return defaultValue; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Null for a scene that is not in the build's list.
		public static AsyncOperation LoadSceneAsync(string name) { return Engine.HasScene(name) ? new AsyncOperation(name) : null; }
	}
}

// Stand-in for the Unity engine's player loop and scene loading (UnityEngine): the host side that the
// example and the tests drive. It calls the scripts' messages by name whatever their access (Awake,
// OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, coroutines, OnTrigger…), checks trigger
// boxes against the bodies' positions (no other physics) and loads scenes from builders the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static bool building;
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<string> buildList = new List<string>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;
		static float fixedTime;

		// The scenes of the build, in their build order: a builder creates the objects a scene holds.
		public static void AddScene(string name, Action builder)
		{
			if (!buildList.Contains(name)) buildList.Add(name);
			builders[name] = builder;
		}
		internal static bool HasScene(string name) { return builders.ContainsKey(name); }
		internal static string SceneName(int index) { return buildList[index]; }

		// Clears the scene, the scene list, the time and the input, for a new run in the same process.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.DoDestroy();
			objects.Clear(); behaviours.Clear(); pendingDestroy.Clear(); touching.Clear();
			builders.Clear(); buildList.Clear();
			pendingScene = null; building = false; fixedTime = 0;
			Time.time = 0; Time.timeScale = 1; Time.inFixedStep = false;
			Application.loadedLevelName = null; Application.loadedLevel = -1;
			Input.Clear();
			PlayerPrefs.Load();
		}

		public static void LoadScene(string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) go.DoDestroy();
			Application.loadedLevelName = name;
			Application.loadedLevel = buildList.IndexOf(name);
			var before = new HashSet<GameObject>(objects);
			building = true;
			try { builders[name](); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray())
				if (!before.Contains(go) && go.transform.parent == null) Awaken(go);
		}

		// One frame of the player loop: Start of the new scripts, the physics steps, Update, the
		// coroutines, LateUpdate, then the deferred destroys and the scene load.
		public static void Frame()
		{
			Time.time += Time.deltaTime * Time.timeScale;
			StartNew();
			fixedTime += Time.deltaTime * Time.timeScale;
			while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				foreach (MonoBehaviour b in Running()) Call(b, "FixedUpdate", null);
				Resume(true);
				Triggers();
				Time.inFixedStep = false;
			}
			foreach (MonoBehaviour b in Running()) Call(b, "Update", null);
			Resume(false);
			foreach (MonoBehaviour b in Running()) Call(b, "LateUpdate", null);
			EndFrame();
			Input.NextFrame();
		}
		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		static void EndFrame()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in list) o.DoDestroy();
			}
			AsyncOperation.Advance();
			if (pendingScene != null) LoadScene(pendingScene);
			PlayerPrefs.SaveIfChanged();
		}

		// Checked as each is called: a script turned off earlier in the same loop is skipped.
		static IEnumerable<MonoBehaviour> Running()
		{
			behaviours.RemoveAll(b => b.destroyed);
			return behaviours.ToList().Where(b => !b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy);
		}

		static void StartNew()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy && !Destroying(b))
				{
					b.started = true;
					if (Call(b, "Start", null) is IEnumerator routine) b.StartCoroutine(routine);
				}
		}

		// A script whose object (or a parent) or itself waits to be destroyed gets no Start.
		static bool Destroying(MonoBehaviour b)
		{
			if (pendingDestroy.Contains(b)) return true;
			for (Transform t = b.transform; t != null; t = t.parent) if (pendingDestroy.Contains(t.gameObject)) return true;
			return false;
		}

		static void Resume(bool fixedStep)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy)
					foreach (Coroutine c in b.coroutines.ToArray())
						if (!c.done && c.Ready(fixedStep)) c.Step();
		}

		// Each active body (a Rigidbody's collider) against each trigger box.
		static void Triggers()
		{
			var bodies = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy && go.GetComponent<Rigidbody>() != null)
				{
					Collider c = go.GetComponentInChildren<Collider>();
					if (c) bodies.Add(c);
				}
			var triggers = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Collider>()).Where(c => c.isTrigger && c.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider t in triggers)
				foreach (Collider b in bodies)
					if (t.gameObject != b.gameObject && t.Contains(b.transform.position))
					{
						now.Add((t, b));
						string message = touching.Contains((t, b)) ? "OnTriggerStay" : "OnTriggerEnter";
						Send(t.gameObject, message, b, false);
						if (b) Send(b.gameObject, message, t, false);
					}
			foreach (var pair in touching)
				if (!now.Contains(pair) && pair.Item1 && pair.Item2)
				{
					Send(pair.Item1.gameObject, "OnTriggerExit", pair.Item2, false);
					Send(pair.Item2.gameObject, "OnTriggerExit", pair.Item1, false);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		internal static void Created(MonoBehaviour b)
		{
			behaviours.Add(b);
			if (!building) Activate(b);
		}

		// Awake and OnEnable of the scripts of a tree that has just been built.
		internal static void Awaken(GameObject root)
		{
			foreach (MonoBehaviour b in root.Behaviours(false))
				if (!behaviours.Contains(b)) behaviours.Add(b);
			foreach (MonoBehaviour b in root.Behaviours(true)) Activate(b);
		}

		internal static void Activate(MonoBehaviour b)
		{
			if (building) return;
			if (!behaviours.Contains(b)) behaviours.Add(b);
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "OnEnable", null);
		}

		internal static void Deactivate(MonoBehaviour b)
		{
			if (!b.awoken) return;
			Call(b, "OnDisable", null);
			b.StopAllCoroutines();
		}

		internal static void Send(GameObject go, string method, object value, bool children)
		{
			foreach (MonoBehaviour b in children ? go.Behaviours(false) : go.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && go.activeInHierarchy) Call(b, method, value);
		}

		internal static object Call(MonoBehaviour b, string method, object value)
		{
			MethodInfo m = Method(b.GetType(), method);
			if (m == null) return null;
			// An exception of a script is logged and the frame goes on, as the engine does.
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}
	}
}

// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform, plain C# objects kept in the stand-in scene of Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;
		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// Destroyed at the end of the frame, as the engine does.
		public static void Destroy(Object obj)
		{
			if (obj) Engine.pendingDestroy.Add(obj);
		}
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) return c;
			return null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T Instantiate<T>(T original) where T : Object
		{
			if (original is GameObject go) return GameObject.Clone(go, null) as T;
			if (original is Component c) return GameObject.Clone(c.gameObject, null).GetComponent(c.GetType()) as T;
			throw new ArgumentException("Only game objects and components are copied");
		}
		public static Object Instantiate(Object original) { return Instantiate<Object>(original); }

		internal virtual void DoDestroy() { destroyed = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true, keep;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.objects.Add(this);
			foreach (Type t in types) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			Change(() => activeSelfFlag = value);
		}

		// Makes a change to the tree's activity, then wakes the scripts that now run and sends
		// OnDisable to those that stopped.
		internal void Change(Action change)
		{
			List<MonoBehaviour> before = Behaviours(true);
			change();
			List<MonoBehaviour> after = Behaviours(true);
			foreach (MonoBehaviour b in after) if (!before.Contains(b)) Engine.Activate(b);
			foreach (MonoBehaviour b in before) if (!after.Contains(b)) Engine.Deactivate(b);
		}

		// The enabled behaviours of this object and its children that run now.
		internal List<MonoBehaviour> Behaviours(bool running)
		{
			var list = new List<MonoBehaviour>();
			Collect(list, running);
			return list;
		}
		void Collect(List<MonoBehaviour> list, bool running)
		{
			if (running && !activeInHierarchy) return;
			foreach (Component c in components) if (c is MonoBehaviour m && (!running || m.enabled)) list.Add(m);
			foreach (Transform child in transform.children) child.gameObject.Collect(list, running);
		}

		internal void Attach(Component c) { c.gameObject = this; c.name = name; components.Add(c); }

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) && !(transform is RectTransform)) { ReplaceTransform(new RectTransform()); return transform; }
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour m && activeInHierarchy) Engine.Created(m);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		void ReplaceTransform(Transform t)
		{
			Transform old = transform;
			t.CopyFrom(old);
			components[components.IndexOf(old)] = t;
			t.gameObject = this;
			transform = t;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			foreach (Transform child in transform.children) { T t = child.gameObject.GetComponentInChildren<T>(); if (t != null) return t; }
			return default(T);
		}
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c) return c;
			}
			return null;
		}

		public void BroadcastMessage(string method, object value = null) { Engine.Send(this, method, value, true); }

		public static GameObject Find(string path)
		{
			string[] parts = path.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.objects)
				if (go.name == parts[0] && go.activeInHierarchy && (parts.Length == 1 || go.transform.parent == null))
				{
					Transform t = go.transform.Find(string.Join("/", parts.Skip(1)));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		// A copy with its children and components; the fields of the components are copied, and
		// references inside the copied tree are pointed at the copies, as the engine does.
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			var map = new Dictionary<object, object>();
			bool building = Engine.building;
			Engine.building = true;
			GameObject copy = CopyTree(original, parent, map);
			foreach (var pair in map)
				if (pair.Key is Component src && !(src is Transform))
					CopyFields(src, (Component)pair.Value, map);
			Engine.building = building;
			if (!building) Engine.Awaken(copy);
			return copy;
		}
		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
			go.tag = original.tag; go.layer = original.layer; go.activeSelfFlag = original.activeSelfFlag;
			if (original.transform is RectTransform) go.ReplaceTransform(new RectTransform());
			go.transform.CopyFrom(original.transform);
			map[original] = go;
			map[original.transform] = go.transform;
			foreach (Component c in original.components)
				if (!(c is Transform))
				{
					Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
					go.Attach(nc);
					map[c] = nc;
				}
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Transform child in original.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map);
			return go;
		}
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(src);
					if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
					else if (v is Array a && !(a is byte[]))
					{
						Array na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++) { object e = na.GetValue(i); if (e != null && map.TryGetValue(e, out object me)) na.SetValue(me, i); }
						v = na;
					}
					f.SetValue(dst, v);
				}
		}

		internal override void DoDestroy()
		{
			if (destroyed) return;
			// OnDisable of the whole tree runs while every object of it still stands.
			if (activeInHierarchy) foreach (MonoBehaviour b in Behaviours(true)) { Engine.Deactivate(b); b.disabledByDestroy = true; }
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DoDestroy();
			foreach (Component c in components.ToArray()) c.DoDestroy();
			destroyed = true;
			transform.SetParentRaw(null);
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInParent(Type type) { return gameObject.GetComponentInParent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public void BroadcastMessage(string method, object value = null) { gameObject.BroadcastMessage(method, value); }
		internal override void DoDestroy()
		{
			if (destroyed) return;
			if (this is MonoBehaviour m && m.enabled && !m.disabledByDestroy && gameObject.activeInHierarchy && !gameObject.destroyed) Engine.Deactivate(m);
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (this is MonoBehaviour m && gameObject != null && gameObject.activeInHierarchy)
				{
					if (value) Engine.Activate(m); else Engine.Deactivate(m);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, disabledByDestroy;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine);
			coroutines.Add(co);
			co.Step();
			return co;
		}
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; coroutines.Clear(); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentT;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyFrom(Transform o)
		{
			localPosition = o.localPosition; localRotation = o.localRotation; localScale = o.localScale;
			if (this is RectTransform r && o is RectTransform s) { r.sizeDelta = s.sizeDelta; r.pivot = s.pivot; }
		}

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal void SetParentRaw(Transform p)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			gameObject.Change(() =>
			{
				SetParentRaw(p);
				if (worldPositionStays) { position = pos; rotation = rot; }
			});
		}
		public void SetAsLastSibling() { if (parentT != null) { parentT.children.Remove(this); parentT.children.Add(this); } }
		public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }

		public Transform Find(string path)
		{
			if (path == "") return this;
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal bool done;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		// Runs to the next yield; false once the routine has ended.
		internal void Step()
		{
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); break; }
				if (!more) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				waiting = y is WaitForSeconds w ? (object)(Time.time + w.seconds) : y;
				return;
			}
			done = true;
			owner.coroutines.Remove(this);
		}
		internal bool Ready(bool fixedStep)
		{
			if (waiting is WaitForFixedUpdate) return fixedStep;
			if (fixedStep) return false;
			if (waiting is float t) return Time.time >= t;
			if (waiting is Coroutine c) return c.done;
			if (waiting is AsyncOperation a) return a.isDone;
			if (waiting is WWW www) return www.isDone;
			return true;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
}

// Stand-in for the Unity engine's player loop: the build's scenes, script messages, coroutines,
// deferred destroys and Instantiate's cloning. The start (example/) fills the scenes and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class World
	{
		public const float frameTime = 1f / 60f;
		public static readonly List<Action> scenes = new List<Action>();
		public static string prefsFile;
		public static bool quit;
		internal static int activeScene = -1, pendingScene = -1, frame;
		internal static bool loading;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Empties the world and the services' state, as a fresh start of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear(); routines.Clear(); destroys.Clear(); scenes.Clear();
			activeScene = pendingScene = -1; frame = 0; quit = false;
			Time.time = 0; Time.timeScale = 1; Input.Clear();
			PlayerPrefs.Load();
			Soomla.Store.SoomlaStore.Reset(); ChartboostSDK.Chartboost.Reset();
			Social.Reset(); Advertisements.Advertisement.Reset();
		}

		/// <summary>Builds assets (prefabs): objects outside every scene that get no messages.</summary>
		public static void BuildAssets(Action build)
		{
			int from = objects.Count;
			loading = true;
			build();
			loading = false;
			for (int i = from; i < objects.Count; i++) objects[i].asset = true;
			objects.RemoveRange(from, objects.Count - from);
		}

		public static IReadOnlyList<GameObject> Objects => objects;

		public static void Step()
		{
			if (pendingScene >= 0) LoadNow();
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			for (int i = 0; i < objects.Count; i++)
				foreach (Component c in objects[i].components.ToArray())
					if (c is MonoBehaviour b && b.awoken && !b.started && b.enabled && !b.dead && b.gameObject.activeInHierarchy)
					{
						b.started = true;
						if (Send(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
					}
			Physics2D.Step(Time.deltaTime);
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.started && b.enabled && !b.dead && go.activeInHierarchy) Send(b, "Update");
			foreach (Coroutine co in routines.ToArray())
			{
				if (co.done || co.owner.dead || !co.owner.gameObject.activeInHierarchy) co.done = true;
				else if (co.frame < frame && Time.time >= co.until - 0.0001f) Resume(co);
			}
			routines.RemoveAll(co => co.done);
			foreach ((Object obj, float at) in destroys.ToArray())
				if (at <= Time.time) { destroys.Remove((obj, at)); Kill(obj); }
			Input.Clear();
			frame++;
		}

		static void LoadNow()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject go in objects.ToArray())
			{
				Transform root = go.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Kill(go);
			}
			activeScene = index;
			int from = objects.Count;
			loading = true;
			scenes[index]();
			loading = false;
			foreach (GameObject go in objects.GetRange(from, objects.Count - from))
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) if (!c.awoken) Wake(c);
		}

		internal static void Kill(Object obj)
		{
			// Destroying a single component sends it no OnDestroy here, unlike Unity.
			if (obj is Component c) { c.dead = true; c.gameObject.components.Remove(c); return; }
			GameObject go = (GameObject)obj;
			if (go.dead) return;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
			// Unity sends OnDisable to each enabled behaviour before OnDestroy, but this stub
			// sends only OnDestroy.
			foreach (Component part in go.components) if (part.awoken) Send(part, "OnDestroy");
			go.dead = true;
			foreach (Component part in go.components) part.dead = true;
			objects.Remove(go);
		}

		internal static void Wake(Component c)
		{
			c.awoken = true;
			Send(c, "Awake");
			if (c is Behaviour b && b.enabled && !c.dead) Send(c, "OnEnable");
		}

		/// <summary>Awake (first time) or OnEnable for the object and its active children.</summary>
		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (!c.awoken) Wake(c);
				else if (c is Behaviour b && b.enabled) Send(c, "OnEnable");
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		internal static object Send(Component c, string message, params object[] args)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
				methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || m.GetParameters().Length != args.Length) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.Log("Exception in " + type.Name + "." + message + ": " + e.InnerException); return null; }
		}

		internal static void SendAll(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && !c.dead) Send(c, message, arg);
		}

		internal static void Resume(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Debug.Log("Exception in coroutine of " + co.owner.GetType().Name + ": " + e); more = false; }
			if (!more) { co.done = true; return; }
			co.frame = frame;
			// Any yielded value other than WaitForSeconds, a yielded Coroutine included, waits one
			// frame here, while Unity waits for a yielded Coroutine to finish.
			co.until = co.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : float.MinValue;
			if (!routines.Contains(co)) routines.Add(co);
		}

		internal static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(source, null, map);
			// Only MonoBehaviour fields that hold an Object directly are pointed at the copies,
			// while Unity also remaps references inside serialized lists and arrays.
			foreach (Object copy in map.Values)
				for (Type t = copy.GetType(); copy is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(copy) is Object target && map.TryGetValue(target, out Object mapped)) f.SetValue(copy, mapped);
			return clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone leaves the copy sharing the original's lists and arrays, whereas
				// Unity's Instantiate gives the clone its own copies of serialized ones.
				Component copy = (Component)c.Copy();
				copy.gameObject = go;
				copy.awoken = copy.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}
	}
}

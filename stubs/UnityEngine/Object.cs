// Stand-in for Unity's UnityEngine core objects (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, coroutines): only what the game's scripts call, run by World.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool dead;
		internal Object Copy() => (Object)MemberwiseClone();

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.dead, bNull = b is null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
		{
			GameObject clone = World.Clone(original as GameObject);
			clone.name = original.name + "(Clone)";
			clone.transform.parent = parent;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (!World.loading && clone.activeInHierarchy) World.Activate(clone);
			return clone as T;
		}

		public static void Destroy(Object obj, float t = 0f) => World.destroys.Add((obj, Time.time + t));
		public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? obj as GameObject).kept = true;

		public static T FindObjectOfType<T>() where T : Object => GameObject.FindActive(go => go.GetComponent<T>() != null)?.GetComponent<T>();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool kept, asset;
		public bool activeSelf { get; internal set; } = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			World.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !World.loading && !asset) World.Activate(this);
		}

		public T GetComponent<T>() where T : Object
		{
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!World.loading && !asset && transform != null && activeInHierarchy) World.Wake(c);
			return c;
		}

		/// <summary>
		/// Unity treats a name that holds '/' as a path through the hierarchy, while this stub only
		/// matches whole names.
		/// </summary>
		public static GameObject Find(string name) => FindActive(go => go.name == name);
		/// <summary>
		/// A tag that was never defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => FindActive(go => go.tag == tag);

		/// <summary>The first active object of the scene (or kept) that matches.</summary>
		internal static GameObject FindActive(Predicate<GameObject> match) => World.objects.Find(go => go.activeInHierarchy && match(go));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal bool awoken, started;
		public T GetComponent<T>() where T : Object => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			// Turning a behaviour off sends no OnDisable here, where Unity sends one;
			// SetActive(false) likewise sends none.
			set { bool was = isEnabled; isEnabled = value; if (!was && value && awoken && gameObject.activeInHierarchy) World.Send(this, "OnEnable"); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = this, routine = routine };
			World.Resume(co);
			return co;
		}
		public void StopAllCoroutines() { foreach (Coroutine co in World.routines) if (co.owner == this) co.done = true; }
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Only the parents' positions are added here, while Unity also applies their rotation
			// and scale; rotation is not combined with the parent's at all.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;

		public Transform Find(string n)
		{
			return children.Find(child => child.gameObject.name == n);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal float until;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

// Stand-in for Unity's built-in components: 2D physics (Rigidbody2D, colliders, Physics2D),
// renderers, TextMesh, audio, and UnityEngine.UI's Text, Image and Outline. Nothing is drawn;
// AudioSource.Play prints the sound's object name in place of the speaker.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1f;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
	}

	/// <summary>
	/// Bodies move by their velocity (and gravity) and bounce off colliders without a body; each
	/// contact that begins sends OnCollisionEnter2D or OnTriggerEnter2D to both objects.
	/// </summary>
	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) { ignoredLayers.Add((layer1, layer2)); ignoredLayers.Add((layer2, layer1)); }
			else { ignoredLayers.Remove((layer1, layer2)); ignoredLayers.Remove((layer2, layer1)); }
		}

		/// <summary>
		/// Unlike Unity, only a body's CircleCollider2D is tested, and only against colliders on
		/// objects without a body. Bodies therefore pass through one another, and box colliders on
		/// bodies never collide.
		/// </summary>
		internal static void Step(float dt)
		{
			if (dt <= 0) return;
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			List<Collider2D> statics = new List<Collider2D>();
			foreach (GameObject go in World.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Rigidbody2D rb) bodies.Add(rb);
						else if (c is Collider2D col && go.GetComponent<Rigidbody2D>() == null) statics.Add(col);
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> begun = new List<(Collider2D, Collider2D)>();
			foreach (Rigidbody2D rb in bodies)
			{
				CircleCollider2D me = rb.GetComponent<CircleCollider2D>();
				if (rb.isKinematic) continue;
				rb.velocity += gravity * (rb.gravityScale * dt);
				rb.transform.position += (Vector3)(rb.velocity * dt);
				if (me == null) continue;
				foreach (Collider2D other in statics)
				{
					if (ignoredLayers.Contains((rb.gameObject.layer, other.gameObject.layer))) continue;
					if (!Overlap(me, other, out Vector2 normal, out float depth)) continue;
					if (!other.isTrigger && !me.isTrigger)
					{
						rb.transform.position += (Vector3)(normal * depth);
						float vn = Vector2.Dot(rb.velocity, normal);
						// The inward velocity is reflected in full, a perfect bounce. Physics
						// materials, friction and mass are not modelled.
						if (vn < 0) rb.velocity -= normal * (2 * vn);
					}
					now.Add((me, other));
					if (!contacts.Contains((me, other))) begun.Add((me, other));
				}
			}
			contacts = now;
			foreach ((Collider2D me, Collider2D other) in begun)
			{
				if (me.dead || other.dead) continue;
				if (me.isTrigger || other.isTrigger)
				{
					World.SendAll(me.gameObject, "OnTriggerEnter2D", other);
					World.SendAll(other.gameObject, "OnTriggerEnter2D", me);
				}
				else
				{
					World.SendAll(me.gameObject, "OnCollisionEnter2D", new Collision2D { collider = other });
					World.SendAll(other.gameObject, "OnCollisionEnter2D", new Collision2D { collider = me });
				}
			}
		}

		static bool Overlap(CircleCollider2D me, Collider2D other, out Vector2 normal, out float depth)
		{
			Vector2 d = me.transform.position - other.transform.position;
			normal = Vector2.up;
			depth = 0;
			if (other is CircleCollider2D circle)
			{
				float dist = d.magnitude;
				if (dist >= me.radius + circle.radius) return false;
				if (dist > 0) normal = d / dist;
				depth = me.radius + circle.radius - dist;
				return true;
			}
			Vector2 half = ((BoxCollider2D)other).size * 0.5f;
			Vector2 closest = new Vector2(Mathf.Clamp(d.x, -half.x, half.x), Mathf.Clamp(d.y, -half.y, half.y));
			Vector2 outside = d - closest;
			if (outside.magnitude > 0)
			{
				if (outside.magnitude >= me.radius) return false;
				normal = outside.normalized;
				depth = me.radius - outside.magnitude;
				return true;
			}
			float px = half.x - Mathf.Abs(d.x), py = half.y - Mathf.Abs(d.y);
			normal = px < py ? new Vector2(d.x < 0 ? -1 : 1, 0) : new Vector2(0, d.y < 0 ? -1 : 1);
			depth = (px < py ? px : py) + me.radius;
			return true;
		}
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void Play() => Debug.Log("sound " + gameObject.name);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Outline : Behaviour { }
}

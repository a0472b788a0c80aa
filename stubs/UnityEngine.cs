// Stand-in for the Unity engine, which can't be had here: only the types and members that the
// game scripts, the example and the tests call. No physics and no rendering: the host's part
// (example/ or a test) delivers touches by SendMessage and runs frames with Engine.Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right => new Vector2 (1, 0);
		public static Vector2 left => new Vector2 (-1, 0);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static bool operator == (Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
		public static bool operator != (Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override bool Equals (object o) => o is Vector2 v && this == v;
		public override int GetHashCode () => HashCode.Combine (x, y);
		public override string ToString () => $"({x:F1}, {y:F1})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 ();
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		/// <summary>
		/// Exact comparison here, unlike Unity, whose Vector3 == treats nearly equal vectors as
		/// equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && this == v;
		public override int GetHashCode () => HashCode.Combine (x, y, z);
		public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static double time;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		public static int loadedLevel = -1;
		/// <summary>
		/// Only records the index, unlike Unity, which loads the scene; nothing in the current
		/// scene is replaced.
		/// </summary>
		public static void LoadLevel (int index) => loadedLevel = index;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for the process only, unlike Unity, which stores the values between runs.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key) => values.TryGetValue (key, out int v) ? v : 0;
		public static void SetInt (string key, int value) => values [key] = value;
	}

	/// <summary>The host's part: runs frames and clears the scene.</summary>
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<(MonoBehaviour who, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		internal static List<(Object what, double due)> destroys = new List<(Object, double)> ();

		/// <summary>One frame of Time.deltaTime: starts, one fixed step, updates, due Invokes and Destroys.</summary>
		public static void Frame ()
		{
			var behaviours = scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (b => b.enabled).ToList ();
			foreach (var b in behaviours.Where (b => !b.started)) {
				b.started = true;
				b.Call ("Start", null);
			}
			foreach (var b in behaviours)
				b.Call ("FixedUpdate", null);
			foreach (var body in scene.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Rigidbody2D> ()).Where (r => r != null))
				body.transform.position += body.velocity * Time.deltaTime;
			foreach (var b in behaviours)
				b.Call ("Update", null);
			Time.time += Time.deltaTime;
			foreach (var i in invokes.Where (i => i.due <= Time.time + 1e-4).ToList ()) {
				invokes.Remove (i);
				if (i.who)
					i.who.Call (i.method, null);
			}
			foreach (var d in destroys.Where (d => d.due <= Time.time + 1e-4).ToList ()) {
				destroys.Remove (d);
				d.what.Remove ();
			}
		}

		public static void Clear ()
		{
			foreach (var g in scene.ToList ())
				g.Remove ();
			invokes.Clear ();
			destroys.Clear ();
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		internal virtual void Remove () => destroyed = true;

		public static void Destroy (Object obj, float t = 0f) => Engine.destroys.Add ((obj, Time.time + t));

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			var copy = new GameObject (from.name + "(Clone)") { tag = from.tag };
			copy.transform.localScale = from.transform.localScale;
			copy.transform.position = position;
			// Copies the object's own components only, unlike Unity, which also clones child
			// objects.
			foreach (var c in from.components.Skip (1))
				copy.Attach (c.Copy ());
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public new string name => gameObject.name;
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public void SendMessage (string methodName, object value, SendMessageOptions options) => gameObject.SendMessage (methodName, value, options);
		internal virtual Component Copy () => (Component)MemberwiseClone ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component Copy ()
		{
			var copy = (MonoBehaviour)base.Copy ();
			copy.started = false;
			return copy;
		}

		internal bool Call (string method, object value)
		{
			var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { value });
			return m != null;
		}

		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Time.time + time));
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		/// <summary>Passing typeof(RectTransform) makes a UI object, whose transform is a RectTransform.</summary>
		public GameObject (string name, params Type [] types)
		{
			this.name = name;
			transform = types.Contains (typeof (RectTransform)) ? new RectTransform () : new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.scene.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only sets the flag, unlike Unity, which also runs enable callbacks on the scripts.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b && activeInHierarchy)
				b.Call ("Awake", null);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			Attach (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				received |= b.Call (methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) => Engine.scene.FirstOrDefault (g => g.activeInHierarchy && g.name == name);

		public static GameObject FindGameObjectWithTag (string tag) => Engine.scene.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);

		internal override void Remove ()
		{
			destroyed = true;
			foreach (var c in components)
				c.destroyed = true;
			Engine.scene.Remove (this);
			foreach (var child in transform.children.ToList ())
				child.gameObject.Remove ();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			// A null parent throws here, unlike Unity, which detaches the object; an earlier
			// parent's children list is not updated.
			set { parentTransform = value; value.children.Add (this); }
		}

		public Vector3 position {
			// Parent rotation and scale are ignored, unlike Unity, which applies them to world
			// position.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Transform GetChild (int index) => children [index];
		public void Rotate (float x, float y, float z) => eulerAngles += new Vector3 (x, y, z);
		public void Translate (Vector3 translation) => position += translation;
	}

	public class RectTransform : Transform { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	/// <summary>state is the last state that Play was given.</summary>
	public class Animator : Behaviour
	{
		public string state;
		public void Play (string stateName) => state = stateName;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play () => isPlaying = true;
	}

	/// <summary>Play plays clip; played is the clip last played, by Play or PlayOneShot.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip, played;
		public bool isPlaying;
		public void Play () { isPlaying = true; played = clip; }
		public void PlayOneShot (AudioClip clip) => played = clip;
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1, angularVelocity;
		public bool isKinematic;
		public Vector2 velocity;
		public void AddForce (Vector2 force) => velocity = new Vector2 (velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D { }

	public class CircleCollider2D : Collider2D { }

	public struct ContactPoint2D
	{
		public Vector2 normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D [] contacts;
		public Collision2D (GameObject other, Vector2 normal)
		{
			gameObject = other;
			contacts = new [] { new ContactPoint2D { normal = normal } };
		}
	}
}

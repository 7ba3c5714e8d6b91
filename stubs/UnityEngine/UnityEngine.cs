// A stand-in for the Unity engine, not the engine: only the part of UnityEngine that the table's
// scripts, the example and the tests call, doing its plain work in memory. Engine.Frame is the
// host's part of one frame. There is no physics response: contacts come from the host through
// SendMessage. Sounds, Debug.Log and level loads each print one line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		public override string ToString () => name;

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) => Engine.destroyed.Add ((GameObject)obj);

		// A copy of the GameObject and of its components' serialized fields, at position.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components.Where (c => !(c is Transform))) {
				Component made = copy.AddComponent (component.GetType ());
				foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
					if (!field.IsDefined (typeof (NonSerializedAttribute), false))
						field.SetValue (made, field.GetValue (component));
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public AudioSource audio => GetComponent<AudioSource> ();

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();

		// Made in the scene, as in Unity.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () where T : Component => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		internal Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		// Calls methodName(value) on each script of this object that has it.
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (script, methodName, value);
		}

		public static GameObject Find (string name) => Engine.objects.Find (g => g.name == name);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Transform Find (string name) => Engine.objects.Find (g => g.transform.parent == this && g.name == name)?.transform;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 operator - (Vector2 v) => new Vector2 (-v.x, -v.y);
		public static bool operator == (Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
		public static bool operator != (Vector2 a, Vector2 b) => !(a == b);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public override bool Equals (object other) => other is Vector2 v && this == v;
		public override int GetHashCode () => (x, y).GetHashCode ();
		public override string ToString () => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion ();
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public override string ToString () => $"(x:{x:0.00}, y:{y:0.00}, width:{width:0.00}, height:{height:0.00})";
	}

	// Position is the transform's x and y; rotation is in degrees, counterclockwise.
	public class Rigidbody2D : Component {
		public float rotation, angularVelocity;
		public Vector2 velocity;
		public Vector2 position {
			get => transform.position;
			set => transform.position = new Vector3 (value.x, value.y, transform.position.z);
		}
	}

	public class Collider2D : Component {
	}

	// An axis-aligned box of size around the transform's position.
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool (RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D {
		static IEnumerable<BoxCollider2D> Boxes => Engine.objects.SelectMany (g => g.components.OfType<BoxCollider2D> ());

		public static Collider2D OverlapPoint (Vector2 point) => Boxes.FirstOrDefault (b =>
			Math.Abs (point.x - b.transform.position.x) <= b.size.x / 2 && Math.Abs (point.y - b.transform.position.y) <= b.size.y / 2);

		// The nearest box met by the ray from origin along direction; a box holding origin is met at once.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			RaycastHit2D hit = new RaycastHit2D ();
			float nearest = float.PositiveInfinity;
			foreach (BoxCollider2D box in Boxes) {
				float enter = 0, exit = float.PositiveInfinity;
				Vector3 centre = box.transform.position;
				foreach (var (from, along, middle, half) in new[] { (origin.x, direction.x, centre.x, box.size.x / 2), (origin.y, direction.y, centre.y, box.size.y / 2) }) {
					if (along == 0) {
						if (Math.Abs (from - middle) > half)
							exit = -1;
						continue;
					}
					float near = (middle - half - from) / along, far = (middle + half - from) / along;
					enter = Math.Max (enter, Math.Min (near, far));
					exit = Math.Min (exit, Math.Max (near, far));
				}
				if (enter <= exit && enter < nearest) {
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit;
		}
	}

	// Orthographic: the screen's height spans 2 * orthographicSize world units around the position.
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main => Engine.objects.Find (g => g.tag == "MainCamera")?.GetComponent<Camera> ();

		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 at = transform.position;
			return new Vector3 (at.x + (position.x - Screen.width / 2f) * unit, at.y + (position.y - Screen.height / 2f) * unit, at.z + position.z);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;

		public void Play () => Console.WriteLine ($"Play {clip}{(loop ? " looping" : "")} on {gameObject}");

		public void PlayOneShot (AudioClip clip) => Console.WriteLine ($"PlayOneShot {clip} on {gameObject}");
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) => bools[name] = value;

		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
	}

	public class GUIText : Component {
		public string text;
	}

	public static class GUI {
		public static void Label (Rect position, string text, GUIStyle style) => Engine.labels.Add ((position, text));
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
		public int fontSize;
	}

	public class GUIStyleState {
	}

	public class Font : Object {
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// max is exclusive.
		public static int Range (int min, int max) => random.Next (min, max);
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue) => ints.TryGetValue (key, out int value) ? value : defaultValue;

		public static void SetInt (string key, int value) => ints[key] = value;
	}

	// Pixels, origin at the bottom left of the screen.
	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		internal static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static Touch GetTouch (int index) => touches[index];
	}

	public static class Screen {
		public static int width = 480, height = 800;
	}

	public static class Application {
		public static string loadedLevelName = "";

		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Console.WriteLine ("LoadLevel " + name);
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	// The host's part: the objects of the scene and one frame as Unity runs it.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		// The labels that OnGUI drew in the last frame.
		public static readonly List<(Rect position, string text)> labels = new List<(Rect, string)> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();

		internal static void Call (MonoBehaviour script, string message, params object[] args) =>
			script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, args);

		// New scripts get Awake, then Start; then Update for all, the bodies move, OnGUI, and the
		// frame's Destroy calls take the objects and their children out of the scene. touches are
		// the frame's touches.
		public static void Frame (float deltaTime, params Touch[] touches) {
			Time.deltaTime = deltaTime;
			Input.touches = touches;
			List<MonoBehaviour> scripts = objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			List<MonoBehaviour> fresh = scripts.FindAll (s => !s.started);
			fresh.ForEach (s => Call (s, "Awake"));
			fresh.ForEach (s => { s.started = true; Call (s, "Start"); });
			scripts.ForEach (s => Call (s, "Update"));
			foreach (Rigidbody2D body in objects.Select (g => g.rigidbody2D).Where (b => b != null)) {
				body.position = new Vector2 (body.position.x + body.velocity.x * deltaTime, body.position.y + body.velocity.y * deltaTime);
				body.rotation += body.angularVelocity * deltaTime;
			}
			labels.Clear ();
			scripts.ForEach (s => Call (s, "OnGUI"));
			objects.RemoveAll (g => {
				for (Transform t = g.transform; t != null; t = t.parent)
					if (destroyed.Contains (t.gameObject))
						return true;
				return false;
			});
			destroyed.Clear ();
		}
	}
}

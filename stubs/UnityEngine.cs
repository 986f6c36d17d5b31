// Stand-in for the Unity engine (UnityEngine), which is not to be had here: the engine types that the
// game's scripts call, plain, with no rendering, sound or physics, and the frame step (engine.step)
// that plays the player loop for the host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The player loop: the loaded scene's objects, the input of this frame, and the frame step.
	/// </summary>
	public static class engine {
		public static List<GameObject> scene = new List<GameObject> ();
		// Builds a scene's objects by name; the host's scene table.
		public static Action<string> builder;
		public static bool quit;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static bool mouseDown, mouseHeld, mouseUp;
		internal static string pending;
		internal static List<IEnumerator> routines = new List<IEnumerator> ();
		internal static List<DG.Tweening.Tween> tweens = new List<DG.Tweening.Tween> ();

		public static void load (string name) {
			scene.Clear ();
			routines.Clear ();
			tweens.Clear ();
			Application.loadedLevelName = name;
			builder (name);
		}

		/// <summary>
		/// One frame: Awake, then Start once, then Update of each active script, then coroutines and
		/// tweens, then a scene load that was asked for.
		/// </summary>
		public static void step (float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (var s in wake ().Where (s => s.enabled && scene.Contains (s.gameObject))) {
				call (s, "Update");
			}
			foreach (var r in routines.ToList ()) {
				if (!run (() => r.MoveNext ())) {
					routines.Remove (r);
				}
			}
			foreach (var t in tweens.ToList ()) {
				if (!run (() => t.step (deltaTime))) {
					tweens.Remove (t);
				}
			}
			if (pending != null) {
				string name = pending;
				pending = null;
				load (name);
			}
		}

		/// <summary>
		/// Awake, then Start once, of the active scripts that have not had them, as Unity does
		/// before a frame's input; gives the active scripts.
		/// </summary>
		public static List<MonoBehaviour> wake () {
			var scripts = scene.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (var s in scripts.Where (s => !s.awoken)) {
				s.awoken = true;
				call (s, "Awake");
			}
			foreach (var s in scripts.Where (s => !s.started && s.enabled)) {
				s.started = true;
				call (s, "Start");
			}
			return scripts;
		}

		/// <summary>
		/// Calls a script's method by name, public or not, as Unity does; an exception is printed
		/// and the frame goes on.
		/// </summary>
		public static void call (MonoBehaviour script, string method, params object[] args) {
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				run (() => {
					m.Invoke (script, args);
					return true;
				});
			}
		}

		static bool run (Func<bool> work) {
			try {
				return work ();
			} catch (Exception e) {
				Console.WriteLine ((e is TargetInvocationException ? e.InnerException : e).ToString ());
				return false;
			}
		}
	}

	public class Object {
		public string name;

		/// <summary>
		/// Copies a game object; the prefabs here are blank, so a copy is a new object of that name.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object {
			var source = (GameObject)(Object)original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = source.transform.position;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			return (T)(Object)copy;
		}

		public static void Destroy (Object obj) {
			var g = (GameObject)obj;
			foreach (Transform child in g.transform) {
				Destroy (child.gameObject);
			}
			engine.scene.Remove (g);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			engine.scene.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>
		/// An engine part that the object lacks is added blank, as the scene would have held it; a
		/// game script only where it is really there.
		/// </summary>
		public T GetComponent<T> () where T : Component {
			T c = components.OfType<T> ().FirstOrDefault ();
			if (c == null && !typeof (MonoBehaviour).IsAssignableFrom (typeof (T))) {
				c = AddComponent<T> ();
			}
			return c;
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject Find (string name) {
			return engine.scene.Find (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// Children follow their parent's position; rotation and scale are each object's own.
	/// </summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 angles;
		Transform up;
		List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		/// <summary>
		/// Read back in 0 to 360, as Unity gives them.
		/// </summary>
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (wrap (value.x), wrap (value.y), wrap (value.z)); }
		}

		public Vector3 localEulerAngles {
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		static float wrap (float angle) {
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
				position = p;
			}
		}

		/// <summary>
		/// The named child; a blank one at this object's place where the scene or prefab would
		/// have held it.
		/// </summary>
		public Transform FindChild (string name) {
			Transform child = children.Find (c => c.gameObject.name == name);
			if (child == null) {
				child = new GameObject (name).transform;
				child.parent = this;
				child.localPosition = Vector3.zero;
			}
			return child;
		}

		public void LookAt (Vector3 point) {
			Vector3 d = point - position;
			double yaw = Math.Atan2 (d.x, d.z) * 180 / Math.PI;
			double pitch = -Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * 180 / Math.PI;
			eulerAngles = new Vector3 ((float)pitch, (float)yaw, 0);
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		/// <summary>
		/// Runs the named method's IEnumerator up to its first yield now, then a step each frame.
		/// </summary>
		public void StartCoroutine (string methodName) {
			var routine = (IEnumerator)GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null);
			if (routine.MoveNext ()) {
				engine.routines.Add (routine);
			}
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public void Normalize () {
			float length = (float)Math.Sqrt (x * x + y * y);
			if (length > 0) {
				x /= length;
				y /= length;
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public static readonly Vector3 one = new Vector3 (1, 1, 1);

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float f) {
			return new Vector3 (a.x * f, a.y * f, a.z * f);
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color red = new Color (1, 0, 0, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		/// <summary>
		/// The int form excludes max.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}

		/// <summary>
		/// The float form includes max.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (max - min) * (generator.Next (0, (1 << 24) + 1) / (float)(1 << 24));
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("error: " + message);
		}
	}

	/// <summary>
	/// Kept in memory, and in a file between runs once the host opens one: read at the start, written
	/// by Save when the host ends, as Unity does on quitting.
	/// </summary>
	public static class PlayerPrefs {
		public static SortedDictionary<string, object> all = new SortedDictionary<string, object> ();
		static string file;

		public static void Open (string path) {
			file = path;
			all.Clear ();
			if (File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path)) {
					string[] p = line.Split ('\t', 3);
					all [p [1]] = p [0] == "int" ? int.Parse (p [2]) : p [2];
				}
			}
		}

		public static int GetInt (string key) {
			return all.TryGetValue (key, out object v) && v is int i ? i : 0;
		}

		public static string GetString (string key) {
			return all.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetInt (string key, int value) {
			all [key] = value;
		}

		public static void SetString (string key, string value) {
			all [key] = value;
		}

		public static void DeleteAll () {
			all.Clear ();
		}

		public static void Save () {
			if (file != null) {
				File.WriteAllLines (file, all.Select (p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
			}
		}
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown (KeyCode key) {
			return engine.keys.Contains (key);
		}

		public static bool GetMouseButtonDown (int button) {
			return engine.mouseDown;
		}

		public static bool GetMouseButton (int button) {
			return engine.mouseHeld;
		}

		public static bool GetMouseButtonUp (int button) {
			return engine.mouseUp;
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}
	}

	/// <summary>
	/// A plain projection: 100 pixels a unit from the camera, at the middle of an 800 by 600 screen.
	/// </summary>
	public class Camera : Behaviour {
		public static Camera main {
			get {
				Camera c = engine.scene.SelectMany (g => g.GetComponents<Camera> ()).FirstOrDefault ();
				return c ?? new GameObject ("Main Camera") { tag = "MainCamera" }.AddComponent<Camera> ();
			}
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3 (400 + d.x * 100, 300 + d.y * 100, d.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return transform.position + new Vector3 ((p.x - 400) / 100, (p.y - 300) / 100, p.z);
		}
	}

	public static class Application {
		public static string loadedLevelName;

		/// <summary>
		/// The load happens after the current frame.
		/// </summary>
		public static void LoadLevel (string name) {
			engine.pending = name;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			engine.quit = true;
		}
	}

	/// <summary>
	/// A real HTTP GET, done by the time the coroutine goes on; the text is empty when it fails.
	/// The standard http_proxy setting can point it at this machine.
	/// </summary>
	public class WWW {
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (3) };
		public string text = "";

		public WWW (string url) {
			try {
				text = client.GetStringAsync (url).Result;
			} catch (AggregateException) {
			}
		}

		public static string EscapeURL (string s) {
			return WebUtility.UrlEncode (s);
		}
	}

	public static class Resources {
		/// <summary>
		/// A blank placeholder prefab named by its path, outside the scene.
		/// </summary>
		public static Object Load (string path) {
			var prefab = new GameObject (path);
			engine.scene.Remove (prefab);
			return prefab;
		}
	}

	public static class Social {
		public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser ();

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Console.WriteLine ("ReportScore " + score + " " + board);
			callback (false);
		}

		public static void ReportProgress (string achievement, double progress, Action<bool> callback) {
			Console.WriteLine ("ReportProgress " + achievement + " " + progress);
			callback (false);
		}

		public static void ShowLeaderboardUI () {
			Console.WriteLine ("ShowLeaderboardUI");
		}

		public static void ShowAchievementsUI () {
			Console.WriteLine ("ShowAchievementsUI");
		}
	}

	// Parts that play, draw or simulate on a device; here they hold their settings and do nothing.
	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	public class Material : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
		}

		public void Stop () {
		}

		public void PlayOneShot (AudioClip clip) {
		}

		public void PlayDelayed (float delay) {
		}
	}

	public class Animator : Behaviour {
		public void SetInteger (string name, int value) {
		}
	}

	public class ParticleSystem : Component {
		public void Play () {
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class TrailRenderer : Renderer {
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class Collider : Component {
	}

	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public bool useGravity;

		public void AddExplosionForce (float force, Vector3 position, float radius) {
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	/// <summary>
	/// No account is signed in here, so sign-in answers false.
	/// </summary>
	public class LocalUser {
		public void Authenticate (Action<bool> callback) {
			callback (false);
		}
	}
}

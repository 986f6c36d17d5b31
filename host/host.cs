// The host: plays the Unity player's part here. It loads the first scene, runs frames of a fixed step
// through the engine stand-in and reads commands from standard input, one a line (README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class host {
	// A frame is 1/32 s, so sums of frame times stay exact.
	public const float step = 1f / 32;

	// The scene table of shared/JOBS.md: each scene's objects and their scripts.
	static readonly Dictionary<string, (string name, Type[] scripts)[]> scenes = new Dictionary<string, (string, Type[])[]> {
		{ "splash", new[] { ("splash", new[] { typeof (splash) }) } },
		{ "dailyreward", new[] { ("daily", new[] { typeof (daily) }) } },
		{ "Menu", new[] { ("menuScript", new[] { typeof (menuScript) }) } },
		{ "gacha", new[] { ("gachaScript", new[] { typeof (gachaScript) }) } },
		{ "Shop", new[] { ("shopScript", new[] { typeof (shopScript) }), ("muterban", new[] { typeof (muterban) }) } },
		{ "upgrade", new[] { ("gameMode", new[] { typeof (gameMode) }) } },
		{ "PlayScene", new[] { ("Player", new[] { typeof (busScript) }), ("uiscript", new[] { typeof (uiscript) }), ("oranglook", new[] { typeof (oranglook) }) } },
		{ "PlayScene2", new[] { ("Player", new[] { typeof (bisEndlesrun) }), ("car", new[] { typeof (mobilmusuhx) }), ("destroyer", new Type[0]), ("uiscript", new[] { typeof (uiscript) }) } },
	};

	// Arrays get as many entries as the scripts index.
	static readonly Dictionary<string, int> sizes = new Dictionary<string, int> {
		{ "tire", 4 }, { "e0model", 4 }, { "e1model", 4 }, { "e2model", 4 }, { "tm1", 2 }, { "tm2", 2 },
		{ "arrowUI", 8 }, { "imageHolder", 12 }, { "senangClip", 3 }, { "adioClip", 7 }, { "telolet", 6 },
		{ "orangMat", 4 }, { "mobilMat", 5 }, { "busMat", 23 }, { "angka", 10 }, { "scoreImg", 5 },
		{ "button", 1 }, { "bus", 1 },
	};

	// Placeholders that the scripts reach through .parent.
	static readonly string[] parented = { "tm1", "tm2", "m1", "m2" };

	// Placeholders that the scenes hold hidden until the scripts show them.
	static readonly string[] hidden = { "dailynya", "dapetcoin", "menuScript.fbshare", "jari", "akhiran", "txtalreadyhave", "playbt", "goUI", "tut1", "tut2", "tut3" };

	// The placeholders of this scene made from that list.
	static readonly HashSet<GameObject> panels = new HashSet<GameObject> ();

	// Buttons that the scripts guard only by turning them off or hiding them: a tap of the method
	// does nothing while its button is off.
	static readonly Dictionary<string, string> guards = new Dictionary<string, string> {
		{ "buyButton", "btnBuy" }, { "push", "tombol" }, { "facebookbutton", "fbshare" }, { "videoads", "vidads" },
	};

	static int Main (string[] args) {
		PlayerPrefs.Open (args.Length > 0 ? args [0] : "playerprefs.txt");
		open ("splash");
		string line;
		while (!engine.quit && (line = Console.ReadLine ()) != null) {
			command (line);
		}
		PlayerPrefs.Save ();
		return 0;
	}

	public static void open (string scene) {
		engine.quit = false;
		engine.builder = load;
		engine.load (scene);
	}

	static void load (string name) {
		Console.WriteLine ("scene " + name);
		panels.Clear ();
		var scripts = new List<Component> ();
		foreach (var (objectName, types) in scenes [name]) {
			var g = new GameObject (objectName);
			scripts.AddRange (types.Select (t => g.AddComponent (t)));
		}
		GameObject player = GameObject.Find ("Player");
		foreach (uiscript ui in scripts.OfType<uiscript> ()) {
			ui.par = player;
		}
		if (name == "PlayScene2") {
			player.tag = "jagoan";
			GameObject.Find ("destroyer").tag = "destroyer";
		}
		scripts.ForEach (fill);
		foreach (busScript bus in scripts.OfType<busScript> ()) {
			bus.telolet1.transform.position = player.transform.position + new Vector3 (0, 0, 6);
			// The video offers sit in the game-over panel.
			foreach (GameObject offer in new[] { bus.vidads, bus.earnlive, bus.earncoin }) {
				offer.transform.parent = bus.goUI.transform;
			}
		}
		if (name == "Shop") {
			// The wheels that muterban turns.
			Transform wheels = GameObject.Find ("muterban").transform;
			new GameObject ("ban1").transform.parent = wheels;
			new GameObject ("ban2").transform.parent = wheels;
		}
	}

	/// <summary>
	/// Fills each public field that the editor would have set with a blank placeholder named after
	/// its field.
	/// </summary>
	static void fill (Component script) {
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
			if (f.GetValue (script) != null || !typeof (UnityEngine.Object).IsAssignableFrom (type)) {
				continue;
			}
			Transform holder = parented.Contains (f.Name) ? new GameObject (f.Name + " parent").transform : null;
			bool hide = hidden.Contains (f.Name) || hidden.Contains (script.GetType ().Name + "." + f.Name);
			if (f.FieldType.IsArray) {
				sizes.TryGetValue (f.Name, out int n);
				Array a = Array.CreateInstance (type, n);
				for (int i = 0; i < n; i++) {
					a.SetValue (blank (type, f.Name + "[" + i + "]", holder, hide), i);
				}
				f.SetValue (script, a);
			} else {
				f.SetValue (script, blank (type, f.Name, holder, hide));
			}
		}
	}

	static UnityEngine.Object blank (Type type, string name, Transform holder, bool hide) {
		if (!typeof (Component).IsAssignableFrom (type) && type != typeof (GameObject)) {
			var asset = (UnityEngine.Object)Activator.CreateInstance (type);
			asset.name = name;
			return asset;
		}
		var g = new GameObject (name);
		g.transform.parent = holder;
		g.SetActive (!hide);
		if (hide) {
			panels.Add (g);
		}
		if (type == typeof (GameObject)) {
			return g;
		}
		Component c = g.AddComponent (type);
		if (c is MonoBehaviour) {
			fill (c);
		}
		return c;
	}

	public static void command (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A scene that has just loaded starts before any input or look, as in Unity.
		engine.wake ();
		switch (w.Length == 0 ? "" : w [0]) {
		case "":
			break;
		case "wait":
			for (int i = (int)Math.Ceiling (float.Parse (w [1], CultureInfo.InvariantCulture) / step); i > 0 && !engine.quit; i--) {
				engine.step (step);
			}
			break;
		case "tap":
			MonoBehaviour script = engine.scene.SelectMany (g => g.GetComponents<MonoBehaviour> ()).FirstOrDefault (s => s.GetType ().GetMethod (w [1], Type.EmptyTypes) != null);
			if (script == null) {
				Console.WriteLine ("no script here has " + w [1]);
				break;
			}
			if (off (script, w [1])) {
				Console.WriteLine (guards [w [1]] + " is off");
				break;
			}
			engine.call (script, w [1]);
			engine.step (step);
			break;
		case "key":
			engine.keys.Add (Enum.Parse<KeyCode> (w [1]));
			engine.step (step);
			engine.keys.Clear ();
			break;
		case "swipe":
			swipe (w [1]);
			break;
		case "hit":
			Collider other = named (w [2]).GetComponent<Collider> ();
			foreach (MonoBehaviour s in named (w [1]).GetComponents<MonoBehaviour> ()) {
				engine.call (s, "OnTriggerEnter", other);
			}
			break;
		case "look":
			look ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// A mouse press, and a frame later its release 200 pixels that way.
	/// </summary>
	static void swipe (string way) {
		var ways = new Dictionary<string, Vector3> {
			{ "up", new Vector3 (0, 200) }, { "down", new Vector3 (0, -200) }, { "left", new Vector3 (-200, 0) }, { "right", new Vector3 (200, 0) },
		};
		Input.mousePosition = new Vector3 (400, 300);
		engine.mouseDown = engine.mouseHeld = true;
		engine.step (step);
		engine.mouseDown = engine.mouseHeld = false;
		Input.mousePosition = Input.mousePosition + ways [way];
		engine.mouseUp = true;
		engine.step (step);
		engine.mouseUp = false;
	}

	static bool off (MonoBehaviour script, string method) {
		if (!guards.TryGetValue (method, out string field)) {
			return false;
		}
		object button = script.GetType ().GetField (field).GetValue (script);
		return button is Button b ? !b.interactable || !b.gameObject.activeInHierarchy : !((GameObject)button).activeInHierarchy;
	}

	static GameObject named (string name) {
		return engine.scene.Find (g => g.name == name) ?? new GameObject (name);
	}

	/// <summary>
	/// What the screen holds: each panel that a script has shown and what is inside it, each active
	/// object's Text, each active Image with its sprite's name, and the PlayerPrefs.
	/// </summary>
	static void look () {
		foreach (GameObject g in engine.scene.Where (g => g.activeInHierarchy)) {
			for (Transform t = g.transform; t != null; t = t.parent) {
				if (panels.Contains (t.gameObject)) {
					Console.WriteLine ("shown " + g.name);
					break;
				}
			}
			foreach (Text t in g.GetComponents<Text> ().Where (t => t.enabled)) {
				Console.WriteLine ("text " + g.name + ": " + t.text);
			}
			foreach (Image i in g.GetComponents<Image> ().Where (i => i.enabled)) {
				Console.WriteLine ("image " + g.name + ": " + i.sprite?.name);
			}
		}
		foreach (var p in PlayerPrefs.all) {
			Console.WriteLine ("pref " + p.Key + " = " + p.Value);
		}
	}
}

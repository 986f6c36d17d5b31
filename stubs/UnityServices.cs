// Stand-ins for Unity's UI, Analytics and Ads (UnityEngine.UI, UnityEngine.Analytics,
// UnityEngine.Advertisements): the UI parts hold what the scripts set on them; the services print
// what they are given, one line each.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Text : Behaviour {
		public string text = "";
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent (string name, IDictionary<string, object> data) {
			Console.WriteLine ("Analytics " + name + " " + string.Join (", ", data.Select (d => d.Key + "=" + d.Value)));
		}
	}
}

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	/// <summary>
	/// A video is always ready; showing one calls back with the result held here: Finished, unless
	/// a test sets another.
	/// </summary>
	public static class Advertisement {
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady (string placement) {
			return true;
		}

		public static void Show (string placement, ShowOptions options) {
			Console.WriteLine ("Advertisement " + placement + " " + result);
			options.resultCallback (result);
		}
	}
}

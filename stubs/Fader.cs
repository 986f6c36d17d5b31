// Stand-in for the Fader scene-fade asset: no fade is drawn; LoadLevel asks the engine stand-in for
// the scene load, which happens after the current frame.
using UnityEngine;

public class Fader {
	public static readonly Fader Instance = new Fader ();

	public Fader FadeIn (float duration) {
		return this;
	}

	public Fader LoadLevel (string level) {
		Application.LoadLevel (level);
		return this;
	}

	public Fader FadeOut (float duration) {
		return this;
	}
}

// Stand-in for the DOTween plug-in (DG.Tweening): tweens of a transform's position and scale, run
// by the engine stand-in's frame step. Each runs over its duration after its delay, ends at its end
// value (a From tween back where it began), then calls OnComplete. Eases are drawn as linear.
using System;
using UnityEngine;

namespace DG.Tweening {
	public enum PathType { Linear }

	public enum PathMode { Full3D }

	public enum AxisConstraint { None, Z }

	public enum Ease { OutBounce, InBounce }

	public delegate void TweenCallback ();

	public class Tween {
		Transform target;
		Func<Vector3> get;
		Action<Vector3> set;
		Vector3 from, to, shake;
		bool fixedStart;
		float duration, delay, time;
		Vector3? lookAt;
		TweenCallback done;

		internal Tween (Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration) {
			this.target = target;
			this.get = get;
			this.set = set;
			this.to = to;
			this.duration = duration;
			engine.tweens.Add (this);
		}

		/// <summary>
		/// Moves the tween on; false once it has ended.
		/// </summary>
		internal bool step (float deltaTime) {
			time += deltaTime;
			if (time < delay) {
				return true;
			}
			if (!fixedStart) {
				from = get ();
				fixedStart = true;
			}
			float t = Math.Min (1f, (time - delay) / duration);
			Vector3 value = from + (to - from) * t;
			if (!shake.Equals (Vector3.zero)) {
				// A shake jolts around its path, less as it ends.
				value = value + shake * (UnityEngine.Random.Range (-1f, 1f) * (1 - t));
			}
			set (value);
			if (lookAt.HasValue) {
				target.LookAt (lookAt.Value);
			}
			if (t < 1) {
				return true;
			}
			done?.Invoke ();
			return false;
		}

		internal Tween Shake (Vector3 strength) {
			shake = strength;
			return this;
		}

		public Tween SetOptions (bool closePath, AxisConstraint lockPosition, AxisConstraint lockRotation) {
			return this;
		}

		public Tween SetLookAt (Vector3 point) {
			lookAt = point;
			return this;
		}

		public Tween OnComplete (TweenCallback action) {
			done = action;
			return this;
		}

		/// <summary>
		/// The target jumps to the end value now and tweens back to where it was.
		/// </summary>
		public Tween From () {
			from = to;
			to = get ();
			fixedStart = true;
			set (from);
			return this;
		}

		public Tween SetEase (Ease ease) {
			return this;
		}

		public Tween SetDelay (float delay) {
			this.delay = delay;
			return this;
		}
	}

	public static class ShortcutExtensions {
		/// <summary>
		/// A linear path; the scripts give one waypoint, so it runs straight to the last one.
		/// </summary>
		public static Tween DOPath (this Transform t, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color gizmoColor) {
			return new Tween (t, () => t.position, v => t.position = v, path [path.Length - 1], duration);
		}

		public static Tween DOShakePosition (this Transform t, float duration, Vector3 strength, int vibrato, float randomness) {
			return new Tween (t, () => t.position, v => t.position = v, t.position, duration).Shake (strength);
		}

		public static Tween DOScale (this Transform t, Vector3 endValue, float duration) {
			return new Tween (t, () => t.localScale, v => t.localScale = v, endValue, duration);
		}

		public static Tween DOMoveX (this Transform t, float endValue, float duration) {
			return new Tween (t, () => t.position, v => t.position = new Vector3 (v.x, t.position.y, t.position.z), new Vector3 (endValue, 0, 0), duration);
		}

		public static Tween DOLocalMoveY (this Transform t, float endValue, float duration, bool snapping) {
			return new Tween (t, () => t.localPosition, v => t.localPosition = new Vector3 (t.localPosition.x, v.y, t.localPosition.z), new Vector3 (0, endValue, 0), duration);
		}
	}
}

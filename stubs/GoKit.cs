// Stand-in for GoKit (not GoKit): position and scale tweens with their ease curves, ticked each
// frame by a kept object of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoKit {
	public enum GoEaseType { Linear, CubicIn, BackOut }

	public class GoTweenConfig {
		internal Vector3 to;
		internal GoEaseType ease;
		internal Action<GoTween> done;
		public GoTweenConfig position(Vector3 to) { this.to = to; return this; }
		public GoTweenConfig setEaseType(GoEaseType ease) { this.ease = ease; return this; }
		public GoTweenConfig onComplete(Action<GoTween> done) { this.done = done; return this; }
	}

	public class GoTween {
		internal Transform target;
		internal bool scale;
		internal Vector3 from, to;
		internal float duration, time;
		internal GoEaseType ease;
		internal Action<GoTween> done;
		public GoTween setOnCompleteHandler(Action<GoTween> done) { this.done = done; return this; }

		/// Moves the tween on; true once it has reached its end.
		internal bool Tick(float delta) {
			time = Math.Min(time + delta, duration);
			float t = duration > 0 ? time / duration : 1;
			if (ease == GoEaseType.CubicIn) t = t * t * t;
			if (ease == GoEaseType.BackOut) { t -= 1; t = t * t * (2.70158f * t + 1.70158f) + 1; }
			Vector3 v = from + (to - from) * t;
			if (scale) target.localScale = v; else target.position = v;
			return time >= duration;
		}
	}

	public static class Go {
		static List<GoTween> tweens = new List<GoTween>();
		static GameObject ticker;

		public static GoTween to(Transform target, float duration, GoTweenConfig config) {
			return Add(new GoTween { target = target, from = target.position, to = config.to, duration = duration, ease = config.ease, done = config.done });
		}

		internal static GoTween Add(GoTween tween) {
			if (!ticker) {
				ticker = new GameObject("GoKit");
				ticker.AddComponent<GoTicker>();
				UnityEngine.Object.DontDestroyOnLoad(ticker);
			}
			tweens.Add(tween);
			return tween;
		}

		public static void killAllTweensWithTarget(object target) { tweens.RemoveAll(t => t.target == target); }

		/// Completion handlers run in the order the tweens were started.
		internal static void Update(float delta) {
			foreach (GoTween tween in tweens.ToArray()) {
				if (!tweens.Contains(tween)) continue;
				if (!tween.target) { tweens.Remove(tween); continue; }
				if (!tween.Tick(delta)) continue;
				tweens.Remove(tween);
				if (tween.done != null) tween.done(tween);
			}
		}
	}

	public static class GoKitExtensions {
		public static GoTween scaleTo(this Transform target, float duration, Vector3 to) {
			return Go.Add(new GoTween { target = target, scale = true, from = target.localScale, to = to, duration = duration });
		}
	}

	class GoTicker : MonoBehaviour {
		void Update() { Go.Update(Time.deltaTime); }
	}
}

// A small working replacement of the DOTween tweening library (namespace DG.Tweening): the
// Transform shortcuts and tween settings that src/ calls. A tween waits out its delay, takes its
// start value then, and reaches its end value when its duration is over; every ease moves
// linearly. Engine.Frame steps the tweens once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, OutBounce, OutBack, InOutBounce, InBounce }
	public enum LoopType { Restart, Yoyo }
	public enum RotateMode { Fast, FastBeyond360 }

	public delegate void TweenCallback();

	public class Tweener
	{
		internal static readonly List<Tweener> all = new List<Tweener>();

		internal readonly Transform target;
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		/// <summary>The value at progress 0..1 from the start value.</summary>
		readonly Func<Vector3, float, Vector3> at;
		readonly float born, duration;
		float delay;
		int loops = 1;
		LoopType loopType;
		TweenCallback onComplete;
		bool begun;
		internal bool paused;
		Vector3 start;

		internal Tweener(Transform target, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, float, Vector3> at)
		{
			this.target = target;
			this.duration = duration;
			this.get = get;
			this.set = set;
			this.at = at;
			born = Time.time;
			all.Add(this);
		}

		public Tweener SetDelay(float delay) { this.delay = delay; return this; }
		public Tweener SetEase(Ease ease) { return this; }
		/// <summary>-1 loops for ever.</summary>
		public Tweener SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
		public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

		/// <summary>Drops the tweens whose object is gone and steps the others.</summary>
		internal static void StepAll()
		{
			foreach (Tweener t in all.ToArray())
			{
				if (!t.target.gameObject) all.Remove(t);
				else if (!t.paused) t.Step();
			}
		}

		void Step()
		{
			float elapsed = Time.time - born - delay;
			if (elapsed < -1e-4f) return;
			if (!begun) { begun = true; start = get(); }
			float p = duration > 0 ? Math.Max(elapsed, 0) / duration : loops;
			if (loops >= 0 && p >= loops - 1e-4f)
			{
				set(at(start, loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1));
				all.Remove(this);
				if (onComplete != null) onComplete();
				return;
			}
			int cycle = (int)p;
			float f = p - cycle;
			set(at(start, loopType == LoopType.Yoyo && cycle % 2 == 1 ? 1 - f : f));
		}

		internal static Vector3 Lerp(Vector3 a, Vector3 b, float f) { return a + (b - a) * f; }
	}

	/// <summary>The Transform shortcuts.</summary>
	public static class TransformTweens
	{
		public static Tweener DOMove(this Transform t, Vector3 end, float duration)
		{
			return new Tweener(t, duration, () => t.position, v => t.position = v, (s, f) => Tweener.Lerp(s, end, f));
		}

		public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration)
		{
			return new Tweener(t, duration, () => t.localPosition, v => t.localPosition = v, (s, f) => Tweener.Lerp(s, end, f));
		}

		public static Tweener DOScale(this Transform t, Vector3 end, float duration)
		{
			return new Tweener(t, duration, () => t.localScale, v => t.localScale = v, (s, f) => Tweener.Lerp(s, end, f));
		}

		public static Tweener DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
		{
			return new Tweener(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, (s, f) => Tweener.Lerp(s, end, f));
		}

		/// <summary>Arcs up by power, jumps times, and lands on end.</summary>
		public static Tweener DOJump(this Transform t, Vector3 end, float power, int jumps, float duration, bool snapping = false)
		{
			return new Tweener(t, duration, () => t.position, v => t.position = v, (s, f) => Jump(s, end, power, jumps, f));
		}

		public static Tweener DOLocalJump(this Transform t, Vector3 end, float power, int jumps, float duration, bool snapping = false)
		{
			return new Tweener(t, duration, () => t.localPosition, v => t.localPosition = v, (s, f) => Jump(s, end, power, jumps, f));
		}

		static Vector3 Jump(Vector3 start, Vector3 end, float power, int jumps, float f)
		{
			float arc = f * jumps - (float)Math.Floor(f * jumps);
			return Tweener.Lerp(start, end, f) + new Vector3(0, power * 4 * arc * (1 - arc), 0);
		}

		/// <summary>Swings the scale by up to strength, dying out, and comes back to where it began.</summary>
		public static Tweener DOShakeScale(this Transform t, float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut = true)
		{
			return new Tweener(t, duration, () => t.localScale, v => t.localScale = v,
				(s, f) => s + strength * ((float)Math.Sin(f * vibrato * 2 * Math.PI) * (1 - f)));
		}

		/// <summary>Pauses this transform's tweens; returns how many.</summary>
		public static int DOPause(this Transform t)
		{
			List<Tweener> mine = Tweener.all.FindAll(w => w.target == t && !w.paused);
			mine.ForEach(w => w.paused = true);
			return mine.Count;
		}
	}
}

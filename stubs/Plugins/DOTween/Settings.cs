// Stand-in for the DOTween tweening plug-in (DG.Tweening), written from the game's calls only:
// the DOTween entry points and the setting and control extensions of tweens and sequences.
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		/// <summary>Tweens a float reached through a getter and a setter (no target).</summary>
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new ValueTween<float>(null, () => getter(), v => setter(v), endValue, duration, Values.Lerp, Values.Add);
		}

		/// <summary>Tweens an int, rounded at each step.</summary>
		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return new ValueTween<int>(null, () => getter(), v => setter(v), endValue, duration, Values.Lerp, Values.Add);
		}

		/// <summary>A new empty sequence, playing.</summary>
		public static Sequence Sequence() { return new Sequence(); }

		/// <summary>Completes every tween that has an end; withCallbacks false passes over the callbacks inside sequences.</summary>
		public static int CompleteAll(bool withCallbacks = false)
		{
			int n = 0;
			foreach (var t in TweenManager.All())
			{
				if (!t.isActive || t.Infinite) continue;
				t.Complete(withCallbacks);
				n++;
			}
			return n;
		}

		public static int KillAll(bool complete = false)
		{
			int n = 0;
			foreach (var t in TweenManager.All()) if (t.isActive) { TweenExtensions.Kill(t, complete); n++; }
			return n;
		}

		/// <summary>Whether a playing tween has this target.</summary>
		public static bool IsTweening(object target)
		{
			return TweenManager.All().Any(t => t.isActive && t.isPlaying && ReferenceEquals(t.target, target));
		}

		/// <summary>Kills or completes the running tweens of a target; for DOKill/DOComplete.</summary>
		internal static int ForTarget(object target, System.Action<Tween> action)
		{
			int n = 0;
			foreach (var t in TweenManager.All())
			{
				if (!t.isActive || !ReferenceEquals(t.target, target)) continue;
				action(t);
				n++;
			}
			return n;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

		/// <summary>Waits before starting; inside a sequence it moves the tween's start.</summary>
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }

		/// <summary>-1 loops for ever.</summary>
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops;
			t.loopType = loopType;
			return t;
		}

		/// <summary>The end value becomes start + value.</summary>
		public static T SetRelative<T>(this T t) where T : Tween
		{
			t.isRelative = true;
			t.OnSetRelative();
			return t;
		}

		/// <summary>Tweens from the given value to the current one, jumping to the given value at once.</summary>
		public static T From<T>(this T t) where T : Tweener { t.MakeFrom(); return t; }

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

		/// <summary>Adds the tween after the sequence's end.</summary>
		public static Sequence Append(this Sequence s, Tween t) { s.Add(t, s.duration); return s; }

		/// <summary>Adds the tween at the time of the last tween, callback or interval added.</summary>
		public static Sequence Join(this Sequence s, Tween t) { s.Add(t, s.LastInsert); return s; }

		public static Sequence AppendInterval(this Sequence s, float interval) { s.AddInterval(interval); return s; }

		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.AddCallback(callback, s.duration); return s; }

		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { s.AddCallback(callback, atPosition); return s; }
	}

	public static class TweenExtensions
	{
		/// <summary>Stops the tween (OnKill is called); with complete, it first jumps to its end and calls OnComplete.</summary>
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || !t.isActive) return;
			if (complete && t.sequence == null && !t.Infinite) t.Complete(true);
			else t.Stop(true);
		}

		/// <summary>Tweens play from their creation; this resumes one that was stopped.</summary>
		public static T Play<T>(this T t) where T : Tween
		{
			if (t != null && t.isActive) t.isPlaying = true;
			return t;
		}

		public static bool IsPlaying(this Tween t) { return t.isActive && t.isPlaying && !t.isComplete; }

		/// <summary>For a coroutine: waits until the tween completes or is killed.</summary>
		public static CustomYieldInstruction WaitForCompletion(this Tween t) { return new TweenWait(t); }
	}
}

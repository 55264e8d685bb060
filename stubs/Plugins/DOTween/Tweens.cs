// Stand-in for the DOTween tweening plug-in (DG.Tweening), written from the game's calls only:
// the tween types, their timeline (delay, loops, ease) and the per-frame driver.
// Every tween starts playing when made and is moved once a frame, on UnityEngine.Engine.FrameTick,
// by Time.deltaTime. A tween put in a Sequence is moved by that sequence instead.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<T>();
	public delegate void DOSetter<T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		InSine, OutSine, InOutSine,
		InQuad, OutQuad, InOutQuad,
		InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart, InOutQuart,
		InQuint, OutQuint, InOutQuint,
		InExpo, OutExpo, InOutExpo,
		InCirc, OutCirc, InOutCirc,
		InElastic, OutElastic, InOutElastic,
		InBack, OutBack, InOutBack,
		InBounce, OutBounce, InOutBounce,
	}

	public enum LoopType { Restart, Yoyo }

	/// <summary>Fast: each axis turns the short way (at most 180 degrees) to the end angle; FastBeyond360: the whole way, past 360.</summary>
	public enum RotateMode { Fast, FastBeyond360 }

	public enum PathType { Linear, CatmullRom }

	public enum PathMode { Full3D }

	/// <summary>
	/// A tween or a sequence: a timeline of delay + duration x loops. Loops of -1 run for ever
	/// (inside a sequence they count as one loop).
	/// </summary>
	public abstract class Tween
	{
		const float Epsilon = 1e-4f;

		internal object target;
		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Ease ease;
		internal bool isRelative;
		internal TweenCallback onComplete, onKill;
		internal Sequence sequence;
		internal bool isActive = true, isPlaying = true, isComplete, startedUp;
		float m_elapsed;
		int m_loop;

		internal Tween() { TweenManager.Add(this); }

		internal bool Infinite { get { return loops < 0 && sequence == null && duration > 0; } }
		internal int LoopCount { get { return Infinite ? -1 : Math.Max(1, loops); } }
		internal float Length { get { return Infinite ? float.PositiveInfinity : duration * LoopCount; } }
		internal bool TargetGone { get { return target is UnityEngine.Object o && o == null; } }

		/// <summary>Takes the start values, the first time the tween is rendered.</summary>
		internal abstract void Startup();

		/// <summary>Shows the tween at a time within one loop, in [0, duration].</summary>
		internal abstract void RenderLocal(float local);

		/// <summary>Goes back to the loop's beginning, for a Restart loop.</summary>
		internal virtual void Rewind() { RenderLocal(0f); }

		internal virtual void OnSetRelative() { }
		internal virtual void OnKilled() { }

		/// <summary>Shows the tween at time t of its timeline (delay left out, loops in); fires no callback.</summary>
		internal void Goto(float t)
		{
			if (!startedUp) { startedUp = true; Startup(); }
			t = Math.Max(0f, Math.Min(t, Length));
			int index;
			float p;
			if (duration <= 0f) { index = LoopCount - 1; p = 0f; }
			else
			{
				index = (int)(t / duration);
				p = t - index * duration;
				if (!Infinite && index >= LoopCount) { index = LoopCount - 1; p = duration; }
			}
			for (; m_loop < index; m_loop++)
			{
				Render(m_loop, duration);
				if (loopType == LoopType.Restart) Rewind();
			}
			m_loop = index;
			Render(index, p);
		}

		void Render(int loop, float p)
		{
			bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
			RenderLocal(backwards ? duration - p : p);
		}

		/// <summary>One frame of a tween that is not in a sequence.</summary>
		internal void Tick(float dt)
		{
			if (!isPlaying) return;
			if (TargetGone) { Stop(false); return; }
			m_elapsed += dt;
			float t = m_elapsed - delay;
			if (t < 0f) return;
			if (!Infinite && t >= Length - Epsilon) Finish();
			else Goto(t);
		}

		/// <summary>Jumps to the end, calls OnComplete and kills; an endless tween has no end and is left running.</summary>
		internal void Complete(bool withCallbacks)
		{
			if (!isActive || Infinite) return;
			if (sequence != null) return;
			bool skip = Sequence.SkipCallbacks;
			Sequence.SkipCallbacks = !withCallbacks;
			try { Finish(); }
			finally { Sequence.SkipCallbacks = skip; }
		}

		void Finish()
		{
			Goto(Length);
			isComplete = true;
			onComplete?.Invoke();
			Stop(true);
		}

		/// <summary>Stops the tween for good; with callbacks, OnKill is called.</summary>
		internal void Stop(bool callbacks)
		{
			if (!isActive) return;
			isActive = false;
			isPlaying = false;
			TweenManager.Remove(this);
			OnKilled();
			if (callbacks) onKill?.Invoke();
		}
	}

	/// <summary>A tween of one value from a start to an end; its ease starts as OutQuad.</summary>
	public abstract class Tweener : Tween
	{
		internal Tweener() { ease = Ease.OutQuad; }

		/// <summary>Swaps start and end and shows the start at once.</summary>
		internal virtual void MakeFrom() { }
	}

	/// <summary>
	/// The tweener behind every shortcut: reads the value with a getter at its start, computes the
	/// value for the eased time with an evaluator, writes it with a setter.
	/// </summary>
	internal sealed class ValueTween<T> : Tweener
	{
		readonly Func<T> m_get;
		readonly Action<T> m_set;
		readonly T m_value;
		readonly Func<T, T, float, T> m_eval;
		readonly Func<T, T, T> m_add;
		readonly Func<T, T, T> m_resolve;
		T m_start, m_end, m_fromBase;
		bool m_from;

		/// <param name="add">start + value, for SetRelative and From; null where they mean nothing (shakes, paths, text).</param>
		/// <param name="resolve">the absolute end from the start and the value (the short way round for rotations); null: the value.</param>
		internal ValueTween(object target, Func<T> get, Action<T> set, T value, float duration,
			Func<T, T, float, T> eval, Func<T, T, T> add, Func<T, T, T> resolve = null)
		{
			this.target = target;
			this.duration = duration;
			m_get = get;
			m_set = set;
			m_value = value;
			m_eval = eval;
			m_add = add;
			m_resolve = resolve;
		}

		T EndFrom(T start)
		{
			if (isRelative && m_add != null) return m_add(start, m_value);
			return m_resolve != null ? m_resolve(start, m_value) : m_value;
		}

		internal override void Startup()
		{
			if (m_from || TargetGone) return;
			m_start = m_get();
			m_end = EndFrom(m_start);
		}

		internal override void MakeFrom()
		{
			if (m_add == null || TargetGone) return;
			m_from = true;
			startedUp = true;
			m_fromBase = m_get();
			m_end = m_fromBase;
			m_start = EndFrom(m_fromBase);
			m_set(m_start);
		}

		internal override void OnSetRelative()
		{
			if (!m_from || TargetGone) return;
			m_start = EndFrom(m_fromBase);
			m_set(m_start);
		}

		internal override void RenderLocal(float local)
		{
			if (TargetGone) return;
			float t = duration > 0f ? local / duration : 1f;
			m_set(m_eval(m_start, m_end, Easing.Evaluate(ease, t)));
		}
	}

	/// <summary>
	/// Tweens and callbacks on one timeline: Append after the end, Join with the last one added,
	/// InsertCallback at a time. A nested tween's delay moves its start. Its ease starts as Linear.
	/// </summary>
	public sealed class Sequence : Tween
	{
		const float Epsilon = 1e-5f;

		/// <summary>While set (CompleteAll(false)), the callbacks inside sequences are passed over.</summary>
		internal static bool SkipCallbacks;

		sealed class Item
		{
			internal Tween Tween;
			internal TweenCallback Callback;
			internal float Start, End;
			internal bool Started, Done;
		}

		readonly List<Item> m_items = new List<Item>();
		float m_lastInsert;
		float m_time;

		internal Sequence() { ease = Ease.Linear; }

		internal void Add(Tween t, float at)
		{
			if (t == null || !t.isActive || t.sequence != null || t == this) return;
			TweenManager.Remove(t);
			t.sequence = this;
			float start = at + t.delay;
			m_items.Add(new Item { Tween = t, Start = start, End = start + t.Length });
			m_lastInsert = at;
			duration = Math.Max(duration, start + t.Length);
		}

		internal void AddCallback(TweenCallback callback, float at)
		{
			m_items.Add(new Item { Callback = callback, Start = at, End = at });
			m_lastInsert = at;
			duration = Math.Max(duration, at);
		}

		internal void AddInterval(float interval)
		{
			m_lastInsert = duration;
			duration += interval;
		}

		internal float LastInsert { get { return m_lastInsert; } }

		internal override void Startup() { }

		internal override void RenderLocal(float local)
		{
			float s = duration > 0f ? duration * Easing.Evaluate(ease, local / duration) : 0f;
			if (s >= m_time) Forward(s);
			else Backward(s);
			m_time = s;
		}

		internal override void Rewind()
		{
			Backward(-1f);
			m_time = 0f;
		}

		void Forward(float s)
		{
			foreach (var it in m_items.ToArray())
			{
				if (!isActive) return;
				if (it.Done || s < it.Start - Epsilon) continue;
				if (it.Tween == null)
				{
					it.Done = true;
					if (!SkipCallbacks) it.Callback?.Invoke();
					continue;
				}
				if (!it.Tween.isActive) continue;
				it.Started = true;
				bool end = s >= it.End - Epsilon;
				it.Tween.Goto(end ? it.Tween.Length : s - it.Start);
				if (!end) continue;
				it.Done = true;
				it.Tween.isComplete = true;
				if (!SkipCallbacks) it.Tween.onComplete?.Invoke();
			}
		}

		void Backward(float s)
		{
			for (int i = m_items.Count - 1; i >= 0; i--)
			{
				var it = m_items[i];
				if (it.Tween == null)
				{
					if (s < it.Start - Epsilon) it.Done = false;
					continue;
				}
				if (!it.Started || !it.Tween.isActive || s >= it.End - Epsilon) continue;
				it.Done = false;
				it.Tween.isComplete = false;
				it.Tween.Goto(Math.Max(0f, s - it.Start));
				if (s < it.Start) it.Started = false;
			}
		}

		internal override void OnKilled()
		{
			foreach (var it in m_items) if (it.Tween != null) it.Tween.Stop(false);
		}
	}

	/// <summary>The yield instruction of WaitForCompletion: waits while the tween is alive and not complete.</summary>
	internal sealed class TweenWait : CustomYieldInstruction
	{
		readonly Tween m_tween;
		internal TweenWait(Tween tween) { m_tween = tween; }
		public override bool keepWaiting { get { return m_tween.isActive && !m_tween.isComplete; } }
	}

	/// <summary>Holds the tweens that run on their own and moves them once a frame.</summary>
	internal static class TweenManager
	{
		static readonly List<Tween> s_tweens = new List<Tween>();

		static TweenManager() { Engine.FrameTick += Update; }

		internal static void Add(Tween t) { s_tweens.Add(t); }
		internal static void Remove(Tween t) { s_tweens.Remove(t); }
		internal static Tween[] All() { return s_tweens.ToArray(); }

		static void Update()
		{
			foreach (var t in s_tweens.ToArray())
			{
				if (!t.isActive || t.sequence != null) continue;
				try
				{
					t.Tick(Time.deltaTime);
				}
				catch (Exception e)
				{
					UnityEngine.Debug.LogException(e);
					t.Stop(false);
				}
			}
		}
	}

	/// <summary>The easing curves: progress t in [0, 1] to eased progress (Back and Elastic overshoot).</summary>
	internal static class Easing
	{
		const float Pi = (float)Math.PI;

		static float Pow(float x, float p) { return (float)Math.Pow(x, p); }
		static float Sqrt(float x) { return (float)Math.Sqrt(Math.Max(0f, x)); }
		static float Sin(float x) { return (float)Math.Sin(x); }
		static float Cos(float x) { return (float)Math.Cos(x); }

		static float OutBounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1f / d) return n * t * t;
			if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
			t -= 2.625f / d;
			return n * t * t + 0.984375f;
		}

		static float In(float t, int p) { return Pow(t, p); }
		static float Out(float t, int p) { return 1f - Pow(1f - t, p); }
		static float InOut(float t, int p) { return t < 0.5f ? Pow(2f, p - 1) * Pow(t, p) : 1f - Pow(-2f * t + 2f, p) / 2f; }

		internal static float Evaluate(Ease ease, float t)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			const float back = 1.70158f, back2 = back * 1.525f;
			const float elastic = 2f * Pi / 3f, elastic2 = 2f * Pi / 4.5f;
			switch (ease)
			{
				case Ease.InSine: return 1f - Cos(t * Pi / 2f);
				case Ease.OutSine: return Sin(t * Pi / 2f);
				case Ease.InOutSine: return -(Cos(Pi * t) - 1f) / 2f;
				case Ease.InQuad: return In(t, 2);
				case Ease.OutQuad: return Out(t, 2);
				case Ease.InOutQuad: return InOut(t, 2);
				case Ease.InCubic: return In(t, 3);
				case Ease.OutCubic: return Out(t, 3);
				case Ease.InOutCubic: return InOut(t, 3);
				case Ease.InQuart: return In(t, 4);
				case Ease.OutQuart: return Out(t, 4);
				case Ease.InOutQuart: return InOut(t, 4);
				case Ease.InQuint: return In(t, 5);
				case Ease.OutQuint: return Out(t, 5);
				case Ease.InOutQuint: return InOut(t, 5);
				case Ease.InExpo: return Pow(2f, 10f * t - 10f);
				case Ease.OutExpo: return 1f - Pow(2f, -10f * t);
				case Ease.InOutExpo: return t < 0.5f ? Pow(2f, 20f * t - 10f) / 2f : (2f - Pow(2f, -20f * t + 10f)) / 2f;
				case Ease.InCirc: return 1f - Sqrt(1f - t * t);
				case Ease.OutCirc: return Sqrt(1f - (t - 1f) * (t - 1f));
				case Ease.InOutCirc:
					return t < 0.5f ? (1f - Sqrt(1f - 4f * t * t)) / 2f : (Sqrt(1f - (-2f * t + 2f) * (-2f * t + 2f)) + 1f) / 2f;
				case Ease.InElastic: return -Pow(2f, 10f * t - 10f) * Sin((10f * t - 10.75f) * elastic);
				case Ease.OutElastic: return Pow(2f, -10f * t) * Sin((10f * t - 0.75f) * elastic) + 1f;
				case Ease.InOutElastic:
					return t < 0.5f
						? -(Pow(2f, 20f * t - 10f) * Sin((20f * t - 11.125f) * elastic2)) / 2f
						: Pow(2f, -20f * t + 10f) * Sin((20f * t - 11.125f) * elastic2) / 2f + 1f;
				case Ease.InBack: return (back + 1f) * t * t * t - back * t * t;
				case Ease.OutBack: { float u = t - 1f; return 1f + (back + 1f) * u * u * u + back * u * u; }
				case Ease.InOutBack:
					return t < 0.5f
						? 4f * t * t * ((back2 + 1f) * 2f * t - back2) / 2f
						: ((2f * t - 2f) * (2f * t - 2f) * ((back2 + 1f) * (2f * t - 2f) + back2) + 2f) / 2f;
				case Ease.InBounce: return 1f - OutBounce(1f - t);
				case Ease.OutBounce: return OutBounce(t);
				case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
				default: return t;
			}
		}
	}
}

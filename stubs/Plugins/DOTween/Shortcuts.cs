// Stand-in for the DOTween tweening plug-in (DG.Tweening), written from the game's calls only:
// the shortcut extensions (DOMove, DOFade, DOAnchorPos...) that tween the stand-in engine's properties.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	/// <summary>Shortcuts on Transform, Camera, AudioSource and any component (DOKill, DOComplete).</summary>
	public static class ShortcutExtensions
	{
		// ---- position ----

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Values.Vector3Tween(target, () => target.position, v => target.position = v, endValue, duration, snapping);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Values.FloatTween(target, () => target.position.x, v => { var p = target.position; p.x = v; target.position = p; }, endValue, duration, snapping);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Values.FloatTween(target, () => target.position.y, v => { var p = target.position; p.y = v; target.position = p; }, endValue, duration, snapping);
		}

		public static Tweener DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Values.FloatTween(target, () => target.position.z, v => { var p = target.position; p.z = v; target.position = p; }, endValue, duration, snapping);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return Values.Vector3Tween(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Values.FloatTween(target, () => target.localPosition.y, v => { var p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration, snapping);
		}

		/// <summary>Moves through the points, from the current position, at an even speed (straight lines between them).</summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
			PathMode pathMode = PathMode.Full3D, int resolution = 10)
		{
			// pathType, pathMode and resolution are ignored in this stub, so the tween always runs
			// in straight lines between the points. In DOTween, PathType.CatmullRom curves through
			// them instead.
			var points = (Vector3[])path.Clone();
			var end = points.Length > 0 ? points[points.Length - 1] : Vector3.zero;
			return new ValueTween<Vector3>(target, () => target.position, v => target.position = v, end, duration,
				(start, _, t) => Values.PathPoint(start, points, t), null);
		}

		/// <summary>Moves to the end in numJumps arcs of height jumpPower.</summary>
		public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			// This stub returns a single Tweener of the position, while DOTween's DOJump returns a
			// Sequence.
			int jumps = Math.Max(1, numJumps);
			return new ValueTween<Vector3>(target, () => target.position, Values.Snap((Vector3 v) => target.position = v, snapping), endValue, duration,
				(a, b, t) =>
				{
					float f = t * jumps - (float)Math.Floor(t * jumps);
					if (t >= 1f) f = 0f;
					return Values.Lerp(a, b, t) + Vector3.up * (jumpPower * 4f * f * (1f - f));
				}, Values.Add);
		}

		// ---- scale ----

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return Values.Vector3Tween(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			return Values.FloatTween(target, () => target.localScale.x, v => { var s = target.localScale; s.x = v; target.localScale = s; }, endValue, duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return Values.FloatTween(target, () => target.localScale.y, v => { var s = target.localScale; s.y = v; target.localScale = s; }, endValue, duration);
		}

		// ---- rotation (Euler angles) ----

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return new ValueTween<Vector3>(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration,
				Values.Lerp, Values.Add, mode == RotateMode.FastBeyond360 ? null : Values.ShortWay);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			// mode is ignored here, so the turn always goes the short way on each axis.
			// FastBeyond360 therefore does not spin past 360 degrees, as it does in DOTween and in
			// DORotate above.
			return new ValueTween<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration,
				Values.Lerp, Values.Add, Values.ShortWay);
		}

		// ---- shakes and punches: they end where they started ----

		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10,
			float randomness = 90, bool snapping = false, bool fadeOut = true)
		{
			// randomness is not used by this stub: each shake point gets an independent random
			// offset on every axis, up to strength. In DOTween, randomness limits how far each new
			// shake direction may turn from the last one.
			var offsets = Values.ShakeOffsets(strength, vibrato, duration, fadeOut);
			return Values.OffsetTween(target, () => target.localPosition, Values.Snap((Vector3 v) => target.localPosition = v, snapping), duration, t => Values.Through(offsets, t));
		}

		public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10,
			float randomness = 90, bool fadeOut = true)
		{
			// As in DOShakePosition, randomness is ignored here, unlike in DOTween.
			var offsets = Values.ShakeOffsets(strength, vibrato, duration, fadeOut);
			return Values.OffsetTween(target, () => target.localEulerAngles, v => target.localEulerAngles = v, duration, t => Values.Through(offsets, t));
		}

		public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10,
			float randomness = 90, bool fadeOut = true)
		{
			// As in DOShakePosition, randomness is ignored here, unlike in DOTween.
			var offsets = Values.ShakeOffsets(strength, vibrato, duration, fadeOut);
			return Values.OffsetTween(target, () => target.localScale, v => target.localScale = v, duration, t => Values.Through(offsets, t));
		}

		public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10,
			float elasticity = 1f, bool snapping = false)
		{
			return Values.OffsetTween(target, () => target.localPosition, Values.Snap((Vector3 v) => target.localPosition = v, snapping), duration, t => punch * Values.Punch(t, vibrato, elasticity));
		}

		public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			return Values.OffsetTween(target, () => target.localEulerAngles, v => target.localEulerAngles = v, duration, t => punch * Values.Punch(t, vibrato, elasticity));
		}

		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			return Values.OffsetTween(target, () => target.localScale, v => target.localScale = v, duration, t => punch * Values.Punch(t, vibrato, elasticity));
		}

		// ---- other components ----

		public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
		{
			return Values.FloatTween(target, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration);
		}

		public static Tweener DOFade(this AudioSource target, float endValue, float duration)
		{
			return Values.FloatTween(target, () => target.volume, v => target.volume = v, Mathf.Clamp01(endValue), duration);
		}

		/// <summary>Kills the running tweens whose target is this component; returns how many.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			return DOTween.ForTarget(target, t => t.Kill(complete));
		}

		/// <summary>Completes the running tweens whose target is this component; returns how many.</summary>
		public static int DOComplete(this Component target, bool withCallbacks = false)
		{
			return DOTween.ForTarget(target, t => t.Complete(withCallbacks));
		}
	}

	/// <summary>Shortcuts on SpriteRenderer.</summary>
	public static class ShortcutExtensions43
	{
		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			return Values.ColorTween(target, () => target.color, v => target.color = v, endValue, duration);
		}
	}

	/// <summary>Shortcuts on the UI: graphics (Image, RawImage, Text), CanvasGroup, RectTransform.</summary>
	public static class ShortcutExtensions46
	{
		/// <summary>Tweens the colour's alpha only.</summary>
		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return Values.FloatTween(target, () => target.color.a, v => { var c = target.color; c.a = v; target.color = c; }, endValue, duration);
		}

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
		{
			return Values.ColorTween(target, () => target.color, v => target.color = v, endValue, duration);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return Values.FloatTween(target, () => target.alpha, v => target.alpha = v, endValue, duration);
		}

		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
		{
			return Values.FloatTween(target, () => target.fillAmount, v => target.fillAmount = Mathf.Clamp01(v), Mathf.Clamp01(endValue), duration);
		}

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return Values.Vector2Tween(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, snapping);
		}

		public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return Values.FloatTween(target, () => target.anchoredPosition.x, v => { var p = target.anchoredPosition; p.x = v; target.anchoredPosition = p; }, endValue, duration, snapping);
		}

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
		{
			return Values.FloatTween(target, () => target.anchoredPosition.y, v => { var p = target.anchoredPosition; p.y = v; target.anchoredPosition = p; }, endValue, duration, snapping);
		}

		public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return Values.Vector2Tween(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, snapping);
		}

		public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength = 100f, int vibrato = 10,
			float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			// randomness is ignored here, unlike in DOTween; x and y each take an independent
			// random offset up to strength.
			var offsets = Values.ShakeOffsets(new Vector3(strength, strength, 0f), vibrato, duration, fadeOut);
			return Values.AnchorOffsetTween(target, () => target.anchoredPosition, Values.Snap((Vector2 v) => target.anchoredPosition = v, snapping), duration,
				t => Values.Through(offsets, t));
		}

		/// <summary>Writes the string in, character by character.</summary>
		public static Tweener DOText(this Text target, string endValue, float duration)
		{
			var end = endValue ?? "";
			return new ValueTween<string>(target, () => target.text, v => target.text = v, end, duration,
				(a, b, t) => b.Substring(0, Math.Max(0, Math.Min(b.Length, (int)Math.Round(b.Length * t)))), null);
		}
	}

	/// <summary>The value arithmetic behind the shortcuts.</summary>
	internal static class Values
	{
		internal static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
		internal static int Lerp(int a, int b, float t) { return (int)Math.Round(a + (double)(b - a) * t); }
		internal static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t); }
		internal static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return Vector3.LerpUnclamped(a, b, t); }
		internal static Color Lerp(Color a, Color b, float t) { return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t); }

		internal static float Add(float a, float b) { return a + b; }
		internal static int Add(int a, int b) { return a + b; }
		internal static Vector2 Add(Vector2 a, Vector2 b) { return a + b; }
		internal static Vector3 Add(Vector3 a, Vector3 b) { return a + b; }
		internal static Color Add(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }

		static float Round(float v) { return (float)Math.Round(v); }

		internal static Action<float> Snap(Action<float> set, bool snapping) { return snapping ? v => set(Round(v)) : set; }
		internal static Action<Vector2> Snap(Action<Vector2> set, bool snapping) { return snapping ? v => set(new Vector2(Round(v.x), Round(v.y))) : set; }
		internal static Action<Vector3> Snap(Action<Vector3> set, bool snapping) { return snapping ? v => set(new Vector3(Round(v.x), Round(v.y), Round(v.z))) : set; }

		internal static Tweener FloatTween(object target, Func<float> get, Action<float> set, float end, float duration, bool snapping = false)
		{
			return new ValueTween<float>(target, get, Snap(set, snapping), end, duration, Lerp, Add);
		}

		internal static Tweener Vector2Tween(object target, Func<Vector2> get, Action<Vector2> set, Vector2 end, float duration, bool snapping = false)
		{
			return new ValueTween<Vector2>(target, get, Snap(set, snapping), end, duration, Lerp, Add);
		}

		internal static Tweener Vector3Tween(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool snapping = false)
		{
			return new ValueTween<Vector3>(target, get, Snap(set, snapping), end, duration, Lerp, Add);
		}

		internal static Tweener ColorTween(object target, Func<Color> get, Action<Color> set, Color end, float duration)
		{
			return new ValueTween<Color>(target, get, set, end, duration, Lerp, Add);
		}

		/// <summary>A tween of start + offset(t), for shakes and punches (the offset is zero at both ends).</summary>
		internal static Tweener OffsetTween(object target, Func<Vector3> get, Action<Vector3> set, float duration, Func<float, Vector3> offset)
		{
			return new ValueTween<Vector3>(target, get, set, Vector3.zero, duration, (s, e, t) => s + offset(t), null);
		}

		internal static Tweener AnchorOffsetTween(object target, Func<Vector2> get, Action<Vector2> set, float duration, Func<float, Vector3> offset)
		{
			return new ValueTween<Vector2>(target, get, set, Vector2.zero, duration, (s, e, t) => s + (Vector2)offset(t), null);
		}

		/// <summary>The value at t in [0, 1] of points met at even times, after a start at zero.</summary>
		internal static Vector3 Through(Vector3[] points, float t)
		{
			if (points.Length == 0 || t <= 0f) return Vector3.zero;
			if (t >= 1f) return points[points.Length - 1];
			float f = t * points.Length;
			int i = (int)f;
			var a = i == 0 ? Vector3.zero : points[i - 1];
			return Vector3.LerpUnclamped(a, points[i], f - i);
		}

		/// <summary>The angles that reach the end the short way: each axis turns at most 180 degrees.</summary>
		internal static Vector3 ShortWay(Vector3 start, Vector3 end)
		{
			return new Vector3(start.x + Wrap(end.x - start.x), start.y + Wrap(end.y - start.y), start.z + Wrap(end.z - start.z));
		}

		static float Wrap(float degrees)
		{
			degrees %= 360f;
			if (degrees > 180f) degrees -= 360f;
			if (degrees < -180f) degrees += 360f;
			return degrees;
		}

		/// <summary>The point at t in [0, 1] of the way along start, then the points, at an even speed.</summary>
		internal static Vector3 PathPoint(Vector3 start, Vector3[] points, float t)
		{
			if (points.Length == 0) return start;
			float total = 0f;
			var prev = start;
			foreach (var p in points) { total += (p - prev).magnitude; prev = p; }
			if (total <= 0f) return t >= 1f ? points[points.Length - 1] : start;
			float along = Mathf.Clamp01(t) * total;
			prev = start;
			foreach (var p in points)
			{
				float len = (p - prev).magnitude;
				if (along <= len && len > 0f) return Vector3.LerpUnclamped(prev, p, along / len);
				along -= len;
				prev = p;
			}
			return points[points.Length - 1];
		}

		/// <summary>The random points a shake goes through (about vibrato a second), ending at zero; fading if asked.</summary>
		internal static Vector3[] ShakeOffsets(Vector3 strength, int vibrato, float duration, bool fadeOut)
		{
			int n = Math.Max(1, (int)Math.Round(Math.Max(1, vibrato) * duration));
			var points = new Vector3[n + 1];
			for (int i = 0; i < n; i++)
			{
				float fade = fadeOut ? 1f - (float)i / n : 1f;
				var r = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
				points[i] = Vector3.Scale(strength, r) * fade;
			}
			points[n] = Vector3.zero;
			return points;
		}

		/// <summary>A punch's factor at t: vibrato half-swings that die out; the swings away from the punch are scaled by elasticity.</summary>
		internal static float Punch(float t, int vibrato, float elasticity)
		{
			if (t <= 0f || t >= 1f) return 0f;
			float s = (float)Math.Sin(t * Math.PI * Math.Max(1, vibrato));
			if (s < 0f) s *= Mathf.Clamp01(elasticity);
			return s * (1f - t);
		}
	}
}

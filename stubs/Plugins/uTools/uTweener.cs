// Stand-in for the uTools tween plug-in (uTools.uTweener): the base of the tween components. While
// enabled, after delay seconds, it samples its factor from 0 to 1 over duration seconds on the
// object's Update frames, then disables itself.
using UnityEngine;

namespace uTools
{
	public abstract class uTweener : MonoBehaviour
	{
		/// <summary>Seconds before the tween starts.</summary>
		public float delay;

		/// <summary>Seconds the tween takes.</summary>
		public float duration = 1f;

		float m_elapsed;

		/// <summary>Puts the tween (added to the object if it lacks one) at its start, for duration seconds, and enables it.</summary>
		public static T Begin<T>(GameObject go, float duration) where T : uTweener
		{
			var comp = go.GetComponent<T>();
			if (comp == null) comp = go.AddComponent<T>();
			comp.duration = duration;
			comp.m_elapsed = 0f;
			comp.enabled = true;
			return comp;
		}

		void Update()
		{
			m_elapsed += Time.deltaTime;
			if (m_elapsed < delay - 1e-5f) return;
			float factor = duration > 0f ? (m_elapsed - delay) / duration : 1f;
			bool finished = factor >= 1f - 1e-5f;
			Sample(finished ? 1f : factor, finished);
			if (finished) enabled = false;
		}

		/// <summary>Applies the tween at a point from 0 (start) to 1 (end).</summary>
		public void Sample(float factor, bool isFinished)
		{
			OnUpdate(Mathf.Clamp01(factor), isFinished);
		}

		/// <summary>Sets the tweened value for the factor.</summary>
		protected abstract void OnUpdate(float factor, bool isFinished);

		/// <summary>Makes the current value the start.</summary>
		public virtual void SetStartToCurrentValue() { }

		/// <summary>Makes the current value the end.</summary>
		public virtual void SetEndToCurrentValue() { }

		/// <summary>Sets the value to the start.</summary>
		public virtual void SetCurrentValueToStart() { }

		/// <summary>Sets the value to the end.</summary>
		public virtual void SetCurrentValueToEnd() { }
	}
}

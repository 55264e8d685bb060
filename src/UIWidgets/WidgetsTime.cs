using UnityEngine;

namespace UIWidgets {
	/// <summary>
	/// Widgets time (based on Unity clock).
	/// </summary>
	public class WidgetsTime : ITime {
		/// <summary>
		/// Time instance.
		/// </summary>
		public static ITime Instance = new WidgetsTime();

		/// <summary>
		/// Frames since the start of the time.
		/// </summary>
		/// <returns>Frames count.</returns>
		public int FrameCount
		{
			get
			{
				return UnityEngine.Time.frameCount;
			}
		}

		/// <summary>
		/// Return the level of scaled or unscaled time, measured in seconds since the start of the game.
		/// </summary>
		/// <param name="unscaledTime">Is unscaled time?</param>
		/// <returns>Level of time.</returns>
		public float Time(bool unscaledTime)
		{
			// Scaled time stops while Time.timeScale is 0; unscaled time keeps running.
			return unscaledTime ? UnityEngine.Time.unscaledTime : UnityEngine.Time.time;
		}

		/// <summary>
		/// The completion time in seconds since the last frame.
		/// </summary>
		/// <param name="unscaledTime">Is unscaled time?</param>
		/// <returns>Time in seconds since the last frame.</returns>
		public float DeltaTime(bool unscaledTime)
		{
			// Scaled deltas are 0 while Time.timeScale is 0, so scaled waits do not finish during
			// a pause.
			return unscaledTime ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime;
		}

		/// <summary>
		/// Return instance of the WaitForSeconds.
		/// </summary>
		/// <param name="seconds">Seconds.</param>
		/// <param name="unscaledTime">Is unscaled time?</param>
		/// <returns>WaitForSeconds instance.</returns>
		public CustomYieldInstruction Wait(float seconds, bool unscaledTime)
		{
			// Returns a pooled instance rather than a new one on every call.
			return WaitForSecondsCustom.Instance(seconds, unscaledTime);
		}
	}
}

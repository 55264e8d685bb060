using System.Collections.Generic;
using UIWidgets.Extensions;
using UnityEngine;

namespace UIWidgets {
	/// <summary>
	/// Wait seconds coroutine yield instruction.
	/// </summary>
	public class WaitForSecondsCustom : CustomYieldInstruction {
		/// <summary>
		/// Guards against adding the same instance to the cache twice.
		/// </summary>
		bool cached;

		/// <summary>
		/// Seconds accumulated since this instance was handed out.
		/// </summary>
		float time;

		static List<WaitForSecondsCustom> Cache
		{
			get
			{
				return StaticFields.Instance.WaitForSecondsCustom;
			}
		}

		/// <summary>
		/// Gets the seconds.
		/// </summary>
		/// <value>The seconds.</value>
		public float Seconds {
			get;
			protected set;
		}

		/// <summary>
		/// Gets the unscaled time.
		/// </summary>
		/// <value>The unscaled time.</value>
		public bool UnscaledTime {
			get;
			protected set;
		}

		/// <summary>
		/// Gets a value indicating whether the coroutine keep waiting.
		/// </summary>
		/// <value><c>true</c> if keep waiting; otherwise, <c>false</c>.</value>
		public override bool keepWaiting {
			get {
				// Time is summed from per-frame deltas each time it is polled, so it advances only
				// while a coroutine keeps checking.
				time += WidgetsTime.Instance.DeltaTime(UnscaledTime);

				var result = (time < Seconds);

				// Once the wait is over, the instance goes back to the shared cache for reuse by
				// Instance.
				if (!result) {
					ToCache();
				}

				return result;
			}
		}

		WaitForSecondsCustom(float seconds, bool unscaledTime = false) {
			Seconds = seconds;
			UnscaledTime = unscaledTime;
		}

		/// <summary>
		/// Return instance of the WaitForSecondsCustom.
		/// </summary>
		/// <param name="seconds">Seconds.</param>
		/// <param name="unscaledTime">Is unscaled time?</param>
		/// <returns>WaitForSeconds instance.</returns>
		public static WaitForSecondsCustom Instance(float seconds, bool unscaledTime = false) {
			// Reuses a cached instance and resets all of its state, including time, so no previous
			// wait carries over.
			if (Cache.Count > 0) {
				var wfs = Cache.Pop();
				wfs.Seconds = seconds;
				wfs.UnscaledTime = unscaledTime;
				wfs.cached = false;
				wfs.time = 0;

				return wfs;
			}

			return new WaitForSecondsCustom(seconds, unscaledTime);
		}

		void ToCache() {
			if (cached) {
				return;
			}

			Cache.Add(this);
			cached = true;
		}
	}
}

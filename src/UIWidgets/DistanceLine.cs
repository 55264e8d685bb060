using UIWidgets;
using UnityEngine;

namespace UIWidgets {
	/// <summary>
	/// Distance line component.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	[HelpURL("https://docs.example/unity-assets/UIWidgets/docs/components/distance-lines.html")]
	public class DistanceLine : MonoBehaviour {
		/// <summary>
		/// The RectTransform component.
		/// </summary>
		public RectTransform RectTransform {
			get {
				return transform as RectTransform;
			}
		}

		/// <summary>
		/// Label.
		/// </summary>
		[SerializeField]
		public TextAdapter Label;

		/// <summary>
		/// Label number format.
		/// </summary>
		[SerializeField]
		public string Format = "0.0";

		/// <summary>
		/// Show the specified distance.
		/// </summary>
		/// <param name="distance">Distance.</param>
		public virtual void ShowDistance(float distance) {
			// The label is optional, and without it nothing is shown.
			if (Label != null) {
				// The text uses the current culture, so with "0.0" a distance of 12.345 shows as
				// "12.3" or "12,3".
				Label.text = distance.ToString(Format);
			}
		}
	}
}

using UnityEngine;

namespace UIMod.Unity.Extensions {
	/// <summary>
	/// Helpers that place a RectTransform with a position and size taken from a Rect.
	/// </summary>
	public static class RectTransformExtensions {
		/// <summary>
		/// Set the position and size to this RectTransform. Useful to set absolute coordinates.
		/// </summary>
		/// <param name="component">A component of RectTransform on which the rect is assigned.</param>
		/// <param name="rect">The absolute rect of this transform.</param>
		public static void SetAnchoredRect(this Component component, Rect rect) {
			// Components whose transform is not a RectTransform are silently ignored.
			if (component.transform is RectTransform rectTransform) {
				rectTransform.SetAnchoredRect(rect);
			}
		}

		/// <summary>
		/// Set the position and size to this RectTransform. Useful to set absolute coordinates.
		/// </summary>
		/// <param name="rt">RectTransform on which the rect is assigned.</param>
		/// <param name="rect">The absolute rect of this transform.</param>
		public static void SetAnchoredRect(this RectTransform rt, Rect rect) {
			// The rect position becomes the anchored position and its size becomes sizeDelta, so
			// the result depends on the anchors already set.
			rt.anchoredPosition = rect.position;
			rt.sizeDelta = rect.size;
		}
	}
}

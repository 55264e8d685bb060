using UnityEngine;

namespace UIWidgets {
	/// <summary>
	/// Align utilities.
	/// </summary>
	public static class UtilitiesAlign {
		/// <summary>
		/// Aligns rect transform to left.
		/// </summary>
		/// <param name="rectTransform">RectTransform.</param>
		public static void Left(RectTransform rectTransform) {
			// Inset 0 from the left edge with the current width, so the size is kept and only the
			// anchors and position change.
			rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, rectTransform.rect.width);
		}

		/// <summary>
		/// Aligns rect transform to center.
		/// </summary>
		/// <param name="rectTransform">RectTransform.</param>
		public static void Center(RectTransform rectTransform) {
			// The parent must be a RectTransform or this throws. Example: parent width 300 and
			// child 100 give a margin of 100. A child wider than the parent gets a negative margin
			// and overhangs both sides equally.
			var margin = ((rectTransform.parent as RectTransform).rect.width - rectTransform.rect.width) / 2;
			rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, margin, rectTransform.rect.width);
		}

		/// <summary>
		/// Aligns rect transform to right.
		/// </summary>
		/// <param name="rectTransform">RectTransform.</param>
		public static void Right(RectTransform rectTransform) {
			rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Right, 0, rectTransform.rect.width);
		}

		/// <summary>
		/// Aligns rect transform to top.
		/// </summary>
		/// <param name="rectTransform">RectTransform.</param>
		public static void Top(RectTransform rectTransform) {
			rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, rectTransform.rect.height);
		}

		/// <summary>
		/// Aligns rect transform to middle.
		/// </summary>
		/// <param name="rectTransform">RectTransform.</param>
		public static void Middle(RectTransform rectTransform) {
			// Same as Center but vertical. Example: parent height 200 and child 50 give a margin
			// of 75 from the top.
			var margin = ((rectTransform.parent as RectTransform).rect.height - rectTransform.rect.height) / 2;
			rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, margin, rectTransform.rect.height);
		}

		/// <summary>
		/// Aligns rect transform to bottom.
		/// </summary>
		/// <param name="rectTransform">RectTransform.</param>
		public static void Bottom(RectTransform rectTransform) {
			// Inset 0 from the bottom edge, keeping the current height.
			rectTransform.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Bottom, 0, rectTransform.rect.height);
		}
	}
}

/*
 * Per-unit overlay with a health fill image, a rank-up graphic and a highlight text whose
 * placement and font size switch between a small and a large layout. InitOnce places the root at a
 * zero anchored rect, applies the small layout, and resets the view to full health with the
 * rank-up and highlight hidden.
 */
#pragma warning disable IDE0060 // Remove unused parameter

using UIMod.Unity.Extensions;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace UIMod.Unity.Components {
	public class UnitInfo : MonoBehaviourInitiable {
		private RectTransform rectTransform;

		static Rect RootRect = new Rect(Vector2.zero, Vector2.zero);
		/// <summary>
		/// Position becomes anchoredPosition and size becomes sizeDelta, so the small layout moves
		/// the text down 11 and shrinks it by 1 in width and 11 in height.
		/// </summary>
		static Rect HighlightSmallRect = new Rect(new Vector2(0f, -11f), new Vector2(-1f, -11f));
		static float HighlightSmallFontSize = 37f;
		static Rect HighlightLargeRect = new Rect(new Vector2(0f, 0f), new Vector2(-1f, 0f));
		static float HighlightLargeFontSize = 74f;

		[SerializeField]
		protected Image Health;
		[SerializeField]
		protected Graphic RankUp;
		[SerializeField]
		protected TextAdapter Highlight;

		protected bool IsLarge;

		public RectTransform RectTransform {
			get {
				if (rectTransform == null) {
					rectTransform = transform as RectTransform;
				}
				return rectTransform;
			}
		}

		protected override void InitOnce() {
			base.InitOnce();

			RectTransform.SetAnchoredRect(RootRect);
			SetMode(false);
			ResetView();
		}

		/// <param name="isLarge">Use the large highlight layout.</param>
		public void SetMode(bool isLarge) {
			IsLarge = isLarge;

			// The layout only moves and resizes the highlight; its visibility and color come from
			// SetHighlight.
			Highlight.SetAnchoredRect(IsLarge ? HighlightLargeRect : HighlightSmallRect);
			Highlight.fontSize = IsLarge ? HighlightLargeFontSize : HighlightSmallFontSize;
		}

		public void ResetView() {
			SetHealth(1);
			SetRankUp(false, Color.white);
			SetHighlight(false, Color.white);
		}

		public void SetHealth(float health) {
			health = Mathf.Clamp01(health);
			// The image fills the missing share of health, so health 0.75 gives a fill of 0.25.
			// Values outside 0 to 1 are clamped first.
			Health.fillAmount = 1f - health;
		}

		public void SetRankUp(bool enable, Color color) {
			RankUp.gameObject.SetActive(enable);
			RankUp.color = color;
		}

		public void SetHighlight(bool enable, Color color) {
			Highlight.gameObject.SetActive(enable);
			Highlight.color = color;
		}
	}
}

/*
 * Shows a count as text on its own game object and hides the object when the count is zero or
 * negative.
 */
using UIWidgets;
using UnityEngine;

namespace UIMod.Unity.Components {
	public class CountLabel : MonoBehaviourInitiable {
		RectTransform rectTransform;

		[SerializeField]
		TextAdapter text;

		public RectTransform RectTransform {
			get {
				// Cached on first use; it stays null if the transform is not a RectTransform.
				if (rectTransform == null) {
					rectTransform = transform as RectTransform;
				}
				return rectTransform;
			}
		}

		public TextAdapter Text {
			get {
				return text;
			}
		}

		public void SetValue(int count) {
			gameObject.SetActive(count > 0);
			Text.text = count > 0 ? count.ToString() : string.Empty;
		}
	}
}

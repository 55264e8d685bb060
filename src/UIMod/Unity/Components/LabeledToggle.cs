/*
 * Pairs a toggle with a label that can switch between off and on texts as the toggle changes.
 * InitOnce subscribes to the toggle and applies the current state, and setting ChangeLabel or
 * calling SetLabels reapplies the label immediately.
 */
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace UIMod.Unity.Components {
	public class LabeledToggle : MonoBehaviourInitiable {
		[SerializeField]
		Toggle toggle;

		[SerializeField]
		TextAdapter label;

		[SerializeField]
		bool changeLabel = false;

		[SerializeField]
		protected string LabelOff;
		[SerializeField]
		protected string LabelOn;

		public Toggle Toggle {
			get {
				return toggle;
			}
		}

		public bool IsOn {
			get {
				return toggle.isOn;
			}
			set {
				toggle.isOn = value;
			}
		}

		public string Label {
			get {
				return label != null ? label.text : string.Empty;
			}
			set {
				if (label != null) {
					label.text = value;
				}
			}
		}

		public bool ChangeLabel {
			get {
				return changeLabel;
			}
			set {
				changeLabel = value;
				OnValueChanged(IsOn);
			}
		}

		protected override void InitOnce() {
			base.InitOnce();

			Toggle.onValueChanged.AddListener(OnValueChanged);
			OnValueChanged(IsOn);
		}

		protected void OnDestroy() {
			if (ChangeLabel && Toggle != null) {
				Toggle.onValueChanged.RemoveListener(OnValueChanged);
			}
		}

		void OnValueChanged(bool isOn) {
			// With ChangeLabel off, the label text is left as it is.
			if (!ChangeLabel) {
				return;
			}
			Label = isOn ? LabelOn : LabelOff;
		}

		public void SetLabels(string labelOff, string labelOn) {
			// This setter refreshes the label before the new texts are stored, so the final call
			// is what applies them.
			ChangeLabel = true;
			LabelOn = labelOn;
			LabelOff = labelOff;
			OnValueChanged(IsOn);
		}
	}
}

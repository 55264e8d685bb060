/*
 * Fills a hire-cost tooltip with one row for the resource and one row per medal slot, each hidden
 * when its value is 0. A row's text turns red when the player lacks enough, and its icon turns red
 * when the cost is locked.
 */
#pragma warning disable IDE0060 // Remove unused parameter

using UIMod.Unity.DataObjects;
using UIMod.Unity.Extensions;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace UIMod.Unity.Components {
	/// <summary>
	/// Tooltip for Hire Cost
	/// </summary>
	public class HireCostTooltip : Tooltip<HireCost, HireCostTooltip> {
		[System.Serializable]
		public struct View {
			public GameObject Root;
			public TextAdapter Value;
			public Image Icon;

			public void Show(BaseCost cost) {
				if (cost.Value == 0) {
					Root.gameObject.SetActive(false);
					return;
				}

				Value.text = cost.Value.ToString("N0");
				Value.color = cost.Enough ? Color.white : Color.red;
				Icon.sprite = cost.Icon;
				Icon.color = cost.Unlocked ? Color.white : Color.red;

				Root.gameObject.SetActive(true);
			}
		}

		public View ResourceView;
		public View[] MedalsView;

		/// <summary>
		/// Updates the view.
		/// </summary>
		protected override void UpdateView() {
			// With no data, or with a zero resource and no medals, nothing is updated and the rows
			// keep their previous state.
			if (CurrentData == null || (CurrentData.Resource.Value == 0 && CurrentData.Medals.IsEmpty())) {
				return;
			}

			ResourceView.Show(CurrentData.Resource);
			for (int i = 0; i < MedalsView.Length; i++) {
				// Slots past the end of the medal list get a default cost of 0, which hides that
				// row. Medals beyond the number of slots are not shown.
				BaseCost cost = i < CurrentData.Medals.Count ? CurrentData.Medals[i] : default(BaseCost);
				MedalsView[i].Show(cost);
			}
		}
	}
}

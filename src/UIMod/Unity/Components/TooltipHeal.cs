/*
 * Shows a heal tooltip with its gold cost, colored red when gold is short, and the normalized
 * amount as a whole percentage, so 0.456 shows as 46 percent.
 */
#pragma warning disable IDE0060 // Remove unused parameter

using UIWidgets;
using UnityEngine;

namespace UIMod.Unity.Components {
	public class TooltipHeal : Tooltip<TooltipHeal.Info, TooltipHeal> {
		public struct Info {
			public readonly int Cost;
			public readonly float Normalized;
			public readonly int AvailableGold;

			public bool CanHeal {
				// A cost equal to the available gold still counts as affordable.
				get { return Cost <= AvailableGold; }
			}

			public Info(int cost, float normalized, int availableGold) {
				Cost = cost;
				Normalized = normalized;
				AvailableGold = availableGold;
			}
		}

		public TextAdapter Cost;
		public TextAdapter Percentage;

		protected override void UpdateView() {
			Cost.text = CurrentData.Cost.ToString("N0");
			Cost.color = CurrentData.CanHeal ? Color.white : Color.red;
			Percentage.text = CurrentData.Normalized.ToString("P0");
		}
	}
}

/*
 * One displayed cost entry: amount, icon, whether the player has enough, and whether it is
 * unlocked, which defaults to true.
 */
using UnityEngine;

namespace UIMod.Unity.DataObjects {
	public struct BaseCost {
		public int Value;
		public Sprite Icon;
		public bool Enough;
		public bool Unlocked;

		public BaseCost(int value, Sprite icon, bool enough, bool unlocked = true) {
			Value = value;
			Icon = icon;
			Enough = enough;
			Unlocked = unlocked;
		}
	}
}

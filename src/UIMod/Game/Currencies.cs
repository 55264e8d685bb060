using System.Collections.Generic;
using DataSet;

namespace UIMod.Game {
	/// <summary>
	/// Shortcuts to the player's resource amounts, which are indexed by position.
	/// </summary>
	public static class Currencies {
		static readonly int FoodIndex = 0;
		static readonly int ManaIndex = 1;
		static readonly int FuelIndex = 2;
		static readonly int GoldIndex = 3;

		/// <summary>
		/// Gets the all currencies.
		/// </summary>
		public static List<ResourceData> All => GameDatas.Instance.userData.forceData.resource;

		/// <summary>
		/// Gets or sets the food count.
		/// </summary>
		public static int Food {
			get => All[FoodIndex].now;
			set => All[FoodIndex].now = value;
		}

		/// <summary>
		/// Gets or sets the mana count.
		/// </summary>
		public static int Mana {
			get => All[ManaIndex].now;
			set => All[ManaIndex].now = value;
		}

		/// <summary>
		/// Gets or sets the fuel count.
		/// </summary>
		public static int Fuel {
			get => All[FuelIndex].now;
			set => All[FuelIndex].now = value;
		}

		/// <summary>
		/// Gets or sets the gold count.
		/// </summary>
		public static int Gold {
			get => All[GoldIndex].now;
			set => All[GoldIndex].now = value;
		}

		/// <summary>
		/// Gets the resource count by the specified index.
		/// </summary>
		public static int OfType(int index) {
			// The index is not checked, so an out-of-range index throws.
			return All[index].now;
		}
	}
}

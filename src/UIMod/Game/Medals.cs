using System.Collections.Generic;
using DataSet;

namespace UIMod.Game {
	public static class Medals {
		/// <summary>
		/// Gets all types of medal.
		/// </summary>
		public static List<MedalDataSet> Types {
			get => GameDatas.Instance.userData.medalData;
		}

		/// <summary>
		/// Gets all medals.
		/// </summary>
		public static List<int> All {
			get => GameDatas.Instance.userData.forceData.medals;
		}

		public static bool IsUnlocked(int type) {
			// A type of -1 means no medal is needed, and a medal value above -1 marks it as
			// unlocked.
			return type == -1 || All[type] > -1;
		}
	}
}

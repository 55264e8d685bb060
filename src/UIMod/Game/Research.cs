/*
 * Exposes the research matrix list from the shared game data and a fixed count of three medal
 * types.
 */
using System.Collections.Generic;
using DataSet;

namespace UIMod.Game {
	public static class Research {
		/// <summary>
		/// Gets all researches.
		/// </summary>
		public static List<ResearchMatrixSet> All {
			get => GameDatas.Instance.userData.ResearchMatrixData;
		}

		public static readonly int MaxMedalTypes = 3;
	}
}

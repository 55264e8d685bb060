/*
 * Groups a resource cost with a list of medal costs that starts empty.
 */
using System.Collections.Generic;

namespace UIMod.Unity.DataObjects {
	public class HireCost {
		public BaseCost Resource;
		public readonly List<BaseCost> Medals;

		public HireCost(BaseCost resource) {
			Resource = resource;
			Medals = new List<BaseCost>();
		}
	}
}

using System.Collections.Generic;
using DataSet;
using UIMod.Extensions;
using UIMod.Unity.DataObjects;
using UIWidgets.Pool;

namespace UIMod.Game {
	public static class Items {
		/// <summary>
		/// Gets the all items.
		/// </summary>
		public static List<ItemDataSet> All => GameDatas.Instance.userData.itemDatas;

		/// <summary>
		/// Get suitable items for the specified skills.
		/// </summary>
		/// <param name="skills">Skills.</param>
		/// <param name="output">Output.</param>
		public static void WithSkills(List<PassiveDataSet> skills, Dictionary<int, List<string>> output) {
			// Existing lists are cleared but their keys kept, so callers can reuse the same
			// buffers.
			foreach (var list in output.Values) {
				list.Clear();
			}
			if (skills.Count == 0) {
				return;
			}

			using (ListPool<string>.Get(out var skillIds)) {
				foreach (var skill in skills) {
					skillIds.Add(skill.id);
				}
				foreach (var item in All) {
					if (IsUnlocked(item) && item.HasAnySkill(skillIds)) {
						// Results are grouped by equip type id, and a list is created on first
						// use.
						if (!output.ContainsKey(item.equipType.id)) {
							output[item.equipType.id] = new List<string>();
						}
						output[item.equipType.id].Add(item.id);
					}
				}
			}
		}

		/// <summary>
		/// This extra condition can probably filter out unused items that shouldn't appear in the game.
		/// </summary>
		public static bool IsUnlocked(ItemDataSet item) {
			// Excludes rarity 99 and above, and needs max >= 0. A cost[0] of -1 means no parent
			// item, otherwise the item at that index must have max >= 0.
			return item.rare < 99 && (item.max >= 0 && item.cost[0] == -1 || (item.max >= 0 && All[item.cost[0]].max >= 0));
		}

		public static void GetAvailableBySkills(QuantityDictionary<string> output) {
			// The counts are rebuilt from scratch on every call.
			output.Clear();
			foreach (var item in All) {
				if (IsUnlocked(item)) {
					// A skill is counted once for each unlocked item that carries it.
					foreach (var skill in item.attach) {
						if (skill.IsValid()) {
							output.Increase(skill.id);
						}
					}
				}
			}
		}
	}
}

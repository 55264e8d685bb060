/*
 * Builds a map from unit id to research info for units opened by open research matrices, then
 * answers lookups and counts base skills across those units. Update must run first, because it
 * clears the map and refills it from Research.All and Units.All, and every query reads that map.
 * GetAvailableBySkills adds each mapped unit's unique base skills to a shared QuantityDictionary,
 * so a skill's count is the number of units that carry it.
 */
using System.Collections.Generic;
using UIMod.Extensions;
using UIMod.Unity.DataObjects;
using UIMod.Utilities;

namespace UIMod.Game {
	public class ResearchableUnits {
		private readonly Dictionary<string, Info> units = new Dictionary<string, Info>();

		public ResearchableUnits() {
		}

		public bool Contains(string unitId) {
			return units.ContainsKey(unitId);
		}

		public int GetCategory(string unitId) {
			return units.TryGetValue(unitId, out var info) ? info.UnitCategory : -1;
		}

		public bool IsHired(string unitId) {
			// An id that is not in the map counts as hired.
			return !units.TryGetValue(unitId, out var info) || info.Hired;
		}

		public Info GetInfo(string unitId) {
			// An unknown id gets an Info with index and category -1, hired set to true and no
			// research, which IsValid reports as invalid.
			return units.TryGetValue(unitId, out var info) ? info : new Info(unitId, -1, -1, true, null);
		}

		public void Update() {
			units.Clear();

			foreach (var matrix in Research.All) {
				if (!matrix.open) {
					continue;
				}

				foreach (int index in matrix.opendata) {
					// -1 marks an empty slot in the matrix.
					if (index == -1) {
						continue;
					}
					var unit = Units.All[index];
					if (unit != null) {
						// When several matrices open the same unit, the info from the last matrix
						// wins.
						units[unit.id] = new Info(unit.id, unit.index, matrix.page, unit.IsHired(), matrix);
					}
				}
			}
		}

		public void GetAvailableBySkills(QuantityDictionary<string> quantity, bool allMedalsUnlocked) {
			using (HashSetPool<string>.Get(out var baseSkills)) {
				foreach (var info in units.Values) {
					// The set is cleared for each unit, so a unit adds each skill at most once.
					baseSkills.Clear();

					var unit = Units.All[info.Index];

					// When requested, count only units that are hired or have all medals unlocked
					if (allMedalsUnlocked ? unit.IsHired() || IsAllMedalsUnlocked(unit) : true) {
						unit.GetUniqueBaseSkills(baseSkills);
						quantity.Increase(baseSkills);
					}
				}
			}
		}

		public bool IsAllMedalsUnlocked(DataSet.UnitData unit) {
			if (!unit.IsValid()) {
				return false;
			}
			return GetInfo(unit.id).Research.IsAllMedalsUnlocked(unit);
		}

		public readonly struct Info {
			public readonly string UnitId;
			public readonly int Index;
			public readonly int UnitCategory;
			public readonly bool Hired;
			public readonly DataSet.ResearchMatrixSet Research;

			public Info(string unitId, int index, int unitCaterogy, bool hired, DataSet.ResearchMatrixSet research) {
				UnitId = unitId;
				Index = index;
				UnitCategory = unitCaterogy;
				Hired = hired;
				Research = research;
			}

			public bool IsValid() {
				return Index != -1;
			}
		}
	}
}

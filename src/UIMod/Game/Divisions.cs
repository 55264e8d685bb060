/*
 * Reads the player and enemy division lists from the shared game data, keeps assist codes unique
 * among active player divisions, and finds the division a unit belongs to. EnsureUniqueCodeAssist
 * disables every other active division that shares the given division's assist code, and WithUnit
 * matches a unit's division number against the index field in the right list.
 */
using System.Collections.Generic;
using DataSet;
using UIMod.Extensions;

namespace UIMod.Game {
	public class Divisions {
		protected static readonly int AssitActive = 2;
		protected static readonly int AssitDisabled = 3;

		public static List<DivisionData> Player {
			get => GameDatas.Instance.userData.Divisions.player;
		}

		public static List<DivisionData> Enemy {
			get => GameDatas.Instance.userData.Divisions.enemy;
		}

		/// <summary>
		/// Disable other divisions if the current division is an assitant and has the same 2nd character as others.
		/// </summary>
		public static bool EnsureUniqueCodeAssist(int currentDivision) {
			var correct = Player[currentDivision];
			// Only an active assist division enforces uniqueness; any other state changes nothing
			// and returns false.
			if (correct == null || correct.state != AssitActive) {
				return false;
			}

			bool changed = false;
			char code = DivisionDataExtensions.AssistCode(correct);
			for (int i = 0; i < Player.Count; i++) {
				var duplicate = Player[i];
				// The given division is skipped, so it is the one that stays active.
				if (i != currentDivision && duplicate.state == AssitActive && DivisionDataExtensions.AssistCode(duplicate) == code) {
					duplicate.state = AssitDisabled;
					changed = true;
				}
			}
			return changed;
		}

		public static DivisionData WithUnit(UnitData unit) {
			// A division number of -1 means the unit has no division.
			if (unit.division == -1) {
				return null;
			}

			// Enemy units are searched in the enemy list, matching on the index field rather than
			// list position.
			var divisions = unit.isEnemy ? Enemy : Player;
			foreach (var division in divisions) {
				if (division.index == unit.division) {
					return division;
				}
			}
			return null;
		}
	}
}

/*
 * Active attack skill that, when active, selects targets from the division on the opposite side of
 * the source's dominion. It runs CalcO003004 on the selected division, adds tactics damage to each
 * living target unit, and returns the tag Damages.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS000 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "TCS000";
			base.type = SkillType.Active;
			base.mode = SkillMode.Skill;
			base.name = "攻撃";
			base.power = 0;
			base.hierarchy = Hierarchy;
			base.timing = SkillTiming.チャージ後即発動;
			base.comment = "対象にダメージを与える。";
			base.count = MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		public override void LoadSet (object dat)
		{
			SkillBase s = (SkillBase)dat;
			base.power = s.power;
			base.count = s.count;
			base.dominion = s.dominion;
			base.index = s.index;
		}

		public override string GetTypeName ()
		{
			return GetType ().FullName;
		}

		public override List<string> execCalac ()
		{
			List<string> temp = new List<string> ();
			if (this.execActive) {
				GetBattleCalcObj ();
				DataSet.DivisionData a = null;
				List<DataSet.UnitData> b = null;
				// Dominion 0 targets battleDivision[1] with Player2EnemyTarget, and any other
				// dominion targets battleDivision[0] with Enemy2PlayerTarget. The selected
				// division and units come back in a and b.
				divFrom.SetSelectTarget (divFrom.dominions == 0 ? btlCalc.battleDivision [1] : btlCalc.battleDivision [0],
										 target, divFrom.GetDivsIndex (index),
										 divFrom.dominions == 0 ? (btlCalc.Player2EnemyTarget) : (btlCalc.Enemy2PlayerTarget),
										out a, out b, timing);
				// CalcO003004 runs on the selected division before any damage is computed for its
				// units.
				btlCalc.CalcO003004 (a);
				foreach (var u in b) {
					//生存ならダメージを与える。
					if (!u.DEATH) {
						u.battle.BattleDamages += btlCalc.GetTacticsDamage (unitFrom, a, u, attribute, power);
					}
				}
				// Damages is added on every active run, even when no selected unit was alive.
				temp.Add ("Damages");
			}
			return temp;
		}
	}
}

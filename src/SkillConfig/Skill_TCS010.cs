/*
 * Active recovery skill that, when active, selects targets from the division whose index matches
 * the source's dominion. It lowers each living target unit's BattleDamages by the tactics recovery
 * amount and returns the tag Damages.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_TCS010 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "TCS010";
			base.type = SkillType.Active;
			base.mode = SkillMode.Skill;
			base.name = "回復";
			base.power = 0;
			base.hierarchy = Hierarchy;
			base.timing = SkillTiming.チャージ後即発動;
			base.comment = "対象を回復する。";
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
				// Dominion 0 picks battleDivision[0] with Enemy2PlayerTarget, which is the reverse
				// of the attack skill TCS000. Unlike TCS000, no CalcO003004 step follows the
				// selection.
				divFrom.SetSelectTarget (
					divFrom.dominions == 0 ? btlCalc.battleDivision [0] : btlCalc.battleDivision [1],
					target, 
					divFrom.GetDivsIndex (index),
					divFrom.dominions == 0 ? (btlCalc.Enemy2PlayerTarget) : (btlCalc.Player2EnemyTarget),
					out a, out b, timing);
				foreach (var u in b) {
					//生存なら回復する。
					if (!u.DEATH) {
						// Recovery is subtracted from accumulated BattleDamages, and nothing here
						// clamps the result at zero. Units marked DEATH are skipped.
						u.battle.BattleDamages -= btlCalc.GetTacticsRecovery (unitFrom, a, u, attribute, power);
					}
				}
				temp.Add ("Damages");
			}
			return temp;
		}
	}
}

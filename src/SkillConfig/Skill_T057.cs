/*
 * Passive skill that, when active and the assisting division index is in range, adds power plus
 * the assist's truncated WIS_T to the CalcI015 counter of each living unit in the source division.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_T057 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "T057";
			base.type = SkillType.Passive;
			base.mode = SkillMode.Skill;
			base.name = "全力攻撃Ａ";
			base.power = 0;
			base.hierarchy = Hierarchy;
			// This skill is registered for the ラウンド timing.
			base.timing = SkillTiming.ラウンド;
			base.comment = "前線師団に全力攻撃の能力支援を行う";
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
				divFrom.battle.trick.SetAbility(divFrom);
				GetBattleCalcObj ();
				if (trickDiv > -1 && trickDiv < divFrom.battle.trickAbility.Count) {
					int ps = power + (int)(double)divFrom.battle.trick.assist [trickDiv].WIS_T;
					for (int i = 0; i < divFrom.divs.Length; i++) {
						if (divFrom.CheckAlive (i)) {
							// Each living unit's CalcI015 grows by the same ps; power 1 with WIS_T
							// 9.6 adds 10.
							divFrom.unit [i].battle.CalcI015 += ps;
						}
					}
				}
				trickDiv = -1;
			}
			return temp;
		}
	}
}

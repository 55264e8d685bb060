/*
 * Passive skill that, when active and the assisting division index is in range, adds skill id I008
 * with a value of power plus the assist's truncated WIS_T to each living unit of the source
 * division.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_T052 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "T052";
			base.type = SkillType.Passive;
			base.mode = SkillMode.Skill;
			base.name = "必殺増加Ａ";
			base.power = 0;
			base.hierarchy = Hierarchy;
			base.timing = SkillTiming.初期化;
			base.comment = "前線師団に必殺増加の能力支援を行う";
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
					// With power 2 and WIS_T 7.5, ps is 9 for every living unit.
					int ps = power + (int)(double)divFrom.battle.trick.assist [trickDiv].WIS_T;
					for (int i = 0; i < divFrom.divs.Length; i++) {
						if (divFrom.CheckAlive (i)) {
							divFrom.unit [i].skills.AddSkillsId ("I008", ps);
						}
					}
				}
				// The reset runs even when the range check failed, so no assist index carries into
				// the next call.
				trickDiv = -1;
			}
			return temp;
		}
	}
}

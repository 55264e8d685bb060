/*
 * Passive skill that, when active and the assisting division index is in range, adds the skill's
 * own power to the CalcI018 counter of each living unit in the source division. It does not use
 * the assist's WIS_T.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_T059 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "T059";
			base.type = SkillType.Passive;
			base.mode = SkillMode.Skill;
			base.name = "心核穿ちＡ";
			base.power = 0;
			base.hierarchy = Hierarchy;
			base.timing = SkillTiming.ラウンド;
			base.comment = "前線師団に心核穿ちの能力支援を行う";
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
					for (int i = 0; i < divFrom.divs.Length; i++) {
						if (divFrom.CheckAlive (i)) {
							// Only power is added, and setInfo sets it to 0, so this adds nothing
							// unless power is changed afterwards, for example by LoadSet.
							divFrom.unit [i].battle.CalcI018 +=  power;
						}
					}
				}
				trickDiv = -1;
			}
			return temp;
		}
	}
}

/*
 * Passive skill that, when active and the assisting division index is in range, adds the named
 * skill 遠隔攻撃 to each living unit of the source division. The value passed is power plus the
 * assist's truncated WIS_T.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_T050 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "T050";
			base.type = SkillType.Passive;
			base.mode = SkillMode.Skill;
			base.name = "遠隔攻撃Ａ";
			base.power = 0;
			base.hierarchy = Hierarchy;
			base.timing = SkillTiming.初期化;
			base.comment = "前線師団に遠隔攻撃の能力支援を行う";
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
					// The double cast truncates toward zero, so WIS_T 20.4 with power 5 gives ps
					// 25.
					int ps = power + (int)(double)divFrom.battle.trick.assist [trickDiv].WIS_T;
					for (int i = 0; i < divFrom.divs.Length; i++) {
						if (divFrom.CheckAlive (i)) {
							// Every unit passing CheckAlive receives the same ps, and units that
							// fail it receive nothing.
							divFrom.unit [i].skills.AddSkillsName ("遠隔攻撃", ps);
						}
					}
				}
				trickDiv = -1;
			}
			return temp;
		}
	}
}

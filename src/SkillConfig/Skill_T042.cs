/*
 * Passive skill that, when active, refreshes the source division's trick abilities and finds its
 * assisting division. It then adds to the source battle's CalcD003 a bonus scaled by that assist's
 * WIS_T and by the average level of its units.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_T042 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "T042";
			base.type = SkillType.Passive;
			base.mode = SkillMode.Skill;
			base.name = "バリアーＦ";
			base.power = 0;
			base.hierarchy = Hierarchy;
			base.timing = SkillTiming.初期化;
			base.comment = "攻撃師団にバリアーを追加する";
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
					// WIS_T is truncated toward zero, so power 0 with WIS_T 12.7 gives ps 12.
					int ps = power + (int)(double)divFrom.battle.trick.assist [trickDiv].WIS_T;
					int lv = 0;
					{
						int t = 0;
						for (int i = 0; i < divFrom.battle.trick.assist [trickDiv].divs.Length; i++) {
							if (divFrom.battle.trick.assist [trickDiv].CheckUnit (i)) {
								t += divFrom.battle.trick.assist [trickDiv].unit [i].level;
							}
						}
						// The levels of units that pass CheckUnit are summed and divided by six
						// with integer division. Levels 10, 20 and 30 give lv 10, and with ps 12
						// the next line adds (10+50)*12 = 720.
						lv = t / 6;
					}
					divFrom.battle.CalcD003 += ( lv + 50) * ps ;
				}
				// trickDiv goes back to -1 whether or not the range check passed, so no assist
				// index carries into the next call.
				trickDiv = -1;
			}
			return temp;
		}
	}
}

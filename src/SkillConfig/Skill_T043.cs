/*
 * Passive skill that, when active, refreshes the source division's trick abilities. If a valid
 * assisting division index is found, it adds power plus that assist's truncated WIS_T to the
 * source battle's CalcD004.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_T043 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "T043";
			base.type = SkillType.Passive;
			base.mode = SkillMode.Skill;
			base.name = "戦意高揚Ｆ";
			base.power = 0;
			base.hierarchy = Hierarchy;
			base.timing = SkillTiming.初期化;
			base.comment = "攻撃師団に士気高揚を追加する";
			base.count = MAXCOUNT;
			base.dominion = -1;
			base.index = -1;
		}

		public override void LoadSet (object dat)
		{
			// The cast throws InvalidCastException unless dat is a SkillBase. Only power, count,
			// dominion and index are copied, and every other field keeps its setInfo value.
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
					divFrom.battle.CalcD004 += ps;
				}
				trickDiv = -1;
			}
			return temp;
		}
	}
}

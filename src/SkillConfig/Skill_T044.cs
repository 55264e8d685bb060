/*
 * Passive skill that, when active and a valid assisting division index is found, adds skill id
 * G001 to every unit of the source division that CheckAlive accepts. Power and WIS_T play no part
 * in it.
 */
namespace SkillConfig
{
	using System;
	using System.Collections.Generic;

	[Serializable]
	[SkillClassSetup]
	public class Skill_T044 : SkillBase
	{
		public override void setInfo ()
		{
			base.id = "T044";
			base.type = SkillType.Passive;
			base.mode = SkillMode.Skill;
			base.name = "解毒治療Ｐ";
			base.power = 0;
			base.hierarchy = Hierarchy;
			base.timing = SkillTiming.初期化;
			base.comment = "攻撃師団に解毒治療を追加する";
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
						if (divFrom.CheckAlive(i)) {
							divFrom.unit [i].skills.AddSkillsId("G001");
						}
					}
				}
				// trickDiv is reset to -1 on every active run, so a stale assist index never
				// reaches the next call.
				trickDiv = -1;
			}
			return temp;
		}
	}
}

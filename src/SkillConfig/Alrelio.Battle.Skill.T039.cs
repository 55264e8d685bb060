/*
 * Passive skill, timing 報酬, that adds a 14-entry table from the assist entry at trickDiv into
 * divFrom's CalcR004, element by element. The table comes from BTL_CalcTrickSkillT039, and power
 * is not used. trickDiv is checked after SetAbility and GetBattleCalcObj and reset to -1
 * afterwards.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_T039 : SkillBase
    {
        public override void setInfo()
        {
			id = "T039";
            type =SkillBase.SkillType.Passive;
            mode =SkillBase.SkillMode.Skill;
            name = "撃破金運Ｒ";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillBase.SkillTiming.報酬;
		comment = "敵軍撃破時に撃破金運支援を行う。";
		count = SkillBase.MAXCOUNT;
		dominion = -1;
		index = -1;
		}

		public override void LoadSet(object dat)
        {
            SkillBase data = (SkillBase)dat;
			this.power = data.power;
			this.count = data.count;
			this.dominion = data.dominion;
			this.index = data.index;
}
        public override string GetTypeName()
        {
           return this.GetType().FullName;
        }

        public override List<string> execCalac() 
        {
            List<string> sflist = new List<string>();
            if (this.execActive == true) {
                //計算時の処理
                //貴軍撃破による金運効果です
                this.divFrom.battle.trick.SetAbility(this.divFrom);
                this.GetBattleCalcObj();
                if (this.trickDiv > -1 && this.trickDiv < this.divFrom.battle.trickAbility.Count)
                {
                    // Both this list and CalcR004 need at least 14 entries, or the indexing below
                    // throws.
                    List<int> HosiTbl = this.divFrom.battle.trick.assist[trickDiv].BTL_CalcTrickSkillT039();
                    for (int rt = 0; rt < 14; rt++)
                    {
                        // Example: CalcR004[0] of 10 plus HosiTbl[0] of 4 gives 14; entries past
                        // index 13 are ignored.
                        this.divFrom.battle.CalcR004[rt] += HosiTbl[rt];
                    }
                }
                this.trickDiv = -1;
            }
            return sflist;
        }
    }
}

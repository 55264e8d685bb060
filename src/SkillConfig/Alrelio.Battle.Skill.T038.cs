/*
 * Passive skill, timing 報酬, that raises divFrom's CalcR003 to at least a value computed by the
 * assist entry at trickDiv. Unlike the WIS_T-based skills, the loaded power is not used here;
 * BTL_CalcTrickSkillPower receives HDDataSetDef.STRT038 and 1. The field keeps the highest value
 * seen rather than a sum.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_T038 : SkillBase
    {
        public override void setInfo()
        {
			id = "T038";
            type =SkillBase.SkillType.Passive;
            mode =SkillBase.SkillMode.Skill;
            name = "トレハンＲ";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillBase.SkillTiming.報酬;
		comment = "敵軍撃破時にトレハン支援を行う。";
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
                this.divFrom.battle.trick.SetAbility(this.divFrom);
                this.GetBattleCalcObj();
                // CalcR003 is left unchanged when trickDiv is out of range.
                if (this.trickDiv > -1 && this.trickDiv < this.divFrom.battle.trickAbility.Count)
                {
                    int skillpower = this.divFrom.battle.trick.assist[trickDiv].BTL_CalcTrickSkillPower(HDDataSetDef.STRT038,1);
                    // Max, not add: with CalcR003 at 5, a skillpower of 3 leaves 5, and a
                    // skillpower of 8 raises it to 8.
                    this.divFrom.battle.CalcR003 = System.Math.Max(this.divFrom.battle.CalcR003, skillpower);
                }
                this.trickDiv = -1;
            }
            return sflist;
        }
    }
}

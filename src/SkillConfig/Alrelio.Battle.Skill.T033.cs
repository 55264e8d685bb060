/*
 * Passive skill, timing オール, that adds one value to CalcN1 on each living unit of divTo, while the
 * value itself comes from divFrom's assist data. Abilities are set and trickDiv is checked on
 * divFrom, but the loop, the alive check and the writes all use divTo.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_T033 : SkillBase
    {
        public override void setInfo()
        {
			id = "T033";
            type =SkillBase.SkillType.Passive;
            mode =SkillBase.SkillMode.Skill;
            name = "師団弱体Ｊ";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillBase.SkillTiming.オール;
		comment = "敵軍師団に師団弱体の能力妨害を行う";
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
                // The range check uses divFrom's trickAbility list, not divTo's. Example: power 0
                // and WIS_T 11.7 give 11 for each living divTo unit.
                if (this.trickDiv > -1 && this.trickDiv < this.divFrom.battle.trickAbility.Count)
                {
                    //基礎値基本設定
                    int skillpower = this.power + (int)(double)this.divFrom.battle.trick.assist[trickDiv].WIS_T;
                    // The loop bound and CheckAlive both come from divTo.
                    for (int k = 0; k < this.divTo.divs.Length; k++)
                    {
                        if (this.divTo.CheckAlive(k) == true)
                        {
                            this.divTo.unit[k].battle.CalcN1 += skillpower;
                        }
                    }
                }
                // Reset so a later pass starts from -1.
                this.trickDiv = -1;
            }
            return sflist;
        }
    }
}

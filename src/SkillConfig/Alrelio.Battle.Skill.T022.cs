/*
 * Passive skill with timing 計算時 that, when execActive is true, adds power plus the assist entry's
 * WIS_T to CalcJ023 of every living unit in divFrom. LoadSet replaces only power, count, dominion
 * and index, so id, name, type and timing keep what setInfo set.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_T022 : SkillBase
    {
        public override void setInfo()
        {
			id = "T022";
            type =SkillBase.SkillType.Passive;
            mode =SkillBase.SkillMode.Skill;
            name = "自爆障壁Ｃ";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillBase.SkillTiming.計算時;
		comment = "前線師団に自爆障壁の防御支援を行う";
		count = SkillBase.MAXCOUNT;
		dominion = -1;
		index = -1;
		}

		public override void LoadSet(object dat)
        {
            // Fails with InvalidCastException unless dat is a SkillBase.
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
                // The bonus needs trickDiv inside 0..trickAbility.Count-1; otherwise nothing
                // changes, but trickDiv is still reset below.
                if (this.trickDiv > -1 && this.trickDiv < this.divFrom.battle.trickAbility.Count)
                {
                    //基礎値基本設定
                    int skillpower = this.power + (int)(double)this.divFrom.battle.trick.assist[trickDiv].WIS_T;

                    for (int k = 0; k < this.divFrom.divs.Length; k++)
                    {
                        // Dead slots are skipped, so with 3 slots and slot 1 dead only units 0 and
                        // 2 gain skillpower.
                        if (this.divFrom.CheckAlive(k) == true)
                        {
                            this.divFrom.unit[k].battle.CalcJ023 += skillpower;
                        }
                    }
                }
                this.trickDiv = -1;
            }
            return sflist;
        }
    }
}

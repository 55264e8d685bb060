/*
 * Passive skill, timing 初期化, that adds power plus truncated WIS_T to divFrom's own CalcD002, a
 * single value on divFrom.battle rather than a per-unit field. It runs only while execActive is
 * true and clears trickDiv to -1 after each active pass.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_T041 : SkillBase
    {
        public override void setInfo()
        {
			id = "T041";
            type =SkillBase.SkillType.Passive;
            mode =SkillBase.SkillMode.Skill;
            name = "城壁構築Ｆ";
            power = 0;
		hierarchy = Hierarchy;
		timing = SkillBase.SkillTiming.初期化;
		comment = "攻撃師団に城壁構築を追加する";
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
                // Nothing is added unless trickDiv falls inside divFrom's trickAbility list.
                if (this.trickDiv > -1 && this.trickDiv < this.divFrom.battle.trickAbility.Count)
                {
                    //基礎値基本設定
                    int skillpower = this.power + (int)(double)this.divFrom.battle.trick.assist[trickDiv].WIS_T;
					// Both the source and the target are divFrom; example: power 4 and WIS_T 10.3
					// add 14.
					this.divFrom.battle.CalcD002 += skillpower;
                }
                this.trickDiv = -1;
            }
            return sflist;
        }
    }
}

/*
 * Passive skill T009 fires at the 継続 timing and calls btlCalc.SkillExec20C once for each
 * qualifying unit of divFrom, with that unit as the target. A unit qualifies when it is alive and
 * NTCompareStr with { "死" } returns false for its tribe. setInfo sets defaults, and LoadSet
 * restores power, count, dominion and index. execCalac acts only while execActive is true and
 * trickDiv is inside trickAbility, and it returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

namespace SkillConfig
{
  [Serializable]
  [SkillClassSetup]
  public class Skill_T009 : SkillBase
  {
    public override void setInfo()
    {
      // ------------------------------
      //ID
      this.id = "T009";
      //type, mode
      this.type = SkillType.Passive;
      this.mode = SkillMode.Skill;
      //name
      this.name = "全体治癒Ｈ";
      //威力
      this.power = 0;
      //階層
      this.hierarchy = SkillBase.Hierarchy;
      //発動タイミング
      this.timing = SkillTiming.継続;
      //コメント
      this.comment = "前線師団に全体治癒の支援回復を行う";
      //回数
      this.count = SkillBase.MAXCOUNT;
      //flag
      this.dominion = -1;
      this.index = -1;
    }

    public override void LoadSet(object dat)
    {

      SkillBase obj = (SkillBase)dat;
      this.power = obj.power;
      this.count = obj.count;
      this.dominion = obj.dominion;
      this.index = obj.index;
    }

    public override string GetTypeName()
    {
      return this.GetType().FullName;
    }

    #region スキル独自の計算処理
    public override List<string> execCalac()
    {
      List<string> ret = new List<string>();
      if (this.execActive == true)
      {
        this.divFrom.battle.trick.SetAbility(divFrom);
        // btlCalc is fetched before the loop calls it.
        GetBattleCalcObj();
        if (
            (this.trickDiv > -1)
            && (this.trickDiv < this.divFrom.battle.trickAbility.Count)
            )
        {
          // unit is indexed by the same i that runs over divs.Length.
          for (int i = 0; i < this.divFrom.divs.Length; i++)
          {
            // Both tests must pass. A unit whose tribe comparison returns true is left out.
            if (
                (this.divFrom.CheckAlive(i) == true)
                && (this.divFrom.unit[i].tribe.NTCompareStr(new string[] { "死" }) == false)
                )
            {
              // Every call gets the same wis, hp and power argument. Power 0 and WIS_T 11.3 give
              // 11 for each unit.
              this.btlCalc.SkillExec20C(
                this.divFrom.unit[i],
                this.divFrom,
                this.unitFrom,
                this.timing,
                this.id,
                this.divFrom.battle.trickAbility[this.trickDiv].wis,
                this.divFrom.battle.trickAbility[this.trickDiv].hp,
                false,
                power + (int)(this.divFrom.battle.trick.assist[this.trickDiv].WIS_T)
                );
            }
          }
        }
        // Cleared on every active run.
        this.trickDiv = -1;
      }
      return ret;
    }
    #endregion

  }
}

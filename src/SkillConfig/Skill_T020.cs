/*
 * Passive skill T020 fires at the 計算時 timing and adds one shared amount to CalcJ021 on every alive
 * unit of divFrom. setInfo sets defaults, and LoadSet restores power, count, dominion and index
 * from a SkillBase. execCalac acts only while execActive is true and trickDiv is inside
 * trickAbility. It resets trickDiv and returns an empty list.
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
  public class Skill_T020 : SkillBase
  {
    public override void setInfo()
    {
      // ------------------------------
      //ID
      this.id = "T020";
      //type, mode
      this.type = SkillType.Passive;
      this.mode = SkillMode.Skill;
      //name
      this.name = "必殺耐性Ｃ";
      //威力
      this.power = 0;
      //階層
      this.hierarchy = SkillBase.Hierarchy;
      //発動タイミング
      this.timing = SkillTiming.計算時;
      //コメント
      this.comment = "前線師団に必殺耐性の防御支援を行う";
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
        GetBattleCalcObj();
        // A trickDiv of -1 fails here, as does any value at or past trickAbility.Count.
        if (
            (this.trickDiv > -1)
            && (this.trickDiv < this.divFrom.battle.trickAbility.Count)
            )
        {
          // The amount is computed once. Power 3 and WIS_T 4.9 give 7.
          int tmpPower = power + (int)(this.divFrom.battle.trick.assist[this.trickDiv].WIS_T);
          // unit is read at the same i that runs over divs.Length.
          for (int i = 0; i < this.divFrom.divs.Length; i++)
          {
            if (
                (this.divFrom.CheckAlive(i) == true)
                )
            {
              // The amount is added, so each qualifying run raises CalcJ021 again.
              this.divFrom.unit[i].battle.CalcJ021 += tmpPower;
            }
          }
        }
        // Reset whether or not the effect ran.
        this.trickDiv = -1;
      }
      return ret;
    }
    #endregion

  }
}

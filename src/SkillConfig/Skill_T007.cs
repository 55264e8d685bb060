/*
 * Passive skill T007 fires at the 開幕 timing and raises CalcE005_2 on every alive unit of divFrom
 * instead of calling btlCalc. setInfo sets defaults, and LoadSet restores power, count, dominion
 * and index. execCalac acts only while execActive is true and trickDiv is inside trickAbility. It
 * returns an empty list.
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
  public class Skill_T007 : SkillBase
  {
    public override void setInfo()
    {
      // ------------------------------
      //ID
      this.id = "T007";
      //type, mode
      this.type = SkillType.Passive;
      this.mode = SkillMode.Skill;
      //name
      this.name = "砲撃結界Ｄ";
      //威力
      this.power = 0;
      //階層
      this.hierarchy = SkillBase.Hierarchy;
      //発動タイミング
      this.timing = SkillTiming.開幕;
      //コメント
      this.comment = "前線師団に砲撃結界の支援を行う";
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
        // GetBattleCalcObj is not called because btlCalc is not used here.
        this.divFrom.battle.trick.SetAbility(divFrom);
        if (
            (this.trickDiv > -1)
            && (this.trickDiv < this.divFrom.battle.trickAbility.Count)
            )
        {
          // The loop runs over divs.Length, while unit is indexed by the same i.
          for (int i = 0; i < this.divFrom.divs.Length; i++)
          {
            if (this.divFrom.CheckAlive(i) == true)
            {
              // Each alive unit gets power + (int)WIS_T added as a double. With WIS_T 15.7 and
              // power 0, that is 15.0 per unit, and repeated runs keep adding.
              this.divFrom.unit[i].battle.CalcE005_2 += (double)(power + (int)(this.divFrom.battle.trick.assist[this.trickDiv].WIS_T));
            }
          }
        }
        // Cleared after each active run.
        this.trickDiv = -1;
      }
      return ret;
    }
    #endregion

  }
}

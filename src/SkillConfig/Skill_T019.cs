/*
 * Passive skill T019 fires at the 初期化 timing and calls AddSkillsId with "J020" on every alive unit
 * of divFrom. As in T018, the first value is 0, so the result does not depend on power or WIS_T.
 * setInfo sets defaults, and LoadSet copies power, count, dominion and index from a SkillBase.
 * execCalac acts only while execActive is true and trickDiv is inside trickAbility, and it returns
 * an empty list.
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
  public class Skill_T019 : SkillBase
  {
    public override void setInfo()
    {
      // ------------------------------
      //ID
      this.id = "T019";
      //type, mode
      this.type = SkillType.Passive;
      this.mode = SkillMode.Skill;
      //name
      this.name = "地形無効Ｃ";
      //威力
      this.power = 0;
      //階層
      this.hierarchy = SkillBase.Hierarchy;
      //発動タイミング
      this.timing = SkillTiming.初期化;
      //コメント
      this.comment = "前線師団に地形無効の防御支援を行う";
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
        // trickDiv must lie in 0 to trickAbility.Count - 1 for anything to happen.
        if (
            (this.trickDiv > -1)
            && (this.trickDiv < this.divFrom.battle.trickAbility.Count)
            )
        {
          // i spans divs.Length and also indexes unit.
          for (int i = 0; i < this.divFrom.divs.Length; i++)
          {
            if (
                (this.divFrom.CheckAlive(i) == true)
                )
            {
              // Passes 0, the unit's own index, divFrom.dominions and MAXCOUNT. Each qualifying
              // run repeats the call.
              this.divFrom.unit[i].skills.AddSkillsId(
                "J020",
                new int[] {
                  0,
                  this.divFrom.unit[i].index,
                  this.divFrom.dominions,
                  SkillBase.MAXCOUNT
                });
            }
          }
        }
        // Cleared after every active run.
        this.trickDiv = -1;
      }
      return ret;
    }
    #endregion

  }
}

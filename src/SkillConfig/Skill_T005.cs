/*
 * Passive skill T005 fires at the 継続 timing and calls btlCalc.SkillExec20A on divTo. Unlike T001,
 * it takes the chosen trickAbility entry's wis instead of pow. setInfo gives fixed defaults, and
 * LoadSet restores power, count, dominion and index. execCalac runs only while execActive is true,
 * requires trickDiv inside trickAbility, resets trickDiv afterwards, and returns an empty list.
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
  public class Skill_T005 : SkillBase
  {
    public override void setInfo()
    {
      // ------------------------------
      //ID
      this.id = "T005";
      //type, mode
      this.type = SkillType.Passive;
      this.mode = SkillMode.Skill;
      //name
      this.name = "大術撃陣Ｅ";
      //威力
      this.power = 0;
      //階層
      this.hierarchy = SkillBase.Hierarchy;
      //発動タイミング
      this.timing = SkillTiming.継続;
      //コメント
      this.comment = "敵軍師団に継続法撃を行う。";
      //回数
      this.count = SkillBase.MAXCOUNT;
      //flag
      this.dominion = -1;
      this.index = -1;
    }

    public override void LoadSet(object dat)
    {

      // Only power, count, dominion and index come from dat. The other fields keep their setInfo
      // values.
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
        // btlCalc is fetched here before the call below uses it.
        GetBattleCalcObj();
        if (
            (this.trickDiv > -1)
            && (this.trickDiv < this.divFrom.battle.trickAbility.Count)
            )
        {
          // The last argument is power plus WIS_T truncated to int, so 0 + 14.6 gives 14.
          this.btlCalc.SkillExec20A(
            this.divTo,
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
        // Cleared on every active run, so a selection is used at most once here.
        this.trickDiv = -1;
      }
      return ret;
    }
    #endregion

  }
}

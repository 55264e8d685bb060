/*
 * Passive skill T001 fires at the 開幕 timing and strikes divTo through btlCalc.SkillExec20A.
 * setInfo fills fixed defaults, and LoadSet then overwrites power, count, dominion and index from
 * a saved SkillBase. execCalac acts only while execActive is true. It calls trick.SetAbility and
 * GetBattleCalcObj, checks trickDiv against trickAbility, and passes that entry's pow and hp with
 * false.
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
  public class Skill_T001 : SkillBase
  {
    public override void setInfo()
    {
      // ------------------------------
      //ID
      this.id = "T001";
      //type, mode
      this.type = SkillType.Passive;
      this.mode = SkillMode.Skill;
      //name
      this.name = "開幕砲弾Ｓ";
      //威力
      this.power = 0;
      //階層
      this.hierarchy = SkillBase.Hierarchy;
      //発動タイミング
      this.timing = SkillTiming.開幕;
      //コメント
      this.comment = "敵軍師団に開幕砲撃を行う。";
      //回数
      this.count = SkillBase.MAXCOUNT;
      //flag
      this.dominion = -1;
      this.index = -1;
    }

    /// <summary>
    /// dat must be a SkillBase, or the cast throws. Only these four fields are restored, so id,
    /// name and timing keep the values from setInfo.
    /// </summary>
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
        if (
            (this.trickDiv > -1)
            && (this.trickDiv < this.divFrom.battle.trickAbility.Count)
            )
        {
          // The last argument is power plus WIS_T cast to int, which truncates. With power 0 and
          // WIS_T 37.8 it is 37.
          this.btlCalc.SkillExec20A(
            this.divTo,
            this.divFrom,
            this.unitFrom,
            this.timing,
            this.id,
            this.divFrom.battle.trickAbility[this.trickDiv].pow,
            this.divFrom.battle.trickAbility[this.trickDiv].hp,
            false,
            power + (int)(this.divFrom.battle.trick.assist[this.trickDiv].WIS_T)
            );
        }
        // Reset whether or not the branch ran. -1 fails the range check, so this run's trickDiv is
        // not reused unless it is set again.
        this.trickDiv = -1;
      }
      // Nothing is ever added, so callers get an empty list.
      return ret;
    }
    #endregion

  }
}

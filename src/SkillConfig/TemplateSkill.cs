/*
 * Defines four skill classes built on the SkillBase pattern. setInfo fills fixed fields, LoadSet
 * copies power, count, dominion and index from a stored SkillBase, and GetTypeName reports the
 * runtime type name. Skill_U001, Skill_V001 and Skill_W001 set the same field values, and their
 * execCalac returns an empty list whether or not execActive is set. Skill_Z001 resolves a target
 * through SetSelectTarget and returns the list from btlCalc.SkillExecAttack. It returns null
 * instead when execActive is false or SetSelectTarget returns -1.
 */
using SkillConfig;
using System;
using System.Collections.Generic;

/// <summary>
/// テンプレート:通常スキル-実体
/// </summary>
namespace SkillConfig
{
    /// <summary>
    /// テストヒーロースキル
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_U001 : SkillBase
    {
        /// <summary>
        /// スキル初期設定
        /// </summary>
        public override void setInfo()
        {
            id = "A001";                                       //スキルID
            type = SkillType.Passive;                               //スキルタイプ
            mode = SkillMode.Skill;                                //発動タイプ
            name = "火炎砲弾";                            //スキル名称
            power = 0;                                  //スキル威力
            hierarchy = Hierarchy;                           //システム優先
            timing = SkillTiming.開幕;                     //発動条件
            comment = "敵師団に、火属性のダメージ。種族属性「炎」に対しては効果がない。障壁、結界、吸収、反射で効果が軽減される";      //解説
            count = MAXCOUNT;                               //役職スキルの使用回数制限。-1は無制限
            dominion = -1;                              //染まるスキルの領地番号。あらゆる条件より優先。
            index = -1;                                 //固有設定ユニットindex位置
        }
        /// <summary>
        /// スキル情報読み込み
        /// </summary>
        /// <param name="dat"></param>
        public override void LoadSet(object dat)
        {
            // A dat that is not a SkillBase throws InvalidCastException. Only the four fields
            // below are copied; id, name, type and timing keep their setInfo values.
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        /// <summary>
        /// スキルのタイプ名称
        /// </summary>
        /// <returns></returns>
        public override string GetTypeName()
        {
            // Gives "SkillConfig.Skill_U001" for this class, since the namespace is SkillConfig.
            return this.GetType().FullName;
        }
        /// <summary>
        /// スキル処理
        /// </summary>
        /// <returns></returns>
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            // Both paths leave res empty, so callers always get an empty list, never null.
            if (execActive)
            {

            }
            return res;
        }
    }

    /// <summary>
    /// テストヒーロースキル
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_V001 : SkillBase
    {
        /// <summary>
        /// スキル初期設定
        /// </summary>
        public override void setInfo()
        {
            id = "A001";                                       //スキルID
            type = SkillType.Passive;                               //スキルタイプ
            mode = SkillMode.Skill;                                //発動タイプ
            name = "火炎砲弾";                            //スキル名称
            power = 0;                                  //スキル威力
            hierarchy = Hierarchy;                           //システム優先
            timing = SkillTiming.開幕;                     //発動条件
            comment = "敵師団に、火属性のダメージ。種族属性「炎」に対しては効果がない。障壁、結界、吸収、反射で効果が軽減される";      //解説
            count = MAXCOUNT;                               //役職スキルの使用回数制限。-1は無制限
            dominion = -1;                              //染まるスキルの領地番号。あらゆる条件より優先。
            index = -1;                                 //固有設定ユニットindex位置
        }
        /// <summary>
        /// スキル情報読み込み
        /// </summary>
        /// <param name="dat"></param>
        public override void LoadSet(object dat)
        {
            // Same copy rule as Skill_U001.
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        /// <summary>
        /// スキルのタイプ名称
        /// </summary>
        /// <returns></returns>
        public override string GetTypeName()
        {
            // Gives "SkillConfig.Skill_V001".
            return this.GetType().FullName;
        }
        /// <summary>
        /// スキル処理
        /// </summary>
        /// <returns></returns>
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            // As in Skill_U001, the result is empty in both cases.
            if (execActive)
            {

            }
            return res;
        }
    }

    /// <summary>
    /// テストヒーロースキル
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_W001 : SkillBase
    {
        /// <summary>
        /// スキル初期設定
        /// </summary>
        public override void setInfo()
        {
            id = "A001";                                       //スキルID
            type = SkillType.Passive;                               //スキルタイプ
            mode = SkillMode.Skill;                                //発動タイプ
            name = "火炎砲弾";                            //スキル名称
            power = 0;                                  //スキル威力
            hierarchy = Hierarchy;                           //システム優先
            timing = SkillTiming.開幕;                     //発動条件
            comment = "敵師団に、火属性のダメージ。種族属性「炎」に対しては効果がない。障壁、結界、吸収、反射で効果が軽減される";      //解説
            count = MAXCOUNT;                               //役職スキルの使用回数制限。-1は無制限
            dominion = -1;                              //染まるスキルの領地番号。あらゆる条件より優先。
            index = -1;                                 //固有設定ユニットindex位置
        }
        /// <summary>
        /// スキル情報読み込み
        /// </summary>
        /// <param name="dat"></param>
        public override void LoadSet(object dat)
        {
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        /// <summary>
        /// スキルのタイプ名称
        /// </summary>
        /// <returns></returns>
        public override string GetTypeName()
        {
            // Gives "SkillConfig.Skill_W001".
            return this.GetType().FullName;
        }
        /// <summary>
        /// スキル処理
        /// </summary>
        /// <returns></returns>
        public override List<string> execCalac()
        {
            List<string> res = new List<string>();
            // As in Skill_U001, the result is empty in both cases.
            if (execActive)
            {

            }
            return res;
        }
    }

    /// <summary>
    /// ヒーロー攻撃
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_Z001 : SkillBase
    {
        /// <summary>
        /// スキル初期設定
        /// </summary>
        public override void setInfo()
        {
            id = "Z001";                                       //スキルID
            // Passive9 with ラウンド timing sets this class apart from the three classes above, which
            // use Passive with 開幕.
            type = SkillType.Passive9;                               //スキルタイプ
            mode = SkillMode.Skill;                                //発動タイプ
            name = "攻撃";                            //スキル名称
            power = 0;                                  //スキル威力
            hierarchy = Hierarchy;                           //システム優先
            timing = SkillTiming.ラウンド;                     //発動条件
            comment = "敵を攻撃する";                                //解説
            count = MAXCOUNT;                               //役職スキルの使用回数制限。-1は無制限
            dominion = -1;                              //染まるスキルの領地番号。あらゆる条件より優先。
            index = -1;                                 //固有設定ユニットindex位置
        }
        /// <summary>
        /// スキル情報読み込み
        /// </summary>
        /// <param name="dat"></param>
        public override void LoadSet(object dat)
        {
            // Same copy rule as the other classes; a non-SkillBase dat throws
            // InvalidCastException.
            SkillBase temp = (SkillBase)dat;
            power = temp.power;
            count = temp.count;
            dominion = temp.dominion;
            index = temp.index;
        }
        /// <summary>
        /// スキルのタイプ名称
        /// </summary>
        /// <returns></returns>
        public override string GetTypeName()
        {
            return this.GetType().FullName;
        }
        /// <summary>
        /// スキル処理
        /// </summary>
        /// <returns></returns>
        public override List<string> execCalac()
        {
            // Unlike every other skill shown, this one returns null rather than an empty list on
            // its inactive and no-target paths, so callers must check for null before using the
            // result.
            if (execActive)
            {
                GetBattleCalcObj();
                DataSet.DivisionData defD;
                List<DataSet.UnitData> defL;
                // This SetSelectTarget call takes the attacker's location and the opposing
                // division divTo, and passes no timing. The target table is Enemy2PlayerTarget
                // unless divTo.dominions is PlayerTerritory, in which case it is
                // Player2EnemyTarget. The test is on divTo here, whereas the tactics skills test
                // divFrom against Wilderness.
                if (divFrom.SetSelectTarget(unitFrom.location, divTo, divTo.dominions != DataSet.DominionData.Dominion.PlayerTerritory ? btlCalc.Enemy2PlayerTarget : btlCalc.Player2EnemyTarget, out defD, out defL) != -1)
                {
                    // defD and defL are read only after SetSelectTarget returned a value other
                    // than -1. The list from SkillExecAttack is returned as is.
                    return btlCalc.SkillExecAttack(divFrom, defD, unitFrom, defL);
                }
                else
                {
                    // A -1 from SetSelectTarget yields null, not an empty list.
                    return null;
                }
            }
            else
            {
                // The inactive path also returns null.
                return null;
            }
        }
    }
}

/*
 * Defines battle skills as SkillBase subclasses, one per skill id (H010 to H016, H101 to H113,
 * I001 to I013), each marked Serializable and SkillClassSetup. Every class runs the same cycle.
 * setInfo fills in the fixed definition with power 0. LoadSet then overwrites power, count,
 * dominion and index from a saved SkillBase. execCalac, only while execActive is true, writes into
 * the matching Calc field on unitFrom.battle. Most skills add power there, so several active
 * skills on one unit sum. Five set a field to 1 as a flag, and eight write nothing. GetTypeName
 * reports the runtime class's full name.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace SkillConfig
{

    #region スキルLv2

    /// <summary>
    /// Skill H010 is a Passive2 skill timed 計算時. Its only battle effect is adding its power to
    /// CalcH010 on the owning unit's battle data. The other methods give it a definition, restore
    /// saved values and report its class name.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H010 : SkillBase
    {
        /// <summary>
        /// Puts the instance back to its definition: power is 0, count is MAXCOUNT, and dominion
        /// and index are -1. An instance that has only been through setInfo therefore adds 0 in
        /// execCalac until LoadSet supplies a saved power.
        /// </summary>
        public override void setInfo()
        {
            id = "H010";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "防御削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "１回の攻撃ごとに、敵の防御値を削減する。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Casts the argument to SkillBase, so any other type throws InvalidCastException, and null
        /// throws NullReferenceException at buf.power. Only the four per-instance values are
        /// copied. id, type, mode, name, hierarchy, timing and comment keep whatever this instance
        /// already holds, so they carry the H010 definition only if setInfo has run on it.
        /// </summary>
        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        /// <summary>
        /// Uses the runtime type rather than a fixed string, giving SkillConfig.Skill_H010 here.
        /// The identical body in every class yields that class's own name.
        /// </summary>
        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Adds power into CalcH010 rather than assigning it, so every active H010 instance on the
        /// same unit stacks: powers 3 and 5 raise the total by 8. This method only ever adds and
        /// never clears the field. It returns null in both branches, so callers get no message list
        /// from this skill.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH010 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H011 has the same shape as H010 but accumulates into CalcH011. The two skills build
    /// separate totals even on the same unit.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H011 : SkillBase
    {
        public override void setInfo()
        {
            id = "H011";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "速度削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "１回の攻撃ごとに、敵の速度値を削減する。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// As in every class here, only power, count, dominion and index come from the saved
        /// object. A dat that is not a SkillBase makes the cast throw.
        /// </summary>
        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// When execActive is false the field is left untouched. When power is still 0 from
        /// setInfo, the add runs but changes nothing.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH011 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H012, again Passive2 at 計算時, totals its power into CalcH012.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H012 : SkillBase
    {
        public override void setInfo()
        {
            id = "H012";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "知力削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "１回の攻撃ごとに、敵の知力値を削減する。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Returns null whether or not it fired, so a caller cannot tell from the return value
        /// whether CalcH012 changed.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH012 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H013 is Passive2 at 計算時 like H010 to H012 and adds into CalcH013. H113 further down
    /// carries the same name and description but writes no battle field.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H013 : SkillBase
    {
        public override void setInfo()
        {
            id = "H013";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "吸血攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "ダメージを与えたとき、自己HP現在値のスキル％分を回復";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Power is added unchanged; no percentage or HP value is computed in this method.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH013 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Unlike the Passive2 skills before it, H014 is typed Passive with ラウンド timing. Its execCalac
    /// sets a flag instead of summing power.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H014 : SkillBase
    {
        public override void setInfo()
        {
            id = "H014";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "複数異常";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "状態異常攻撃を攻撃対象全てに発生させる";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Assigns 1 instead of adding power. The flag reads the same whether one or several H014
        /// skills are active and whatever power LoadSet copied, so power has no effect in this
        /// method.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH014 = 1;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H015 is a flag skill like H014, but timed 計算時 instead of ラウンド.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H015 : SkillBase
    {
        public override void setInfo()
        {
            id = "H015";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "反撃異常";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "状態異常攻撃を反撃対象に発生させる";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Repeated active calls leave CalcH015 at 1, so the number of active H015 instances does
        /// not change the result.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH015 = 1;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H016 is Passive at 計算時, but unlike H014 and H015 it sums power into CalcH016, so its
    /// effect scales with the loaded power.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H016 : SkillBase
    {
        public override void setInfo()
        {
            id = "H016";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "強制異常";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "攻撃対象の種族・スキル等の異常耐性を稀に無視。魅了・封印・吸血は含まず";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Two active H016 instances with powers 10 and 15 raise CalcH016 by 25 between them. A
        /// single instance called twice adds its power twice.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH016 += power;
            }
            return null;
        }
    }
    #endregion

    #region スキルLv3

    /// <summary>
    /// Skill H101 is Passive2 with ラウンド timing. Its execCalac touches no battle field, so none of
    /// its loaded values reach unitFrom.battle from this class.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H101 : SkillBase
    {
        public override void setInfo()
        {
            id = "H101";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "愚者の嘘";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "敵師団全体のスキルを、スキル値分削除させる。師団内で、最大値が適用される";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Builds and returns a new empty list on each call. The execActive test has no body, so
        /// the result is identical whether the skill is active or not. Callers receive an empty,
        /// non-null list here, unlike the null returned by the accumulating skills, which matters
        /// to any caller that treats the two differently.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> str = new List<string>();
            if (execActive == true)
            {
            }
            return str;
        }
    }

    /// <summary>
    /// Skill H103 is Passive2 and the only class in this file timed 継続. It accumulates its power
    /// into CalcH103.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H103 : SkillBase
    {
        public override void setInfo()
        {
            id = "H103";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "毒化攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.継続;
            comment = "敵に毒を与え、継続的に毒ダメージを与える。「死・毒・超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Follows the plain add-when-active pattern with no count check, so every active call
        /// stacks power again.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH103 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H104 is Passive2 at 計算時. Unlike the other accumulating skills, it gates its add on
    /// count.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H104 : SkillBase
    {
        public override void setInfo()
        {
            id = "H104";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "麻痺攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "麻痺値を敵に与え、２たまると１行動スタン。「雷・超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// count is restored here, and execCalac fires only while count equals MAXCOUNT. A saved
        /// count below MAXCOUNT therefore leaves this skill unable to add its power until count is
        /// set back to MAXCOUNT.
        /// </summary>
        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Fires at most once per full count. The first active call with count at MAXCOUNT adds
        /// power to CalcH104 and decrements count, so later calls fail the equality test and add
        /// nothing. Example: with power 2, the first call raises CalcH104 by 2 and leaves count at
        /// MAXCOUNT - 1; a second call changes neither value.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true && count == MAXCOUNT)
            {
                unitFrom.battle.CalcH104 += power;
                // Decrementing after the add is what makes the gate one-shot. Without it every
                // active call would stack power again, like the other accumulating skills.
                count--;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H105 is the only class here with mode SkillMode.enemy and the only one timed オール. Like
    /// H014 it sets a flag rather than summing.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H105 : SkillBase
    {
        public override void setInfo()
        {
            id = "H105";
            type = SkillType.Passive;
            mode = SkillMode.enemy;
            name = "呪の一撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "敵に呪いを与え、回復を阻害する。「神・超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Writes 1 regardless of power, so repeated active calls leave CalcH105 unchanged after
        /// the first.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH105 = 1;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H106 is Passive2 at 計算時. It accumulates like H010 but also changes its own count
    /// depending on power.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H106 : SkillBase
    {
        public override void setInfo()
        {
            id = "H106";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "魅了攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "ダメージ後、「男か女」を所持し、敵が逆の種族を所持時、魅了する。「炎・超」無効";
            // The only class in this file that starts count at 2 instead of MAXCOUNT. LoadSet
            // still replaces this value with the saved count.
            count = 2;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Adds power on every active call; unlike H104, there is no count gate before the add.
        /// When power exceeds 1 it also sets count to 0, and power of 1 or less leaves count as it
        /// was. Example: power 2 raises CalcH106 by 2 and count becomes 0; power 1 raises it by 1
        /// and count stays 2 after setInfo.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH106 += power;
                if (power > 1)
                {
                    count = 0;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H107 is a Passive flag skill at 計算時. execCalac sets CalcH107 to 1 and ignores power.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H107 : SkillBase
    {
        public override void setInfo()
        {
            id = "H107";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "封印攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "ダメージ後、対象に継続効果を封印する効果を与える。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// The assignment is idempotent, so calling this more than once per calculation gives the
        /// same CalcH107.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH107 = 1;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H108 is another Passive flag skill at 計算時. CalcH108 is assigned 1, so the power copied
    /// by LoadSet has no effect in execCalac.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H108 : SkillBase
    {
        public override void setInfo()
        {
            id = "H108";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "解除攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "活性・指揮などの能力値上昇効果を解除する状態異常を付与。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH108 = 1;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H109 is typed Passive rather than Passive2 like H110 to H112, yet it still sums power
    /// into CalcH109 at 計算時.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H109 : SkillBase
    {
        public override void setInfo()
        {
            id = "H109";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "攻撃削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "１回の攻撃ごとに、敵の攻撃値を削減する。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Stacks like H010: each active instance adds its full power to the same CalcH109 field.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH109 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H110 has the same name and description as H010 and the same type and timing, but its
    /// own accumulator.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H110 : SkillBase
    {
        public override void setInfo()
        {
            id = "H110";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "防御削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "１回の攻撃ごとに、敵の防御値を削減する。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Writes CalcH110, not CalcH010. An H010 and an H110 on the same unit keep two separate
        /// totals even though their name and comment match.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH110 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H111 pairs with H011 in name and description but totals into CalcH111.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H111 : SkillBase
    {
        public override void setInfo()
        {
            id = "H111";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "速度削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "１回の攻撃ごとに、敵の速度値を削減する。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH111 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H112 pairs with H012 in name and description but totals into CalcH112.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H112 : SkillBase
    {
        public override void setInfo()
        {
            id = "H112";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "知力削減";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "１回の攻撃ごとに、敵の知力値を削減する。「超」無効";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcH112 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill H113 shares H013's name and description but is timed ラウンド instead of 計算時, and its
    /// execCalac writes nothing.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_H113 : SkillBase
    {
        public override void setInfo()
        {
            id = "H113";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "吸血攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "ダメージを与えたとき、自己HP現在値のスキル％分を回復";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Like H101, this returns a fresh empty list whether or not execActive is set, and leaves
        /// unitFrom.battle untouched.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> str = new List<string>();
            if (execActive == true)
            {
            }
            return str;
        }
    }
    #endregion

    #region スキルLv4

    /// <summary>
    /// Skill I001 is typed Passive with ラウンド timing. Its execCalac has an empty active branch and
    /// returns null, so it writes no battle field.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I001 : SkillBase
    {
        public override void setInfo()
        {
            id = "I001";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "貫通攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "ターゲットの前後の敵も同時に攻撃する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Returns null in every case, matching the accumulating skills' return even though nothing
        /// is written.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {

            }
            return null;
        }
    }

    /// <summary>
    /// Skill I002 has the same type, timing and empty execCalac as I001, so only its id, name and
    /// description differ.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I002 : SkillBase
    {
        public override void setInfo()
        {
            id = "I002";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "扇形攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "ターゲットと同じ列にいる敵を全て攻撃";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
            }
            return null;
        }
    }

    /// <summary>
    /// Skill I003 is Passive at ラウンド. It returns a new empty list rather than null and writes no
    /// battle field.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I003 : SkillBase
    {
        public override void setInfo()
        {
            id = "I003";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "十字攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "ターゲットと同じ列と前後の敵を全て攻撃";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// A new list is allocated on every call even though nothing is ever added to it.
        /// </summary>
        public override List<string> execCalac()
        {
            List<string> str = new List<string>();
            if (execActive == true)
            {
            }
            return str;
        }
    }

    /// <summary>
    /// Skill I004 matches I003: Passive at ラウンド, with an empty list returned and no battle field
    /// written.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I004 : SkillBase
    {
        public override void setInfo()
        {
            id = "I004";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "全域攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "敵師団全てを攻撃";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            List<string> str = new List<string>();
            if (execActive == true)
            {
            }
            return str;
        }
    }

    /// <summary>
    /// Skill I005 is the first Passive1 skill in this file. It adds power into CalcI005 at ラウンド
    /// timing.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I005 : SkillBase
    {
        public override void setInfo()
        {
            id = "I005";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "側面攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "敵フォースを削り、後列の敵も狙える。敵のイベイド値を減らす";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// With two active I005 instances of power 4 each, CalcI005 rises by 8. An inactive
        /// instance adds nothing.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcI005 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill I006 is Passive1 at ラウンド but, unlike I005, its execCalac writes nothing and returns
    /// null.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I006 : SkillBase
    {
        public override void setInfo()
        {
            id = "I006";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "遠隔攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "敵後列を狙え、反撃を受けない。夜は後列を狙えない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {

            }
            return null;
        }
    }

    /// <summary>
    /// Skill I007 is Passive at ラウンド with an empty active branch. Its power is loaded by LoadSet
    /// but not used in execCalac.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I007 : SkillBase
    {
        public override void setInfo()
        {
            id = "I007";
            type = SkillType.Passive;
            mode = SkillMode.Skill;
            name = "確率追撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "性能値の確率で追加攻撃が発生する。100％を超えた分は確定で攻撃が追加される";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
            }
            return null;
        }
    }

    /// <summary>
    /// Skill I008 is Passive1 at 計算時 and sums power into CalcI008.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I008 : SkillBase
    {
        public override void setInfo()
        {
            id = "I008";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "必殺増加";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "攻撃・反撃時に性能値分、クリティカル発生％が増加";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// The add is unconditional beyond execActive, so every active call contributes its power
        /// again.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcI008 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill I009 is Passive1 at 計算時 and sums power into CalcI009.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I009 : SkillBase
    {
        public override void setInfo()
        {
            id = "I009";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "反撃倍加";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "反撃時に性能値分、ダメージ倍率が増加";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcI009 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill I010 is Passive1 at 計算時 and sums power into CalcI010. Its single field is the only
    /// battle value this class touches.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I010 : SkillBase
    {
        public override void setInfo()
        {
            id = "I010";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "次元斬撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "遠隔攻撃・カブト割・パリングと同等の効果＋敵の竜鱗守護とパリングを無効化する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcI010 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill I011 is Passive1 at 計算時 and sums power into CalcI011.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I011 : SkillBase
    {
        public override void setInfo()
        {
            id = "I011";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "致命必殺";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "クリティカル時の与ダメージが増加";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcI011 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill I012 is Passive1 but timed ラウンド. Unlike the 計算時 Passive1 skills around it, it still
    /// accumulates, into CalcI012.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I012 : SkillBase
    {
        public override void setInfo()
        {
            id = "I012";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "カブト割";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.ラウンド;
            comment = "攻撃時に性能値％、敵の防御値を無視する";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcI012 += power;
            }
            return null;
        }
    }

    /// <summary>
    /// Skill I013 is Passive1 at 計算時 and sums power into CalcI013.
    /// </summary>
    [Serializable]
    [SkillClassSetup]
    public class Skill_I013 : SkillBase
    {
        public override void setInfo()
        {
            id = "I013";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "自決自爆";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算時;
            comment = "死亡時に残ＨＰ量で敵に自爆ダメージ。継続効果では発動できない";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(object dat)
        {
            SkillBase buf = (SkillBase)dat;
            this.power = buf.power;
            this.count = buf.count;
            this.dominion = buf.dominion;
            this.index = buf.index;
        }

        public override String GetTypeName()
        {
            return GetType().FullName;
        }

        /// <summary>
        /// Adds power while active and returns null. As with every accumulating skill here, the
        /// field is never reset by this method.
        /// </summary>
        public override List<string> execCalac()
        {
            if (execActive == true)
            {
                unitFrom.battle.CalcI013 += power;
            }
            return null;
        }
    }
    #endregion
}

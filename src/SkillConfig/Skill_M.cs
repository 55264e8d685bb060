/*
 * Defines the passive skills M001–M005. They mirror the L tribe skills but call SkillExec13A, and
 * their descriptions say the boost is a percentage. setInfo fills fixed values, and LoadSet
 * restores power, count, dominion and index from a saved SkillBase. Only when execActive is true
 * does execCalac fetch the calculator with GetBattleCalcObj and pass STRTRIBE entries 0 to 4 in id
 * order. Each execCalac returns null.
 */
using UnityEngine;

namespace SkillConfig
{
    /// <summary>
    /// Percentage tribe passive. M002 to M005 share this shape and differ only in id, texts and
    /// STRTRIBE entry.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M001 : SkillBase
    {
        /// <summary>
        /// power starts at 0 here too; the power that reaches SkillExec13A is whatever LoadSet
        /// copied in.
        /// </summary>
        public override void setInfo()
        {
            id = "M001";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "男性指揮";
            power = 0;
            hierarchy = Skill_M001.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            // Besides calling SkillExec13A instead of SkillExec12A, the ％ in this description is
            // the only visible difference from the L tribe boosts.
            comment = "種族「男」を持つ味方の各能力値を％で強化する。（所持者は無効）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
			index = -1;
		}

        /// <summary>
        /// Restores power, count, dominion and index from the saved skill. A non-SkillBase dat
        /// throws at the cast, and a null one throws on the first field read.
        /// </summary>
        public override void LoadSet(System.Object dat)
        {
            SkillBase load = (SkillBase)dat;
            power = load.power;
            count = load.count;
            dominion = load.dominion;
			index = load.index;
		}

        public override string GetTypeName()
        {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Returns null on both paths; when execActive is false the calculator is never fetched.
        /// </summary>
        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                GetBattleCalcObj();
                // Entry 0 starts the STRTRIBE range used here. The L tribe skills begin at entry
                // 7, so the M and L skills read different parts of the same table.
                btlCalc.SkillExec13A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[0]);
            }
            return null;
        }
    }

    /// <summary>
    /// Percentage passive whose description names the 女 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M002 : SkillBase
    {
        public override void setInfo()
        {
            id = "M002";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "女性指揮";
            power = 0;
            hierarchy = Skill_M002.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「女」を持つ味方の各能力値を％で強化する。（所持者は無効）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(System.Object dat)
        {
            SkillBase load = (SkillBase)dat;
            power = load.power;
            count = load.count;
            dominion = load.dominion;
            index = load.index;
        }

        public override string GetTypeName()
        {
            return this.GetType().FullName;
        }

        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                GetBattleCalcObj();
                // Entry 1, described as the 女 tribe.
                btlCalc.SkillExec13A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[1]);
            }
            return null;
        }
    }

    /// <summary>
    /// Percentage passive whose description names the 人 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M003 : SkillBase
    {
        public override void setInfo()
        {
            id = "M003";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "人間指揮";
            power = 0;
            hierarchy = Skill_M003.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「人」を持つ味方の各能力値を％で強化する。（所持者は無効）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(System.Object dat)
        {
            SkillBase load = (SkillBase)dat;
            power = load.power;
            count = load.count;
            dominion = load.dominion;
            index = load.index;
        }

        public override string GetTypeName()
        {
            return this.GetType().FullName;
        }

        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                GetBattleCalcObj();
                // Entry 2, described as the 人 tribe.
                btlCalc.SkillExec13A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[2]);
            }
            return null;
        }
    }

    /// <summary>
    /// Percentage passive whose description names the 魔 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M004 : SkillBase
    {
        public override void setInfo()
        {
            id = "M004";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "魔族指揮";
            power = 0;
            hierarchy = Skill_M004.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「魔」を持つ味方の各能力値を％で強化する。（所持者は無効）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(System.Object dat)
        {
            SkillBase load = (SkillBase)dat;
            power = load.power;
            count = load.count;
            dominion = load.dominion;
            index = load.index;
        }

        public override string GetTypeName()
        {
            return this.GetType().FullName;
        }

        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                GetBattleCalcObj();
                // Entry 3, described as the 魔 tribe.
                btlCalc.SkillExec13A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[3]);
            }
            return null;
        }
    }

    /// <summary>
    /// Percentage passive whose description names the 神 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_M005 : SkillBase
    {
        public override void setInfo()
        {
            id = "M005";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "神族指揮";
            power = 0;
            hierarchy = Skill_M005.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「神」を持つ味方の各能力値を％で強化する。（所持者は無効）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override void LoadSet(System.Object dat)
        {
            SkillBase load = (SkillBase)dat;
            power = load.power;
            count = load.count;
            dominion = load.dominion;
            index = load.index;
        }

        public override string GetTypeName()
        {
            return this.GetType().FullName;
        }

        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                GetBattleCalcObj();
                // Entry 4, described as the 神 tribe; M001–M005 pass entries 0 to 4 in id order.
                btlCalc.SkillExec13A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[4]);
            }
            return null;
        }
    }
}

/*
 * Defines the passive skills L008–L020, L030–L034 and L040–L045. Each is a SkillBase subclass
 * whose setInfo fills fixed identity and default values, and whose LoadSet then overwrites power,
 * count, dominion and index from a saved SkillBase. In battle, execCalac does nothing unless
 * execActive is true; otherwise it calls GetBattleCalcObj and hands the holder's division and
 * unit, power, name and id to one routine on btlCalc. Three routines are used: SkillExec12A with a
 * STRTRIBE entry (or null for L030), SkillExec12B with a number equal to the id's digits, and
 * SkillExec12C with an element index from 0 to 5. Every execCalac returns null, and no class
 * declares fields of its own beyond the inherited ones.
 */
using UnityEngine;

namespace SkillConfig
{
    /// <summary>
    /// Tribe-boost passive. L008 through L020 share this shape and differ only in id, name,
    /// description and the STRTRIBE entry given to SkillExec12A.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L008 : SkillBase
    {
        /// <summary>
        /// Sets the fixed identity of the skill. power starts at 0, and dominion and index at -1,
        /// and they stay so until LoadSet copies saved values in. An instance that never passes
        /// through LoadSet therefore reaches SkillExec12A with power 0.
        /// </summary>
        public override void setInfo()
        {
            id = "L008";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "海洋活性";
            power = 0;
            // Hierarchy is read through this class's own name, but no member of that name is
            // declared in the class itself, so it resolves to an inherited static member.
            hierarchy = Skill_L008.Hierarchy;
            // オール is kept as the enum member name as it stands; every skill in these files uses
            // this same timing.
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「海」を持つ味方の能力値を強化する。（所持者は無効）";
            // count begins at SkillBase.MAXCOUNT, and LoadSet later replaces it with the saved
            // count. setInfo must run before LoadSet for the saved value to win.
            count = SkillBase.MAXCOUNT;
            dominion = -1;
			// dominion and index stay -1 until LoadSet; no other method in these classes assigns
			// them.
			index = -1;
		}

        /// <summary>
        /// Restores only the four per-instance values. id, name, type, mode, timing, hierarchy and
        /// comment keep whatever setInfo set, so saved data cannot rename or retype a skill, and
        /// setInfo is expected to have run first.
        /// </summary>
        public override void LoadSet(System.Object dat)
        {
            // The cast throws InvalidCastException when dat is not a SkillBase. A null dat passes
            // the cast but makes the next line throw NullReferenceException.
            SkillBase load = (SkillBase)dat;
            power = load.power;
            count = load.count;
            dominion = load.dominion;
			index = load.index;
		}

        /// <summary>
        /// Built from the runtime type, so this class returns SkillConfig.Skill_L008. Every class
        /// in these files returns its own full name the same way.
        /// </summary>
        public override string GetTypeName()
        {
            return this.GetType().FullName;
        }

        /// <summary>
        /// Battle hook. When execActive is false nothing runs and btlCalc is never fetched; on both
        /// paths the result is null, so callers receive no string list from these skills.
        /// </summary>
        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                // Called right before btlCalc is used; every execCalac in these files keeps this
                // order.
                GetBattleCalcObj();
                // Entry 7 of STRTRIBE is the tribe filter here. The description names the 海 tribe
                // and excludes the holder, but nothing in this class checks either rule, so both
                // rest on SkillExec12A.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[7]);
            }
            return null;
        }
    }

    /// <summary>
    /// Same shape as L008; only the id, the texts and the STRTRIBE entry change.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L009 : SkillBase
    {
        public override void setInfo()
        {
            id = "L009";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "竜族活性";
            power = 0;
            hierarchy = Skill_L009.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「竜」を持つ味方の能力値を強化する。（所持者は無効）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Copies the same four values as every other LoadSet here. The power that reaches
        /// SkillExec12A is therefore whatever the saved skill held, since setInfo leaves it at 0.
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

        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                GetBattleCalcObj();
                // Uses entry 9 while L010 uses 8, so the table order and the id order differ here.
                // When adding tribe skills, match the entry to the description, not to the id.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[9]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 器 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L010 : SkillBase
    {
        public override void setInfo()
        {
            id = "L010";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "器兵活性";
            // setInfo leaves power at 0; the value passed in battle is only ever the one LoadSet
            // copies.
            power = 0;
            hierarchy = Skill_L010.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「器」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 8, with the 器 description. From L011 on, the entry rises by one per id: 10
                // at L011 through 19 at L020.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[8]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 死 tribe; same flow as L008.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L011 : SkillBase
    {
        public override void setInfo()
        {
            id = "L011";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "死者活性";
            power = 0;
            hierarchy = Skill_L011.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「死」を持つ味方の能力値を強化する。（所持者は無効）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Reads all four values from one cast object, so dat must already hold this skill's saved
        /// state; values from another skill's data would be copied just the same.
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

        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                GetBattleCalcObj();
                // Entry 10, described as the 死 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[10]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 蟲 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L012 : SkillBase
    {
        public override void setInfo()
        {
            id = "L012";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "蟲族活性";
            power = 0;
            hierarchy = Skill_L012.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「蟲」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 11, described as the 蟲 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[11]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 炎 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L013 : SkillBase
    {
        public override void setInfo()
        {
            id = "L013";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "炎霊活性";
            power = 0;
            hierarchy = Skill_L013.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「炎」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 12, described as the 炎 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[12]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 雷 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L014 : SkillBase
    {
        public override void setInfo()
        {
            id = "L014";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "雷霊活性";
            power = 0;
            hierarchy = Skill_L014.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「雷」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 13, described as the 雷 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[13]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 氷 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L015 : SkillBase
    {
        public override void setInfo()
        {
            id = "L015";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "氷霊活性";
            power = 0;
            hierarchy = Skill_L015.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「氷」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 14, described as the 氷 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[14]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 毒 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L016 : SkillBase
    {
        public override void setInfo()
        {
            id = "L016";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "毒性活性";
            power = 0;
            hierarchy = Skill_L016.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「毒」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 15, described as the 毒 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[15]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 飛 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L017 : SkillBase
    {
        public override void setInfo()
        {
            id = "L017";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "飛行活性";
            power = 0;
            hierarchy = Skill_L017.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「飛」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 16, described as the 飛 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[16]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 騎 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L018 : SkillBase
    {
        public override void setInfo()
        {
            id = "L018";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "騎士活性";
            power = 0;
            hierarchy = Skill_L018.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「騎」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 17, described as the 騎 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[17]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 夜 tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L019 : SkillBase
    {
        public override void setInfo()
        {
            id = "L019";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "夜行活性";
            power = 0;
            hierarchy = Skill_L019.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「夜」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 18, described as the 夜 tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[18]);
            }
            return null;
        }
    }

    /// <summary>
    /// Passive whose description names the 超 tribe; the last of the tribe group.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L020 : SkillBase
    {
        public override void setInfo()
        {
            id = "L020";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "超越活性";
            power = 0;
            hierarchy = Skill_L020.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "種族「超」を持つ味方の能力値を強化する。（所持者は無効）";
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
                // Entry 19, the highest STRTRIBE index used in this file, described as the 超
                // tribe.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[19]);
            }
            return null;
        }
    }


    /// <summary>
    /// Division-wide passive. It takes the same SkillExec12A route as the tribe skills but gives no
    /// tribe.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L030 : SkillBase
    {
        public override void setInfo()
        {
            id = "L030";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "師団活性";
            power = 0;
            hierarchy = Skill_L030.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            // The description says all four stats of every ally rise by the power value, with the
            // holder excluded.
            comment = "味方の４種ステータスを性能値の数値分強化する。（所持者は無効）";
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
                // null stands where L008–L020 pass a STRTRIBE entry. How a null tribe is treated
                // is decided inside SkillExec12A, so keep the two in step if either changes.
                btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, null);
            }
            return null;
        }
    }

	/// <summary>
	/// Formation passives L031–L034 go through SkillExec12B instead of SkillExec12A and take a
	/// number in place of a tribe string.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_L031 : SkillBase
	{
		public override void setInfo()
		{
			id = "L031";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "攻撃布陣";
			power = 0;
			hierarchy = Skill_L031.Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			// The description sets a condition: at least four units of the holder's own division
			// alive. Nothing in this class counts units, so the condition lives wherever
			// SkillExec12B handles it.
			comment = "ユニットの攻撃値を強化する。（自師団ユニットが４体以上生存している）";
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

				// 31 equals the id's digits. Besides id and name, it is the only argument that
				// differs among L031–L034, whose descriptions name attack, defence, speed and
				// intelligence in that order.
				btlCalc.SkillExec12B(divFrom, unitFrom, power, name, id, 31);
			}
			return null;
		}
	}

	/// <summary>
	/// Defence formation passive; same flow as L031.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_L032 : SkillBase
	{
		public override void setInfo()
		{
			id = "L032";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "防御布陣";
			power = 0;
			hierarchy = Skill_L032.Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			// Only this description adds a cover effect (庇う), yet the call differs from L031's
			// just in id, name and the number passed.
			comment = "ユニットの防御値を強化する。（自師団ユニットが４体以上生存している）庇う効果あり";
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

				// Passes 32, the id's digits, for the defence description.
				btlCalc.SkillExec12B(divFrom, unitFrom, power, name, id, 32);
			}
			return null;
		}
	}

	/// <summary>
	/// Speed formation passive; same flow as L031.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_L033 : SkillBase
	{
		public override void setInfo()
		{
			id = "L033";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "速度布陣";
			power = 0;
			hierarchy = Skill_L033.Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "ユニットの速度値を強化する。（自師団ユニットが４体以上生存している）";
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

				// Passes 33, the id's digits, for the speed description.
				btlCalc.SkillExec12B(divFrom, unitFrom, power, name, id, 33);
			}
			return null;
		}
	}

	/// <summary>
	/// Intelligence formation passive; same flow as L031.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_L034 : SkillBase
	{
		public override void setInfo()
		{
			id = "L034";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "知力布陣";
			power = 0;
			hierarchy = Skill_L034.Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "ユニットの知力値を強化する。（自師団ユニットが４体以上生存している）";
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

				// Passes 34, the id's digits, for the intelligence description.
				btlCalc.SkillExec12B(divFrom, unitFrom, power, name, id, 34);
			}
			return null;
		}
	}



	/// <summary>
	/// Element passives L040–L045 call SkillExec12C with a plain integer index instead of a
	/// STRTRIBE string.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]
    public class Skill_L040 : SkillBase
    {
        public override void setInfo()
        {
            id = "L040";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "火属活性";
            power = 0;
            hierarchy = Skill_L040.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            // Unlike the tribe skills, this description keys on 加護 rather than 種族.
            comment = "加護「火」を持つ味方の各能力値を強化する。（所持者は無効）";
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
                // 0 goes with 火. Across L040–L045, indices 0 to 5 follow the description order 火,
                // 水, 風, 土, 光, 闇.
                btlCalc.SkillExec12C(divFrom, unitFrom, power, name, id, 0);
            }
            return null;
        }
    }

    /// <summary>
    /// Element passive for 水; same flow as L040.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L041 : SkillBase
    {
        public override void setInfo()
        {
            id = "L041";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "水属活性";
            power = 0;
            hierarchy = Skill_L041.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "加護「水」を持つ味方の各能力値を強化する。（所持者は無効）";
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
                // Index 1, described as 水.
                btlCalc.SkillExec12C(divFrom, unitFrom, power, name, id, 1);
            }
            return null;
        }
    }

    /// <summary>
    /// Element passive for 風; same flow as L040.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L042 : SkillBase
    {
        public override void setInfo()
        {
            id = "L042";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "風属活性";
            power = 0;
            hierarchy = Skill_L042.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "加護「風」を持つ味方の各能力値を強化する。（所持者は無効）";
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
                // Index 2, described as 風.
                btlCalc.SkillExec12C(divFrom, unitFrom, power, name, id, 2);
            }
            return null;
        }
    }

    /// <summary>
    /// Element passive for 土; same flow as L040.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L043 : SkillBase
    {
        public override void setInfo()
        {
            id = "L043";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "土属活性";
            power = 0;
            hierarchy = Skill_L043.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "加護「土」を持つ味方の各能力値を強化する。（所持者は無効）";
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
                // Index 3, described as 土.
                btlCalc.SkillExec12C(divFrom, unitFrom, power, name, id, 3);
            }
            return null;
        }
    }

    /// <summary>
    /// Element passive for 光; same flow as L040.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L044 : SkillBase
    {
        public override void setInfo()
        {
            id = "L044";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "光属活性";
            power = 0;
            hierarchy = Skill_L044.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "加護「光」を持つ味方の各能力値を強化する。（所持者は無効）";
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
                // Index 4, described as 光.
                btlCalc.SkillExec12C(divFrom, unitFrom, power, name, id, 4);
            }
            return null;
        }
    }

    /// <summary>
    /// Element passive for 闇; the last class in this file.
    /// </summary>
    [System.Serializable]
    [SkillClassSetup]
    public class Skill_L045 : SkillBase
    {
        public override void setInfo()
        {
            id = "L045";
            type = SkillBase.SkillType.Passive;
            mode = SkillBase.SkillMode.Skill;
            name = "闇属活性";
            power = 0;
            hierarchy = Skill_L045.Hierarchy;
            timing = SkillBase.SkillTiming.オール;
            comment = "加護「闇」を持つ味方の各能力値を強化する。（所持者は無効）";
            count = SkillBase.MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// Same restore as every other LoadSet here, with the same exceptions on a null or
        /// non-SkillBase dat.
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

        public override System.Collections.Generic.List<string> execCalac()
        {
            //以下、戦闘時処理
            if (execActive == true)
            {
                GetBattleCalcObj();
                // Index 5, described as 闇; the highest element index used.
                btlCalc.SkillExec12C(divFrom, unitFrom, power, name, id, 5);
            }
            return null;
        }
    }
}

/*
 * Defines battle skills in three steps: setInfo fills defaults, LoadSet copies saved values from
 * another SkillBase, and execCalac applies the skill and returns tag strings to its caller. Every
 * setInfo here sets power 0, count MAXCOUNT, dominion and index -1, and timing
 * SkillTiming.チャージ後即発動. LoadSet then overwrites only power, count, dominion and index. execCalac
 * does nothing unless execActive is set. The revive skill heals selected units and flags dead
 * ones. The special-attack and ailment skills call GetBattleCalcObj, pass their id, name and power
 * to btlCalc, and return the string it gives back. The force-gauge skills change tacticsForce
 * directly and return an empty list.
 */
using UnityEngine;
using System.Collections.Generic;
using DataSet;

namespace SkillConfig{
// ---分類-----  蘇生
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS011 : SkillBase {

    /// <summary>
    /// Fills the fixed defaults for this skill. LoadSet later replaces power, count, dominion and
    /// index. id, name, type, mode, hierarchy, timing and comment keep the values set here.
    /// </summary>
    public override void setInfo(){
        id = "TCS011";
        type = SkillType.Active;
        mode = SkillMode.Skill;
		name = "蘇生";
		power = 0;		

		// Copies Hierarchy into the hierarchy field. LoadSet never copies hierarchy, so it stays
		// as set here.
		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍死亡した対象を蘇生し、回復する。生存している場合は回復のみ行う";

		// Starts with MAXCOUNT uses and -1 for dominion and index. These three, together with
		// power, are exactly the fields LoadSet overwrites from saved data.
		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	/// <summary>
	/// Restores per-instance values from another SkillBase. If dat is not a SkillBase, the cast
	/// throws InvalidCastException. A null dat casts to null, so the first field read throws
	/// NullReferenceException.
	/// </summary>
	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	/// <summary>
	/// Returns the runtime type's full name, here SkillConfig.Skill_TCS011. A subclass would report
	/// its own name instead.
	/// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Heals the units chosen by SetSelectTarget, marks the dead ones for revival, and returns the
	/// single tag Damages. When execActive is false, it changes nothing and returns an empty list.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            // Called before any use of btlCalc below. The force-gauge skills further down never
            // touch btlCalc and skip this call.
            GetBattleCalcObj();

            // Filled by SetSelectTarget through out parameters. target1 is the chosen division,
            // which is passed on to the recovery calculation. target2 is the list of units that
            // are healed.
            DivisionData target1;
            List<UnitData> target2;

            // divFrom.dominions picks the side. A value of 0 selects battleDivision[0] with
            // Enemy2PlayerTarget, and any other value, including negatives, selects
            // battleDivision[1] with Player2EnemyTarget. The stored index is converted by
            // divFrom.GetDivsIndex before it is passed in. timing is forwarded unchanged.
            divFrom.SetSelectTarget(divFrom.dominions==0?btlCalc.battleDivision[0]:btlCalc.battleDivision[1], target, divFrom.GetDivsIndex(index), divFrom.dominions==0?btlCalc.Enemy2PlayerTarget:btlCalc.Player2EnemyTarget, out target1, out target2,timing);

            foreach(UnitData td in target2){
                // Healing works by lowering accumulated damage. For example, BattleDamages 120
                // with a recovery of 50 leaves 70. The amount comes from btlCalc and depends on
                // the caster, the division, the unit, attribute and power.
                td.battle.BattleDamages -= btlCalc.GetTacticsRecovery(unitFrom,target1,td,attribute,power);
                // Checked after the heal. A dead unit therefore gets both the recovery and the
                // revival flag, while a living unit gets only the recovery.
                if(td.DEATH){
                    td.battle.Resuscitation= ResuscitationType.Now;
                }
            }

            // Added whenever execActive is set, even when target2 held no units and nothing
            // changed.
            rtn.Add("Damages");
        }

		return rtn;
	}
}

// ---分類-----  男性特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS020 : SkillBase {

    /// <summary>
    /// power starts at 0 and becomes non-zero only once LoadSet copies a saved value. That copied
    /// value is the amount TacticsSpecials receives.
    /// </summary>
    public override void setInfo(){
        id = "TCS020";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "男性特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の男性特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	/// <summary>
	/// The copy does not touch id or name, so a loaded instance still sends this class's own id and
	/// name to TacticsSpecials.
	/// </summary>
	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Returns an empty list when execActive is false. Otherwise it returns exactly one entry, the
	/// string from TacticsSpecials. This method writes no battle state itself.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            // Called before btlCalc is used for the TacticsSpecials call below.
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  女性特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS021 : SkillBase {

    /// <summary>
    /// Same defaults as TCS020. Only id, name and comment differ, and of these only id and name are
    /// passed on by execCalac.
    /// </summary>
    public override void setInfo(){
        id = "TCS021";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "女性特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の女性特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Body is identical to TCS020's execCalac. The id and name fields are the values that differ
	/// in the TacticsSpecials call.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  人間特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS022 : SkillBase {

    /// <summary>
    /// The id TCS022 and this name are the only inputs that separate this skill from the other
    /// special-attack classes when TacticsSpecials is called.
    /// </summary>
    public override void setInfo(){
        id = "TCS022";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "人間特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の人間特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Yields one TacticsSpecials string when execActive is set, and none otherwise.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  魔族特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS023 : SkillBase {

    /// <summary>
    /// The comment field is not read by execCalac here. Only id, name, power, target, index and
    /// timing reach TacticsSpecials.
    /// </summary>
    public override void setInfo(){
        id = "TCS023";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "魔族特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の魔族特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Apart from id and name, the arguments are the same field set every special-attack class
	/// passes.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  神族特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS024 : SkillBase {

    /// <summary>
    /// index starts at -1 and is passed unchanged to TacticsSpecials. An instance never filled by
    /// LoadSet therefore sends -1.
    /// </summary>
    public override void setInfo(){
        id = "TCS024";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "神族特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の神族特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Relies on GetBattleCalcObj running before btlCalc is dereferenced, which is why that call
	/// comes first.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  獣族特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS025 : SkillBase {

    /// <summary>
    /// timing is one of the arguments to TacticsSpecials, so changing it here changes that call's
    /// input.
    /// </summary>
    public override void setInfo(){
        id = "TCS025";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "獣族特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の獣族特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Returns a list with one entry, even though only a single string is produced, matching the
	/// list form the other skills return.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  樹霊特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS026 : SkillBase {

    /// <summary>
    /// Defaults are identical to the other special-attack classes except for id, name and comment.
    /// </summary>
    public override void setInfo(){
        id = "TCS026";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "樹霊特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の樹霊特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Unlike TCS011, no units are selected here. target and index are handed to TacticsSpecials as
	/// they are.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  海洋特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS027 : SkillBase {

    /// <summary>
    /// power stays 0 unless LoadSet copies a saved value, and 0 is then what TacticsSpecials
    /// receives.
    /// </summary>
    public override void setInfo(){
        id = "TCS027";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "海洋特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の海洋特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Same single TacticsSpecials call as the sibling classes, keyed by this class's id and name.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  器兵特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS028 : SkillBase {

    /// <summary>
    /// id and name set here are the skill-specific arguments later passed by execCalac.
    /// </summary>
    public override void setInfo(){
        id = "TCS028";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "器兵特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の器兵特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// When execActive is false, the list stays empty and btlCalc is never touched.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  竜族特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS029 : SkillBase {

    /// <summary>
    /// As with the other special-attack skills, count starts at MAXCOUNT until LoadSet overwrites
    /// it.
    /// </summary>
    public override void setInfo(){
        id = "TCS029";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "竜族特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の竜族特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Passes this skill's id, name and power to TacticsSpecials and returns its string as the
	/// single entry.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  死者特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS030 : SkillBase {

    /// <summary>
    /// Only id, name and comment set this class apart from the other special-attack skills.
    /// </summary>
    public override void setInfo(){
        id = "TCS030";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "死者特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の死者特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// GetBattleCalcObj runs first, so btlCalc is used only after that call.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  蟲族特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS031 : SkillBase {

    /// <summary>
    /// dominion starts at -1. execCalac here does not read it, but LoadSet does overwrite it.
    /// </summary>
    public override void setInfo(){
        id = "TCS031";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "蟲族特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の蟲族特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Returns one string from TacticsSpecials, or an empty list when the skill is inactive.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  炎霊特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS032 : SkillBase {

    /// <summary>
    /// Defaults are shared with the other special-attack classes. id and name identify this one in
    /// execCalac.
    /// </summary>
    public override void setInfo(){
        id = "TCS032";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "炎霊特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の炎霊特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Identical flow to the other special-attack classes. Only the id and name field values
	/// differ.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  雷霊特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS033 : SkillBase {

    /// <summary>
    /// power defaults to 0 here. A loaded value from LoadSet replaces it before use.
    /// </summary>
    public override void setInfo(){
        id = "TCS033";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "雷霊特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の雷霊特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// target, index and timing are forwarded unchanged to TacticsSpecials.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  氷霊特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS034 : SkillBase {

    /// <summary>
    /// The comment text is descriptive only and is never passed to btlCalc by this class.
    /// </summary>
    public override void setInfo(){
        id = "TCS034";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "氷霊特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の氷霊特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Returns the TacticsSpecials result as a single-entry list when execActive is set.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  毒性特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS035 : SkillBase {

    /// <summary>
    /// id and name are the only values execCalac passes that differ from the sibling classes.
    /// </summary>
    public override void setInfo(){
        id = "TCS035";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "毒性特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の毒性特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// An inactive skill returns an empty list without calling GetBattleCalcObj.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  飛行特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS036 : SkillBase {

    /// <summary>
    /// Same default values as the other special-attack skills, apart from id, name and comment.
    /// </summary>
    public override void setInfo(){
        id = "TCS036";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "飛行特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の飛行特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Hands id, name, power, target, index and timing to TacticsSpecials and returns its one
	/// string.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  騎士特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS037 : SkillBase {

    /// <summary>
    /// index stays -1 unless LoadSet supplies a saved index.
    /// </summary>
    public override void setInfo(){
        id = "TCS037";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "騎士特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の騎士特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// The call signature matches every special-attack class. This class's id and name are what set
	/// it apart.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  夜行特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS038 : SkillBase {

    /// <summary>
    /// power starts at 0. LoadSet copies the saved amount that execCalac later forwards.
    /// </summary>
    public override void setInfo(){
        id = "TCS038";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "夜行特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の夜行特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Returns either nothing, when inactive, or one TacticsSpecials string.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  超越特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS039 : SkillBase {

    /// <summary>
    /// Defaults match the other special-attack skills except for id, name and comment.
    /// </summary>
    public override void setInfo(){
        id = "TCS039";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "超越特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の超越特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// GetBattleCalcObj precedes the single btlCalc call, as in the sibling classes.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  全種特攻
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS040 : SkillBase {

    /// <summary>
    /// Same defaults as the other special-attack skills, distinguished by id and name.
    /// </summary>
    public override void setInfo(){
        id = "TCS040";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "全種特攻";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍陣営に威力値分の全種特攻を付与する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Forwards the usual argument set with this class's id and name, and returns the resulting
	/// string.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsSpecials(divFrom,unitFrom,id,name,power,target,index,timing));
        }

		return rtn;
	}
}

// ---分類-----  ＦＰ増加
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS050 : SkillBase {

    /// <summary>
    /// With the default power of 0, the gauge does not change until LoadSet supplies a saved power.
    /// </summary>
    public override void setInfo(){
        id = "TCS050";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "ＦＰ増加";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "自軍のフォースゲージを威力値分増加する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Works on divFrom directly, without GetBattleCalcObj or btlCalc. It returns an empty list
	/// whether or not it acts, so the caller gets no tag.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();
        if(execActive){
            // Adds power to the caster's own gauge. For example, tacticsForce 10 with power 25
            // gives 35.
            divFrom.battle.tacticsForce += power;
        }


		return rtn;
	}
}

// ---分類-----  ＦＰ減少
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS051 : SkillBase {

    public override void setInfo(){
        id = "TCS051";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "ＦＰ減少";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "敵軍のフォースゲージを威力値分減少させる。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Works on divTo, the division on the receiving side. Like TCS050, it returns no tags.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();
        if(execActive){
            // Unlike TCS052, the amount here is not limited by the target's force. For example,
            // tacticsForce 40 with power 15 gives 25.
            divTo.battle.tacticsForce -= power;
        }


		return rtn;
	}
}

// ---分類-----  ＦＰ吸収
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS052 : SkillBase {

    public override void setInfo(){
        id = "TCS052";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "ＦＰ吸収";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "敵軍のフォースゲージを威力値分減少させ、同量を自軍のフォースゲージに加算する。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Moves gauge from divTo to divFrom in one step and returns an empty list.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();
        if(execActive){
            // Takes the smaller of power and the target's force. Force 30 with power 50 moves 30,
            // and force 80 with power 50 moves 50. The limit reads divTo.force, while the writes
            // below go to battle.tacticsForce.
            int absorb = (divTo.force>=power)?power:divTo.force;

            // The same absorb value is removed here and added on the next line, so the combined
            // tacticsForce of the two divisions is unchanged by this skill.
            divTo.battle.tacticsForce -= absorb;
            divFrom.battle.tacticsForce += absorb;
        }


		return rtn;
	}
}

// ---分類-----  毒化
[System.Serializable]
[SkillClassSetup]
public class Skill_TCS060 : SkillBase {

    /// <summary>
    /// power, set here or by LoadSet, is the amount passed on to TacticsAilment.
    /// </summary>
    public override void setInfo(){
        id = "TCS060";
        type = SkillBase.SkillType.Active;
        mode = SkillBase.SkillMode.Skill;
		name = "毒化付与";
		power = 0;		

		hierarchy = Hierarchy;
        timing = SkillTiming.チャージ後即発動;
        comment = "対象に毒化の状態異常を威力値分付与する。異常治療で無効化可能。";

		count = MAXCOUNT;
		dominion = -1;
        index = -1;
	}

	public override void LoadSet(object dat){
		SkillBase n = (SkillBase)dat;
		power = n.power;
		count = n.count;
		dominion = n.dominion;
        index = n.index;
	}

	public override string GetTypeName(){
		return this.GetType().FullName;
	}

	/// <summary>
	/// Calls btlCalc.TacticsAilment with the same arguments the special-attack skills use plus a
	/// fixed three-string array, and returns its one result. What those strings select is decided
	/// inside TacticsAilment.
	/// </summary>
	public override List<string> execCalac(){
        List<string> rtn = new List<string>();

        if(execActive){
            GetBattleCalcObj();

            //output
            rtn.Add(btlCalc.TacticsAilment(divFrom,unitFrom,id,name,power,target,index,timing,new string[]{"死","毒","超"}));
        }

		// Empty when execActive is false, otherwise one entry from TacticsAilment.
		return rtn;
	}
}

}

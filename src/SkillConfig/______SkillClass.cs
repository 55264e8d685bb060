/*
 * Defines a family of battle skill classes, each derived from SkillBase and marked Serializable
 * and SkillClassSetup, that differ only in the data they set and the single effect they apply.
 * Each class follows the same cycle: setInfo writes its fixed identity and default numbers,
 * LoadSet copies the tunable numbers (power, count, dominion, index) from another SkillBase, and
 * execCalac applies the effect when execActive is set. The A and B skills hand their data to
 * btlCalc through SkillExec01 or SkillExec02, after calling GetBattleCalcObj, together with a list
 * of race tags and a boolean flag. The C and D skills instead add power to a named counter on a
 * battle object. Every execCalac returns null, so callers only see the effect through that shared
 * battle state.
 */
using System;
using System.Collections.Generic;


namespace SkillConfig{

/// <summary>
/// Opening-timing skill that forwards to SkillExec01 with the race tag "炎" and the flag false; the
/// tag matches the race named in its comment string as unaffected.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_A001:SkillBase{
	/// <summary>
	/// Resets identity and defaults: power 0, count MAXCOUNT, dominion and index -1, and hierarchy
	/// copied from Hierarchy. Calling it after LoadSet would overwrite the restored power, count,
	/// dominion and index, so setInfo has to run first and LoadSet second.
	/// </summary>
	public override void setInfo(){
		id = "A001";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "火炎砲弾";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕;
		comment = "師団全体に火属性の開幕ダメージ。種族「炎」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		// The cast throws InvalidCastException if dat is not a SkillBase, and a null dat passes
		// the cast but fails on the next line. Only these four numbers are copied; id, name, type,
		// timing and comment keep the values from setInfo, so data saved from another skill class
		// would bring over only its numbers.
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		// GetType() reports the runtime type, so this returns "SkillConfig.Skill_A001", and a
		// subclass would report its own name instead.
		return this.GetType().FullName;
	}
	
	/// <summary>
	/// Returns null on both paths, so callers get no list from this skill. When execActive is
	/// false, nothing is calculated at all.
	/// </summary>
	public override List<string> execCalac(){
		if(execActive){
			// Called right before btlCalc is used on the next line. Keep this order if the call is
			// moved.
			GetBattleCalcObj();
			// Arguments in order: target division, source division, index, timing, source unit,
			// id, name, power, flag, race tags. A new tag array is built on each call. With power
			// left at 0 from setInfo, the value passed depends on what LoadSet copied in.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"炎"});
		}
		return null;
	}
}
/// <summary>
/// Same pattern as Skill_A001, but with the race tag "海" and the id and name of this skill.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_A002:SkillBase{
	public override void setInfo(){
		id = "A002";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "水流砲弾";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕;
		comment = "師団全体に水属性の開幕ダメージ。種族「海」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// The only difference from the Skill_A001 call is the tag "海"; id and name come from
			// setInfo.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"海"});
		}
		return null;
	}
}
/// <summary>
/// Opening skill with the race tag "氷", passed through SkillExec01 with the flag false.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_A003:SkillBase{
	public override void setInfo(){
		id = "A003";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "氷撃砲弾";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕;
		comment = "師団全体に氷属性の開幕ダメージ。種族「氷」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Single tag "氷", which matches the race named as unaffected in the comment string.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"氷"});
		}
		return null;
	}
}
/// <summary>
/// Opening skill with the race tag "雷", passed through SkillExec01 with the flag false.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_A004:SkillBase{
	public override void setInfo(){
		id = "A004";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "雷撃砲弾";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕;
		comment = "師団全体に雷属性の開幕ダメージ。種族「雷」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Single tag "雷". Every other argument comes from fields set by setInfo or LoadSet, or
			// from inherited state.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"雷"});
		}
		return null;
	}
}
/// <summary>
/// Opening skill that differs from A001 to A004 in two ways: the flag is true and there are three
/// race tags.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_A005:SkillBase{
	public override void setInfo(){
		id = "A005";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "毒気砲弾";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕;
		comment = "師団全体に毒属性の開幕ダメージ。種族「毒・死・器」無効。";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// The flag is true here, as it is only for the 毒 and 酸 skills in this file. The three
			// tags "毒","死","器" match the three races listed in the comment string.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, true,new string[]{"毒","死","器"});
		}
		return null;
	}
}
/// <summary>
/// Opening skill with an empty race tag array, so no race is named as unaffected; the comment
/// string also lists none.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_A006:SkillBase{
	public override void setInfo(){
		id = "A006";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "神術砲弾";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕;
		comment = "師団全体に光属性の開幕ダメージ。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// An empty array, not null, is passed, so the callee gets a list with zero elements.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{});
		}
		return null;
	}
}
/// <summary>
/// Same shape as Skill_A006: SkillExec01, flag false, and no race tags.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_A007:SkillBase{
	public override void setInfo(){
		id = "A007";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "魔術砲弾";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕;
		comment = "師団全体に闇属性の開幕ダメージ。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// An empty tag array again; id and name are the only differences from the Skill_A006
			// call.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{});
		}
		return null;
	}
}
/// <summary>
/// Opening skill with the flag true and two race tags, matching the two races in its comment
/// string.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_A008:SkillBase{
	public override void setInfo(){
		id = "A008";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "強酸砲弾";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕;
		comment = "師団全体に酸属性の開幕ダメージ。種族「海・蟲」無効。";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Tags "海" and "蟲" with the flag true. Any tag added to the comment string also has to
			// be added here for the call to match it.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, true,new string[]{"海","蟲"});
		}
		return null;
	}
}
/// <summary>
/// First of the continuing-timing (継続) skills. Unlike the A series, it calls SkillExec02.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B001:SkillBase{
	public override void setInfo(){
		id = "B001";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "火炎放射";
		power = 0;
		hierarchy = Hierarchy;
		// This timing value is passed on to SkillExec02 as an argument, so changing it changes
		// what the callee receives.
		timing = SkillTiming.継続;
		comment = "目標に火属性の継続ダメージ。種族「炎」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// SkillExec02 takes the same argument list as SkillExec01; here the tag is "炎" and the
			// flag is false.
			btlCalc.SkillExec02(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"炎"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill on SkillExec02 with the tag "海".
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B002:SkillBase{
	public override void setInfo(){
		id = "B002";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "水流放射";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "目標に水属性の継続ダメージ。種族「海」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Same call as Skill_B001 apart from the tag "海" and this skill's id and name.
			btlCalc.SkillExec02(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"海"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill on SkillExec02 with the tag "氷".
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B003:SkillBase{
	public override void setInfo(){
		id = "B003";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "氷撃放射";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "目標に氷属性の継続ダメージ。種族「氷」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Single tag "氷" and flag false, routed to SkillExec02.
			btlCalc.SkillExec02(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"氷"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill on SkillExec02 with the tag "雷".
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B004:SkillBase{
	public override void setInfo(){
		id = "B004";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "雷撃放射";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "目標に雷属性の継続ダメージ。種族「雷」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Single tag "雷" and flag false, routed to SkillExec02.
			btlCalc.SkillExec02(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"雷"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill on SkillExec02 with the flag true and three race tags.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B005:SkillBase{
	public override void setInfo(){
		id = "B005";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "毒気放射";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "目標に毒属性の継続ダメージ。種族「毒・死・器」無効。";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// The flag is true and there are three tags, mirroring Skill_A005 but through
			// SkillExec02 with continuing timing.
			btlCalc.SkillExec02(divTo, divFrom, index, timing, unitFrom, id, name, power, true,new string[]{"毒","死","器"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill on SkillExec02 with an empty tag array.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B006:SkillBase{
	public override void setInfo(){
		id = "B006";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "神術放射";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "目標に神属性の継続ダメージ。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// No race tags are passed, matching a comment string that names no unaffected race.
			btlCalc.SkillExec02(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill on SkillExec02 with an empty tag array, like Skill_B006.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B007:SkillBase{
	public override void setInfo(){
		id = "B007";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "魔術放射";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "目標に魔属性の継続ダメージ。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Empty tag array and flag false; only the id and name differ from the Skill_B006
			// call.
			btlCalc.SkillExec02(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{});
		}
		return null;
	}
}
/// <summary>
/// Continuing-timing skill that calls SkillExec01, not SkillExec02. Its call matches Skill_A001
/// except for timing, id and name.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B008:SkillBase{
	public override void setInfo(){
		id = "B008";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "大火炎陣";
		power = 0;
		hierarchy = Hierarchy;
		// Continuing timing is set here even though execCalac routes through SkillExec01, so the
		// callee receives 継続 in the timing argument.
		timing = SkillTiming.継続;
		comment = "師団全体に火属性の継続ダメージ。種族「炎」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// SkillExec01 with the tag "炎" and flag false, the same route the A series uses.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"炎"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill routed through SkillExec01 with the tag "海".
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B009:SkillBase{
	public override void setInfo(){
		id = "B009";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "大水流陣";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "師団全体に水属性の継続ダメージ。種族「海」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// SkillExec01, tag "海", flag false.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"海"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill routed through SkillExec01 with the tag "氷".
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B010:SkillBase{
	public override void setInfo(){
		id = "B010";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "大氷撃陣";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "師団全体に氷属性の継続ダメージ。種族「氷」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// SkillExec01, tag "氷", flag false.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"氷"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill routed through SkillExec01 with the tag "雷".
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B011:SkillBase{
	public override void setInfo(){
		id = "B011";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "大雷撃陣";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "師団全体に雷属性の継続ダメージ。種族「雷」無効。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// SkillExec01, tag "雷", flag false.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{"雷"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill routed through SkillExec01 with the flag true and three race tags.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B012:SkillBase{
	public override void setInfo(){
		id = "B012";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "大毒気陣";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "師団全体に毒属性の継続ダメージ。種族「毒・死・器」無効。";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Same tags and flag as Skill_A005 and Skill_B005; only the method and timing set it
			// apart from B005.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, true,new string[]{"毒","死","器"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill routed through SkillExec01 with an empty tag array.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B013:SkillBase{
	public override void setInfo(){
		id = "B013";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "大神術陣";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "師団全体に神属性の継続ダメージ。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// No tags and flag false, through SkillExec01.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill routed through SkillExec01 with an empty tag array.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B014:SkillBase{
	public override void setInfo(){
		id = "B014";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "大魔術陣";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "師団全体に魔属性の継続ダメージ。障壁・結界・吸収・反射で効果軽減";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// No tags and flag false; only id and name differ from the Skill_B013 call.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, false,new string[]{});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill on SkillExec02 with the flag true and the tags "海" and "蟲".
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B015:SkillBase{
	public override void setInfo(){
		id = "B015";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "強酸放射";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "目標に酸属性の継続ダメージ。種族「海・蟲」無効。";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Matches the Skill_A008 arguments except for timing, id and name, and calls
			// SkillExec02.
			btlCalc.SkillExec02(divTo, divFrom, index, timing, unitFrom, id, name, power, true,new string[]{"海","蟲"});
		}
		return null;
	}
}
/// <summary>
/// Continuing skill routed through SkillExec01 with the flag true and the tags "海" and "蟲".
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_B016:SkillBase{
	public override void setInfo(){
		id = "B016";
		type = SkillType.Passive2;
		mode = SkillMode.Skill;
		name = "大強酸陣";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.継続;
		comment = "師団全体に酸属性の継続ダメージ。種族「海・蟲」無効。";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			GetBattleCalcObj();
			// Identical in arguments to the Skill_B015 call, apart from id and name, but it uses
			// SkillExec01.
			btlCalc.SkillExec01(divTo, divFrom, index, timing, unitFrom, id, name, power, true,new string[]{"海","蟲"});
		}
		return null;
	}
}
/// <summary>
/// Skill of type Passive1 with timing 開幕継続. It adds its power to a counter on the source unit
/// instead of calling btlCalc.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_C001:SkillBase{
	public override void setInfo(){
		id = "C001";
		type = SkillType.Passive1;
		mode = SkillMode.Skill;
		name = "術式増幅";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.開幕継続;
		comment = "師団の開幕ダメージ及び継続ダメージと継続回復効果をスキル％増幅させる";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		// The && short-circuits, so GetAilment runs only when execActive is true. The effect is
		// skipped when element 5 of the returned array equals 1. The array needs at least six
		// elements, or the index access throws.
		if(execActive && unitFrom.skills.skills.GetAilment()[5]!=1){
			// Adds instead of assigning, so repeated runs stack: with power 20, two runs add 40 to
			// CalcC001. With power still 0 from setInfo, nothing changes until LoadSet supplies a
			// power.
			unitFrom.battle.CalcC001 += power;
		}
		return null;
	}
}


/// <summary>
/// Initialisation-timing skill of type InitPassive that adds power to a counter on the target
/// division.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_D001:SkillBase{
	public override void setInfo(){
		id = "D001";
		type = SkillType.InitPassive;
		mode = SkillMode.Skill;
		name = "城壁崩し";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.初期化;
		comment = "戦闘開始時に敵軍の城壁防御値を減らす";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			// Writes to divTo, the target division, while Skill_D002 writes to divFrom. Swapping
			// the two would move the effect to the other side. The value accumulates, so two
			// copies with power 10 add 20.
			divTo.battle.CalcD001 += power;
		}
		return null;
	}
}
/// <summary>
/// Initialisation-timing skill that adds power to a counter on the source division.
/// </summary>
[System.Serializable]
[SkillClassSetup]
public class Skill_D002:SkillBase{
	public override void setInfo(){
		id = "D002";
		type = SkillType.InitPassive;
		mode = SkillMode.Skill;
		name = "城壁構築";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.初期化;
		comment = "戦闘開始時に自軍の城壁防御値を増やす";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			// Targets divFrom.battle, the user's own division. The += means several instances of
			// this skill add their powers together.
			divFrom.battle.CalcD002 += power;
		}
		return null;
	}
}
[System.Serializable]
[SkillClassSetup]
public class Skill_D003:SkillBase{//ユニット用（バリア）
	public override void setInfo(){
		id = "D003";
		type = SkillType.InitPassive;
		mode = SkillMode.Skill;
		name = "バリアー";
		power = 0;
		hierarchy = Hierarchy;
		timing = SkillTiming.初期化;
		comment = "戦闘開始時に(使用者レベル+50)×スキル性能値のバリア値を展開する";
		count=MAXCOUNT;
		dominion = -1;
		index = -1;
	}
    /// <summary>
    /// SkillBase引数の設定と、クラス毎にパラメータの復元
    /// </summary>
    /// <param name="dat">パラメータ復元</param>
	public override void LoadSet(object dat){
		SkillBase ski = (SkillBase)dat;
		power = ski.power;
		count = ski.count;
		dominion = ski.dominion;
		index = ski.index;
	}
    /// <summary>
    /// ClassName.FullNameの文字列返却
    /// </summary>
	public override string GetTypeName(){
		return this.GetType().FullName;
	}
	
	public override List<string> execCalac(){
		if(execActive){
			// The amount is (level + 50) × power. For example, level 30 and power 4 give (30 + 50)
			// × 4 = 320 added to CalcD003. At level 0 it still adds 50 × power, and power 0 adds
			// nothing. The result accumulates on divFrom.battle across every unit that runs this
			// skill.
			divFrom.battle.CalcD003 += (unitFrom.level+50)*power;
		}
		return null;
	}
}
}

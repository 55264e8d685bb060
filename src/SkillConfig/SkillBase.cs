/*
 * Defines passive battle skills that each fill the SkillBase contract in the same order of use:
 * setInfo writes fixed defaults, LoadSet copies the per-instance numbers from another SkillBase,
 * GetTypeName reports the runtime class name, and execCalac applies the effect during battle
 * calculation. Most classes forward the holder's division, unit, power, name and id to one of
 * three btlCalc methods, SkillExec13A, SkillExec13B or SkillExec13C, and differ only in the last
 * argument they pass. Skill_M050, Skill_M051 and Skill_M052 instead add to battle fields on units
 * directly. Every execCalac changes nothing while execActive is false, and power stays 0 until
 * LoadSet supplies a value.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// Skill_M006 shares its shape with every class through Skill_M020; only id, name, comment and
	/// the STRTRIBE entry handed to SkillExec13A differ, and here that entry is index 5.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M006 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			// Each class in this file sets a different id, so the id alone tells the skills apart;
			// keep it unique when adding a class.
			id = "M006";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "獣族指揮";
			// power is reset to 0 here and only gets its working value from LoadSet, so a skill
			// that has had setInfo run but not LoadSet passes 0 to the battle calculation.
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「獣」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			// count starts at SkillBase.MAXCOUNT while dominion and index start at -1; LoadSet
			// later overwrites all three from the loaded data.
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		/// <summary>
		/// The cast throws InvalidCastException when dat is not a SkillBase, and a null dat gets
		/// through the cast but throws NullReferenceException at the first field read.
		/// </summary>
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			// Only power, count, dominion and index are copied; id, name, type, mode, timing and
			// comment keep whatever this instance already holds, such as the values from setInfo.
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		/// <summary>
		/// Returns the namespace-qualified runtime name, for example "SkillConfig.Skill_M006";
		/// because it uses GetType(), a subclass would report its own name rather than this one.
		/// </summary>
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			// When execActive is false no calculation runs and null is still returned, so callers
			// must accept a null list in both cases.
			if(execActive){
				// GetBattleCalcObj runs before btlCalc is read on the next line; keep that order
				// when editing any of these methods.
				GetBattleCalcObj();
				// STRTRIBE[5] is read at call time, so an array with six or fewer entries would
				// throw an out-of-range exception here during battle rather than at setup.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[5]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M006 except for id, name, comment and the STRTRIBE entry, which is index 6
	/// here.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M007 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M007";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "樹霊指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「樹」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		/// <summary>
		/// Copies the four per-instance fields in the same way as every other class in this file.
		/// </summary>
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 6; the tribe filtering itself happens inside SkillExec13A.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[6]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 7.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M008 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M008";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "海洋指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「海」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 7 together with the holder's division and unit.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[7]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006; this class passes STRTRIBE index 9.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M009 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M009";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "竜族指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「竜」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 9, while the next class, Skill_M010, passes entry 8, so
				// the index is not taken from the id digits.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[9]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006; this class passes STRTRIBE index 8.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M010 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M010";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "器兵指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「器」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 8.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[8]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 10.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M011 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M011";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "死者指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「死」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 10.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[10]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 11.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M012 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M012";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "蟲族指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「蟲」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 11.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[11]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 12.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M013 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M013";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "炎霊指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「炎」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 12.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[12]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 13.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M014 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M014";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "雷霊指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「雷」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 13.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[13]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 14.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M015 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M015";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "氷霊指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「氷」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 14.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[14]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 15.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M016 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M016";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "毒性指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「毒」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 15.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[15]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 16.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M017 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M017";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "飛行指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「飛」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 16.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[16]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 17.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M018 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M018";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "騎士指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「騎」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 17.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[17]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 18.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M019 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M019";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "夜行指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「夜」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 18.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[18]);
			}
			return null;
		}
	}

	/// <summary>
	/// Same pattern as Skill_M006 with STRTRIBE index 19, the highest index used in this file, so
	/// STRTRIBE needs at least twenty entries for all of these classes to run.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M020 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M020";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "超越指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "種族「超」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes STRTRIBE entry 19.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,HDDataSetDef.STRTRIBE[19]);
			}
			return null;
		}
	}

	/// <summary>
	/// Calls the same SkillExec13A as the tribe-command classes but gives it no tribe string at
	/// all.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M030 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M030";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "師団指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "味方の４種ステータスを性能値の数値％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// null goes where the other SkillExec13A callers pass a STRTRIBE entry; how a null
				// last argument is treated is decided inside SkillExec13A.
				btlCalc.SkillExec13A(divFrom,unitFrom,power,name,id,null);
			}
			return null;
		}
	}

	/// <summary>
	/// Skill_M031 through Skill_M034 share one shape and call SkillExec13B; the last argument is
	/// the numeric part of the id, 31 here.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M031 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M031";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "攻撃指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "ユニットの攻撃値を％で強化する。（自師団ユニットが４体以上生存している）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// 31 matches the digits of this class's id "M031"; the three following classes
				// pass 32, 33 and 34 in the same way.
				btlCalc.SkillExec13B(divFrom,unitFrom,power,name,id,31);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M031 but passes 32 to SkillExec13B.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M032 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M032";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "防御指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "ユニットの防御値を％で強化する。（自師団ユニットが４体以上生存している）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// 32 matches the id "M032".
				btlCalc.SkillExec13B(divFrom,unitFrom,power,name,id,32);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M031 but passes 33 to SkillExec13B.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M033 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M033";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "速度指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "ユニットの速度値を％で強化する。（自師団ユニットが４体以上生存している）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// 33 matches the id "M033".
				btlCalc.SkillExec13B(divFrom,unitFrom,power,name,id,33);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M031 but passes 34 to SkillExec13B.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M034 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M034";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "知力指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "ユニットの知力値を％で強化する。（自師団ユニットが４体以上生存している）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// 34 matches the id "M034".
				btlCalc.SkillExec13B(divFrom,unitFrom,power,name,id,34);
			}
			return null;
		}
	}

	/// <summary>
	/// Skill_M040 through Skill_M045 share one shape and call SkillExec13C with a small integer
	/// that runs from 0 here to 5 in Skill_M045, rising by one in id order.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M040 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M040";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "火属指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "加護「火」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes 0, the first value in the 0 to 5 sequence used by these six classes.
				btlCalc.SkillExec13C(divFrom,unitFrom,power,name,id,0);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M040 but passes 1 to SkillExec13C.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M041 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M041";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "水属指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "加護「水」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes 1.
				btlCalc.SkillExec13C(divFrom,unitFrom,power,name,id,1);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M040 but passes 2 to SkillExec13C.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M042 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M042";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "風属指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "加護「風」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes 2.
				btlCalc.SkillExec13C(divFrom,unitFrom,power,name,id,2);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M040 but passes 3 to SkillExec13C.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M043 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M043";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "土属指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "加護「土」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes 3.
				btlCalc.SkillExec13C(divFrom,unitFrom,power,name,id,3);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M040 but passes 4 to SkillExec13C.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M044 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M044";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "光属指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "加護「光」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes 4.
				btlCalc.SkillExec13C(divFrom,unitFrom,power,name,id,4);
			}
			return null;
		}
	}

	/// <summary>
	/// Same as Skill_M040 but passes 5 to SkillExec13C, the last value in the sequence.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M045 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M045";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "闇属指揮";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "加護「闇」を持つ味方の各能力値を％で強化する。（所持者は無効）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				GetBattleCalcObj();
				// Passes 5.
				btlCalc.SkillExec13C(divFrom,unitFrom,power,name,id,5);
			}
			return null;
		}
	}

	/// <summary>
	/// Instead of calling btlCalc, this skill adds its power straight into CalcM050 on each living
	/// unit of the holder's own division.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M050 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M050";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "背水の陣";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			// The bonus is applied on every call while fewer than 4 units are alive, as shown by
			// the CheckAlive test below.
			comment = "自軍計３体以下で、自軍の全能力がスキル値分増加。蘇生で４体以上後、解除";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			// The list is created before the check and never filled, so this method returns an
			// empty list rather than null, unlike the other classes in this file.
			List<string> rets = new List<string>();
			// The bonus is applied only while divFrom.CheckAlive() returns less than 4. When that
			// condition is false, the method returns an empty list and nothing is changed.
			if(execActive && divFrom.CheckAlive() < 4){

				//全ての味方対象についてループ
				foreach(DataSet.UnitData tg in divFrom.unit){
					// Empty slots in divFrom.unit are skipped, so a division with null entries
					// does not throw here.
					if(tg != null){//ユニットが存在
						// A unit passes this test when CalcH108 is 0 or negative; any positive
						// value excludes it.
						if(tg.battle.CalcH108 <= 0){//死んでいないなら

							// The bonus is added, not assigned. With power 10 and CheckAlive
							// returning 3, each of the three qualifying units gains 10 in
							// CalcM050, and a second call gains another 10, giving 20.
							tg.battle.CalcM050 += power;

						}
					}
				}
			}
			// Always returns the same empty list, whether or not any unit was changed.
			return rets;
		}
	}

	/// <summary>
	/// Adds to the holder's own CalcM051, scaled by the count that divFrom.CheckDeath returns for
	/// the holder's division.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M051 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M051";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "報復の牙";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "自軍ユニットが倒される度、スキル保有者の全能力値がスキル性能値％分増加";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				// Only a CalcH108 of exactly 0 passes here, while Skill_M050 accepts any value of
				// 0 or below.
				if(unitFrom.battle.CalcH108 == 0){//死んでいないなら
					// With power 5 and divFrom.CheckDeath() returning 2, CalcM051 grows by 10;
					// because it adds each time, the total keeps rising on repeated calls.
					unitFrom.battle.CalcM051 += power * divFrom.CheckDeath();
				}
			}
			// Returns null whether or not the bonus was applied.
			return null;
		}
	}

	/// <summary>
	/// Mirrors Skill_M051 but takes the count from divTo instead of the holder's division and
	/// writes CalcM052.
	/// </summary>
	[System.Serializable]
	[SkillClassSetup]//スキルリストへの定義付け
	public class Skill_M052 : SkillBase
	{
		//前衛スキル定義
		public override void setInfo () {
			
			id = "M052";
			type = SkillBase.SkillType.Passive;
			mode = SkillBase.SkillMode.Skill;
			name = "狂奔の牙";
			power = 0; //ここが性能値
			hierarchy = Hierarchy;
			timing = SkillBase.SkillTiming.オール;
			comment = "敵軍ユニットが倒される度、スキル保有者の全能力値がスキル性能値％分増加";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;

		}
		public override void LoadSet(object dat) {
			SkillBase data = (SkillBase)dat;
			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		public override string GetTypeName() {
			return GetType().FullName;
		}

		//戦闘時計算用処理
		public override List<string> execCalac() {
			if(execActive){
				if(unitFrom.battle.CalcH108 == 0){//死んでいないなら
					// With power 4 and divTo.CheckDeath() returning 3, CalcM052 grows by 12; a
					// count of 0 leaves the field unchanged.
					unitFrom.battle.CalcM052 += power * divTo.CheckDeath();
				}
			}
			// Returns null like most classes here, so callers must handle both null and
			// Skill_M050's empty list.
			return null;
		}
	}
}

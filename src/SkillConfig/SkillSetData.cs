/*
 * Skill classes derived from SkillBase, all built on one pattern. setInfo fills in default
 * metadata. LoadSet overwrites the per-instance values from a saved SkillBase. execCalac applies
 * the effect, usually by adding the skill's power to accumulator fields on units, on divisions or
 * on the game data. Most effects only raise Calc counters, but R007 to R010 add straight into pow,
 * def, spd and wis, and P001 and P002 call gamedata. execCalac acts only while execActive is true,
 * and it reads divTo, divFrom, unitFrom, to or gamedata, so whichever it uses must already be
 * assigned. Some overrides return a new empty list and others return null, so callers must handle
 * both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSet;

namespace SkillConfig 
{
	//====================================================
	//防御弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N032 : SkillBase
	{
		//スキルの設定
		public override void setInfo()
		{
			// setInfo sets power to 0, so execCalac adds nothing until LoadSet copies in a saved
			// power. count starts at SkillBase.MAXCOUNT, and dominion and index both start at -1,
			// meaning no owning unit and no slot.
			id        = "N032";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "防御弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "敵ユニットの防御値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// The cast throws InvalidCastException when dat is not a SkillBase, and a null dat
			// fails on the next line with a NullReferenceException. Only power, count, dominion
			// and index are copied. id, type, mode, name, hierarchy, timing and comment keep
			// whatever setInfo assigned, so setInfo must run for those to be filled.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Returns the full name of the runtime type, here "SkillConfig.Skill_N032"; a derived
			// class would report its own name instead.
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Nothing is ever added to this list, so callers get an empty list whether or not the
			// skill fired.
			List<string> ret  =  new List<string>();
			// When execActive is false, no unit is touched and only the empty list comes back.
			if(execActive)
			{
				// Every non-null unit in the target division gets power added to CalcN032. The
				// addition accumulates, so running execCalac twice doubles the effect. Example:
				// power 5 over units {A, null, B} adds 5 to A and to B and skips the null slot.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						unit.battle.CalcN032 += this.power;
			}
			return ret;
		}
	}



	//====================================================
	//速度弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N033 : SkillBase
	{
		//スキルの設定
		public override void setInfo()
		{
			// Same defaults as the defence variant; only id, name and comment differ.
			id        = "N033";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "速度弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "敵ユニットの速度値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the other skills: the four mutable values come from dat, and the
			// descriptive fields stay as setInfo left them.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_N033".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Returns an empty list in both branches.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
				// Works like the defence variant but writes CalcN033, so the two effects stack in
				// separate counters on the same unit. Example: power 2 run three times gives each
				// non-null unit +6.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						unit.battle.CalcN033 += this.power;
			}
			return ret;
		}
	}



	//====================================================
	//知力弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N034 : SkillBase
	{
		//スキルの設定
		public override void setInfo()
		{
			// Defaults match the two variants above; this one writes CalcN034.
			id        = "N034";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "知力弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "敵ユニットの知力値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// A null dat or a dat that is not a SkillBase fails here before any field changes.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_N034".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Returns an empty list even when the skill fired.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
				// Every non-null unit of divTo gains power in CalcN034. Null slots are skipped, so
				// a partly empty division is handled.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						unit.battle.CalcN034 += this.power;
			}
			return ret;
		}
	}










	//====================================================
	//火属弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N040 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// First of six variants that differ only in the divine value they compare (0 to 5) and
			// in name and comment.
			id        = "N040";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "火属弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "加護「火」を持つ敵の各能力値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// The load copies power, count, dominion and index and leaves the rest as setInfo set
			// it.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_N040".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// The returned list is always empty.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
				// For each non-null unit, every entry of unit.divine equal to 0 adds power to
				// CalcN1. Repeated entries add repeatedly: power 4 with divine {0, 2, 0} adds 8,
				// while a unit with no 0 entry is untouched.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						foreach(var di in unit.divine)
							if(di == 0)	unit.battle.CalcN1 += this.power;
			}
			return ret;
		}
	}




	//====================================================
	//水属弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N041 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Same as the previous variant except that it matches divine value 1.
			id        = "N041";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "水属弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "加護「水」を持つ敵の各能力値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same four-field copy as the other skills.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_N041".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Empty list in both branches.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
				// Units whose divine list holds 1 gain power in CalcN1 once per matching entry.
				// CalcN1 is shared by all six variants, so a unit hit by several of them adds up
				// one combined total.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						foreach(var di in unit.divine)
							if(di == 1)	unit.battle.CalcN1 += this.power;
			}
			return ret;
		}
	}




	//====================================================
	//風属弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N042 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Matches divine value 2; otherwise identical to the two variants above.
			id        = "N042";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "風属弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "加護「風」を持つ敵の各能力値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Descriptive fields are not taken from dat.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_N042".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Empty list either way.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
				// Entries equal to 2 each add power to CalcN1. Example: divine {2} with power 3
				// adds 3 once.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						foreach(var di in unit.divine)
							if(di == 2)	unit.battle.CalcN1 += this.power;
			}
			return ret;
		}
	}




	//====================================================
	//土属弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N043 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Matches divine value 3.
			id        = "N043";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "土属弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "加護「土」を持つ敵の各能力値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_N043".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Empty list either way.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
				// Entries equal to 3 each add power to the shared CalcN1 counter.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						foreach(var di in unit.divine)
							if(di == 3)	unit.battle.CalcN1 += this.power;
			}
			return ret;
		}
	}




	//====================================================
	//光属弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N044 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Matches divine value 4.
			id        = "N044";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "光属弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "加護「光」を持つ敵の各能力値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_N044".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Empty list either way.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
				// Entries equal to 4 each add power to CalcN1. Null units are skipped before
				// divine is read.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						foreach(var di in unit.divine)
							if(di == 4)	unit.battle.CalcN1 += this.power;
			}
			return ret;
		}
	}




	//====================================================
	//闇属弱体
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_N045 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Matches divine value 5, the last of the six comparison values.
			id        = "N045";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "闇属弱体";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.オール;	//スキルの発動タイミング
			comment   = "加護「闇」を持つ敵の各能力値を弱体化させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_N045".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Empty list either way.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
				// Entries equal to 5 each add power to CalcN1. An empty divine list adds nothing.
				foreach(UnitData unit in this.divTo.unit)
					if(unit != null)
						foreach(var di in unit.divine)
							if(di == 5)	unit.battle.CalcN1 += this.power;
			}
			return ret;
		}
	}






	//====================================================
	//OlegalStatus_スキル
	//====================================================

	//====================================================
	//戦術妨害
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_O001 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Timing is 戦術全タイミング rather than オール, which differs from the N skills.
			id        = "O001";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "戦術妨害";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.戦術全タイミング;	//スキルの発動タイミング
			comment   = "敵師団戦術のフォース消費量が、スキル値の数だけ増加される";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same four-field copy; a null dat fails on the following line.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_O001".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Adds power to the target division's CalcO001 and returns null instead of a list, so
			// callers must check for null. The paired O002 writes to divFrom instead.
			if(execActive)	this.divTo.battle.CalcO001 += this.power;
			return null;
		}
	}

	//====================================================
	//戦術補助
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_O002 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Defaults match O001; only the target side and the counter differ.
			id        = "O002";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "戦術補助";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.戦術全タイミング;	//スキルの発動タイミング
			comment   = "自師団戦術のフォース消費量が、スキル値の数だけ軽減される";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_O002".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Writes to the acting division (divFrom), not the target. Example: two holders with
			// power 2 each raise CalcO002 by 4 in total.
			if(execActive)	this.divFrom.battle.CalcO002 += this.power;
			return null;
		}
	}

	//====================================================
	//戦術障壁
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_O003 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Same timing as the other O skills; the target is a unit rather than a division.
			id        = "O003";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "戦術障壁";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.戦術全タイミング;	//スキルの発動タイミング
			comment   = "自分への戦術スキルの被害を軽減する。戦術結界との累積は可能";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_O003".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Adds power to the holder unit's CalcO003 and returns null.
			if(execActive)	this.unitFrom.battle.CalcO003 += this.power;
			return null;
		}
	}

	//====================================================
	//戦術結界
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_O004 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Defaults match O003; this one uses its own counter.
			id        = "O004";				//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "戦術結界";			//スキル名
			power     = 0;				//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;//スキルの発動順位
			timing    = SkillTiming.戦術全タイミング;	//スキルの発動タイミング
			comment   = "師団への戦術スキルの被害を軽減する。戦術障壁との累積は可能";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;	//残り発動可能回数
			dominion  = -1;					//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;					//スキルindex
		}
		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_O004".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Also writes to unitFrom, but into CalcO004, so both O003 and O004 can build up on
			// one unit as separate totals.
			if(execActive)	this.unitFrom.battle.CalcO004 += this.power;
			return null;
		}
	}



	//====================================================
	//Passiveスキル(初期化フェーズ用パッシブ)
	//====================================================

	
	//====================================================
	//行動増加
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_P001 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Type is InitPassive, timing is 初期化, and count starts at 1 rather than MAXCOUNT.
			id        = "P001";					//スキル番号
			type      = SkillType.InitPassive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "行動増加";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.初期化;		//スキルの発動タイミング
			comment   = "戦闘ラウンド数を、スキル値分増加させる。最大10ラウンド";	//スキルのコメント
			count     = 1;						//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// count is overwritten from dat, so a saved count replaces the 1 set by setInfo.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_P001".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Passes power unchanged to AddSubBattleRound, so power 2 passes 2. Any limit on the
			// round count has to come from that method; this line adds no check of its own.
			if(execActive)	this.gamedata.AddSubBattleRound(this.power);
			return null;
		}
	}

	//====================================================
	//行動阻害
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_P002 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Same setup as P001: InitPassive, 初期化 timing, count 1.
			id        = "P002";					//スキル番号
			type      = SkillType.InitPassive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "行動阻害";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.初期化;		//スキルの発動タイミング
			comment   = "戦闘ラウンド数を、スキル値分減少させる。最低１ラウンド";	//スキルのコメント
			count     = 1;						//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_P002".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Negates power before the call, so power 2 passes -2. A negative saved power would
			// therefore pass a positive value.
			if(execActive)	this.gamedata.AddSubBattleRound(-this.power);
			return null;
		}
	}


	//====================================================
	//挑発行為
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_P010 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Timing is 計算時 rather than 初期化, although the type is InitPassive.
			id        = "P010";					//スキル番号
			type      = SkillType.InitPassive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "挑発行為";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.計算時;		//スキルの発動タイミング
			comment   = "ターゲットしている敵の専守防衛を無効化する。";	//スキルのコメント
			count     = 1;						//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest; power is loaded but execCalac ignores it.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_P010".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Assigns 1 instead of adding, so repeated runs or several holders all leave CalcP010
			// at 1, and power has no effect on the result.
			if(execActive)	this.unitFrom.battle.CalcP010 = 1;
			return null;
		}
	}



		
	//====================================================
	//Qパッシブスキル(初期化フェーズ用パッシブ)
	//====================================================


	//====================================================
	//奇襲戦法
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_Q001 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// count uses MAXCOUNT here, unlike the P skills, which start at 1.
			id        = "Q001";					//スキル番号
			type      = SkillType.InitPassive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "奇襲戦法";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.初期化;		//スキルの発動タイミング
			comment   = "味方全員の奇襲戦法スキル値の合計÷１０の隊列ずらしを敵に発生させる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_Q001".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Adds power to the target division's CalcQ001, so contributions from every holder
			// against that division build up. Example: holders with power 7 and 5 give 12.
			if(execActive)	this.divTo.battle.CalcQ001 += this.power;
			return null;
		}
	}

	//====================================================
	//奇襲警戒
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_Q002 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Defaults match Q001; only the side written differs.
			id        = "Q002";					//スキル番号
			type      = SkillType.InitPassive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "奇襲警戒";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.初期化;		//スキルの発動タイミング
			comment   = "敵から受けた奇襲戦法のスキル達成値を、奇襲警戒の性能値だけ差し引く";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_Q002".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Adds power to the holder's own division (divFrom), unlike Q001, which writes to
			// divTo.
			if(execActive)	this.divFrom.battle.CalcQ002 += this.power;
			return null;
		}
	}








	//====================================================
	//Rパッシブスキル(バトル終了後用パッシブ)
	//====================================================


	//====================================================
	//エリート(バトル終了後用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R001 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Timing is 報酬 and type is Passive.
			id        = "R001";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "エリート";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.報酬;		//スキルの発動タイミング
			comment   = "戦闘終了時の取得経験値が２倍になる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R001".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// execCalac changes no state and ignores execActive; it only returns a new empty list.
			List<string> ret  =  new List<string>();
			
			return ret;
		}
	}


	//====================================================
	//サボリ癖(バトル終了後用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R002 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Same timing and type as R001.
			id        = "R002";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "サボリ癖";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.報酬;		//スキルの発動タイミング
			comment   = "戦闘終了時の取得経験値と支払報酬量が半減する";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R002".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Like R001, execCalac changes nothing and returns an empty list whatever execActive
			// is.
			List<string> ret  =  new List<string>();
			
			return ret;
		}
	}



	//====================================================
	//トレハン(戦闘終了後用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R003 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// 報酬 timing, Passive type and MAXCOUNT count, like the other R skills.
			id        = "R003";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "トレハン";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.報酬;		//スキルの発動タイミング
			comment   = "敵を撃破した際の、獲得ドロップレートがスキル性能値分だけボーナスがかかる";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R003".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// The death check reads unitFrom, but the bonus goes to divFrom. A living holder
			// therefore raises its whole division's CalcR003, and a dead holder adds nothing.
			if(execActive && unitFrom.DEATH == false)
				this.divFrom.battle.CalcR003 += this.power;
			
			// Returns null whether or not the bonus was applied.
			return null;
		}
	}



	//====================================================
	//撃破金運(戦闘終了後用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R004 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Same setup as R003.
			id        = "R004";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "撃破金運";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.報酬;		//スキルの発動タイミング
			comment   = "敵を撃破した際に、追加でスキル値レベルの素材を確率で入手する";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// The loaded power decides which slot execCalac increments.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R004".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			if(execActive)
			{
				// Power 0 returns early because power-1 would be index -1. Any other power picks a
				// slot: power 3 increments slot 2 by one. This counts holders per level rather
				// than summing power, and a power that is negative or beyond the collection's size
				// throws an out-of-range exception.
				if(power == 0)	return null;
				// A dead holder skips the increment, so only surviving holders are counted.
				if(unitFrom.DEATH == false)
					this.divFrom.battle.CalcR004[power-1]++;
			}
			return null;
		}
	}



	//====================================================
	//資源工面(戦闘終了後用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R005 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Same setup as the other R skills.
			id        = "R005";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "資源工面";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.報酬;		//スキルの発動タイミング
			comment   = "戦闘終了後の各ユニットに支払う報酬量をスキル％分軽減する。（最大で75％）";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R005".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Unlike R003, the bonus stays on the holder unit itself. Example: a living unit with
			// power 20 gains 20 in CalcR005, and a dead one gains nothing.
			if(execActive && unitFrom.DEATH == false)
				this.unitFrom.battle.CalcR005 += this.power;
			
			return null;
		}
	}



	//====================================================
	//勇猛果敢(戦闘終了後用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R006 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Same setup as the other R skills.
			id        = "R006";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Skill;	//スキルのモード
			name      = "勇猛果敢";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.報酬;		//スキルの発動タイミング
			comment   = "戦闘完勝時の士気値増加量が＋１0";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R006".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Returns an empty list with no state change, regardless of execActive.
			List<string> ret  =  new List<string>();
			
			return ret;
		}
	}


	//====================================================
	//攻撃増減(初期化時用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R007 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Mode is Title rather than Skill, and timing is オール.
			id        = "R007";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Title;	//スキルのモード
			name      = "攻撃増減";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.オール;		//スキルの発動タイミング
			comment   = "称号/装備による攻撃値の増減を行う";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R007".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// The as-cast yields null when to is not a UnitData[], and foreach over null throws
			// NullReferenceException. Elements are not null-checked, unlike the N skills. A
			// negative power lowers the stat: power -3 takes 3 off pow.
			if(execActive)
				foreach(UnitData unit in this.to as UnitData[])
					unit.battle.pow += this.power;

			return null;
		}
	}



	//====================================================
	//防御増減(初期化時用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R008 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Title mode, like R007; this variant targets def.
			id        = "R008";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Title;	//スキルのモード
			name      = "防御増減";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.オール;		//スキルの発動タイミング
			comment   = "称号/装備による防御値の増減を行う";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R008".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Adds power to def of every unit in to, with the same conditions as R007: to must be
			// a UnitData[] with no null entries.
			if(execActive)
				foreach(UnitData unit in this.to as UnitData[])
					unit.battle.def += this.power;

			return null;
		}
	}



	//====================================================
	//速度増減(初期化時用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R009 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Title mode; this variant targets spd.
			id        = "R009";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Title;	//スキルのモード
			name      = "速度増減";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.オール;		//スキルの発動タイミング
			comment   = "称号/装備による速度値の増減を行う";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R009".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Adds power to spd of every unit in to, with the same cast and null conditions as
			// R007.
			if(execActive)
				foreach(UnitData unit in this.to as UnitData[])
					unit.battle.spd += this.power;

			return null;
		}
	}



	//====================================================
	//知力増減(初期化時用)
	//====================================================
	//ステータス計算時に発動します
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_R010 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Title mode; this variant targets wis.
			id        = "R010";					//スキル番号
			type      = SkillType.Passive;	//スキルのタイプ
			mode      = SkillMode.Title;	//スキルのモード
			name      = "知力増減";				//スキル名
			power     = 0;						//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;		//スキルの発動順位
			timing    = SkillTiming.オール;		//スキルの発動タイミング
			comment   = "称号/装備による知力値の増減を行う";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;		//残り発動可能回数
			dominion  = -1;						//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;						//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_R010".
			return this.GetType().FullName;
		}

		//攻撃側発動時でのステータス値に反映する
		public override List<string> execCalac()
		{
			// Adds power to wis of every unit in to. Example: power 4 over two units raises each
			// wis by 4.
			if(execActive)
				foreach(UnitData unit in this.to as UnitData[])
					unit.battle.wis += this.power;

			return null;
		}
	}













	//====================================================
	//サンプルスキル
	//====================================================
	[System.Serializable]
	[SkillClassSetup]
	public class Skill_S001 : SkillBase 
	{
		//スキルの設定
		public override void setInfo()
		{
			// Timing is 開幕, the only class here using it.
			id        = "A001";											//スキル番号id
			type      = SkillType.Passive;									//スキルのタイプ
			mode      = SkillMode.Skill;									//スキルのモード
			name      = "火炎砲弾";											//スキル名
			power     = 0;													//スキルのデフォルトの効果量
			hierarchy = SkillBase.Hierarchy;	//スキルの発動順位
			timing    = SkillTiming.開幕;									//スキルの発動タイミング
			comment   = "敵師団に、火属性のダメージ。種族属性「炎」に対しては効果がない。障壁、結界、吸収、反射で効果が軽減される";	//スキルのコメント
			count     = SkillBase.MAXCOUNT;									//残り発動可能回数
			dominion = -1;													//ドミニオンスキル専用の所持ユニットのindex
			index     = -1;													//スキルindex
		}

		//スキルデータのロード
		public override void LoadSet(object dat)
		{
			// Same load rule as the rest.
			var skill 	= (SkillBase)dat;
			power  		= skill.power;
			count 		= skill.count;
			dominion 	= skill.dominion;
			index 		= skill.index;
		}
		//現在の型を返す
		public override string GetTypeName()
		{
			// Yields "SkillConfig.Skill_S001", the class name rather than the id set in setInfo.
			return this.GetType().FullName;
		}




		//攻撃側発動時でのステータス値に反映する(独自効果や演出を行いたい場合に使用）
		public override List<string> execCalac()
		{
			// Both branches leave all state unchanged, so only the empty list reaches the caller.
			List<string> ret  =  new List<string>();
			if(execActive)
			{
			}
			return ret;
		}
	}











}

/*
 * Defines passive skill classes L001 to L007, which share one shape and differ in id, name,
 * description and the STRTRIBE slot they pass, slots 0 to 6, equal to the class number minus one.
 * setInfo sets defaults with the オール timing, and LoadSet copies power, count, dominion and index
 * from a stored SkillBase. When execActive is true, execCalac loads the calculation object and
 * calls btlCalc.SkillExec12A with divFrom, unitFrom, power, name, id and the tribe entry. Unlike
 * the K classes, this call has no unitTo and no integer index, and every execCalac returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
	/// <summary>
	/// Uses the same attribute pair and override set as the K classes.
	/// </summary>
	[Serializable]
	[SkillClassSetup()]
	public class Skill_L001 : SkillBase
	{
		public override void setInfo()
		{
			id = "L001";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "男性活性";
			power = 0; // スキル値
			hierarchy = Hierarchy;
			// オール differs from the 計算時 timing used by the K classes. LoadSet never copies timing,
			// so a stored SkillBase cannot change it.
			timing = SkillTiming.オール;
			comment = "種族「男」を持つ味方の能力値を強化する。（所持者は無効）";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			// The same four-field copy as the K classes. A non-SkillBase dat throws on the cast,
			// and a null dat throws on the first field read.
			SkillBase szDam = (SkillBase)dat;
			this.power  = szDam.power;
			this.count  = szDam.count;
			this.dominion  = szDam.dominion;
			this.index  = szDam.index;
		}
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		// 効果発動判定
		public override List<string> execCalac()
		{
			// SkillExec12A receives only the holder's divFrom and unitFrom, so choosing which
			// units the tribe entry affects is left to that call. This class passes slot 0.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行
				btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[0]);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_L002 : SkillBase
	{
		public override void setInfo()
		{
			id = "L002";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "女性活性";
			power = 0; // スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族「女」を持つ味方の能力値を強化する。（所持者は無効）";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			SkillBase szDam = (SkillBase)dat;
			this.power  = szDam.power;
			this.count  = szDam.count;
			this.dominion  = szDam.dominion;
			this.index  = szDam.index;
		}
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		// 効果発動判定
		public override List<string> execCalac()
		{
			// Passes slot 1. No index integer accompanies it, unlike the K classes.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行
				btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[1]);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_L003 : SkillBase
	{
		public override void setInfo()
		{
			id = "L003";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "人間活性";
			power = 0; // スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族「人」を持つ味方の能力値を強化する。（所持者は無効）";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			SkillBase szDam = (SkillBase)dat;
			this.power  = szDam.power;
			this.count  = szDam.count;
			this.dominion  = szDam.dominion;
			this.index  = szDam.index;
		}
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		// 効果発動判定
		public override List<string> execCalac()
		{
			// Passes slot 2.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行
				btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[2]);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_L004 : SkillBase
	{
		public override void setInfo()
		{
			id = "L004";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "魔族活性";
			power = 0; // スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族「魔」を持つ味方の能力値を強化する。（所持者は無効）";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			SkillBase szDam = (SkillBase)dat;
			this.power  = szDam.power;
			this.count  = szDam.count;
			this.dominion  = szDam.dominion;
			this.index  = szDam.index;
		}
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		// 効果発動判定
		public override List<string> execCalac()
		{
			// Passes slot 3.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行
				btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[3]);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_L005 : SkillBase
	{
		public override void setInfo()
		{
			id = "L005";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "神族活性";
			power = 0; // スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族「神」を持つ味方の能力値を強化する。（所持者は無効）";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			SkillBase szDam = (SkillBase)dat;
			this.power  = szDam.power;
			this.count  = szDam.count;
			this.dominion  = szDam.dominion;
			this.index  = szDam.index;
		}
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		// 効果発動判定
		public override List<string> execCalac()
		{
			// Passes slot 4.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行
				btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[4]);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_L006 : SkillBase
	{
		public override void setInfo()
		{
			id = "L006";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "獣族活性";
			power = 0; // スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族「獣」を持つ味方の能力値を強化する。（所持者は無効）";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			SkillBase szDam = (SkillBase)dat;
			this.power  = szDam.power;
			this.count  = szDam.count;
			this.dominion  = szDam.dominion;
			this.index  = szDam.index;
		}
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		// 効果発動判定
		public override List<string> execCalac()
		{
			// Passes slot 5.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行
				btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[5]);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_L007 : SkillBase
	{
		public override void setInfo()
		{
			id = "L007";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "樹霊活性";
			power = 0; // スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族「樹」を持つ味方の能力値を強化する。（所持者は無効）";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			SkillBase szDam = (SkillBase)dat;
			this.power  = szDam.power;
			this.count  = szDam.count;
			this.dominion  = szDam.dominion;
			this.index  = szDam.index;
		}
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		// 効果発動判定
		public override List<string> execCalac()
		{
			// Passes slot 6, which is the class number 7 minus one, following the same rule as
			// L001 to L006.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行
				btlCalc.SkillExec12A(divFrom, unitFrom, power, name, id, HDDataSetDef.STRTRIBE[6]);
			}
			return null;
		}
	}
}

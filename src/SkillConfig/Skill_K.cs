/*
 * Defines twenty-one passive skill classes, K001 to K021, which share one shape and differ only in
 * id, name, description text and the tribe entry they hand to the battle calculator. Each follows
 * the same lifecycle. setInfo fills in fixed identity and defaults, then LoadSet overwrites the
 * four per-instance values from a stored SkillBase. When execActive is true, execCalac loads the
 * calculation object and calls btlCalc.SkillExec11 with divFrom, unitFrom, unitTo, power, name,
 * id, one STRTRIBE slot and that slot's integer index. K021 instead passes STRTRIBEALL with -1,
 * and every execCalac returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SkillConfig
{
	/// <summary>
	/// The same attribute pair and SkillBase overrides are repeated in every K and L class, so a
	/// change to this shared shape has to be made in each class separately.
	/// </summary>
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K001 : SkillBase
	{
		/// <summary>
		/// Writes the fixed identity and the starting state. Power starts at 0 and count at
		/// MAXCOUNT, while dominion and index start at -1. The 計算時 timing is what sets these K
		/// classes apart from the L classes, which use オール.
		/// </summary>
		public override void setInfo()
		{
			id = "K001";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "男性特攻";
			// Power is passed unchanged into SkillExec11, so it stays 0 there unless LoadSet has
			// copied a stored value over it.
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「男」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			// The cast throws InvalidCastException for any object not derived from SkillBase. A
			// null dat passes the cast but fails with NullReferenceException on the first field
			// read. Only power, count, dominion and index are copied, so id, name, type, mode,
			// timing and comment keep whatever setInfo wrote.
			SkillBase szDam = (SkillBase)dat;
			this.power  = szDam.power;
			this.count  = szDam.count;
			this.dominion  = szDam.dominion;
			this.index  = szDam.index;
		}
		public override string GetTypeName()
		{
			// GetType returns the runtime type, so this yields the namespace-qualified name, for
			// example "SkillConfig.Skill_K001" here.
			return GetType().FullName;
		}
		// 効果発動判定
		public override List<string> execCalac()
		{
			// Nothing happens while execActive is false. When it is true, GetBattleCalcObj must
			// run before btlCalc is used. Slot 0 of STRTRIBE and the integer 0 are passed
			// together, so both arguments point at the same tribe entry.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[0], 0);
			}
			// Both paths return null, so a caller gets no list of strings back from this skill.
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K002 : SkillBase
	{
		/// <summary>
		/// Same defaults as K001: power 0, count MAXCOUNT, dominion and index -1, and timing 計算時.
		/// Only id, name and comment differ.
		/// </summary>
		public override void setInfo()
		{
			id = "K002";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "女性特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「女」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override void LoadSet(System.Object dat)
		{
			// Copies the same four fields as K001 and carries the same exceptions for null or
			// non-SkillBase input.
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
			// Pairs STRTRIBE slot 1 with index 1. The slot is the class number minus one, which
			// holds from K001 to K008.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[1], 1);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K003 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K003. Its power stays 0 until LoadSet supplies a stored value.
		/// </summary>
		public override void setInfo()
		{
			id = "K003";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "人間特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「人」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// For K003, the class number 3 minus one gives slot 2, and the call passes STRTRIBE[2]
			// together with 2.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[2], 2);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K004 : SkillBase
	{
		/// <summary>
		/// Defaults match the other K classes. Only id K004, the name and the comment text change.
		/// </summary>
		public override void setInfo()
		{
			id = "K004";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "魔族特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「魔」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 3 and index 3. If you change one of the two arguments, change the other
			// to match, because every K call keeps them equal.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[3], 3);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K005 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K005, with the same defaults as the rest of the K series.
		/// </summary>
		public override void setInfo()
		{
			id = "K005";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "神族特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「神」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 4 and index 4, following the class-number-minus-one pattern.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[4], 4);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K006 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K006. Count starts at MAXCOUNT, as it does in every class here.
		/// </summary>
		public override void setInfo()
		{
			id = "K006";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "獣族特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「獣」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 5 and index 5. execActive gates this exactly as in K001.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[5], 5);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K007 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K007.
		/// </summary>
		public override void setInfo()
		{
			id = "K007";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "樹霊特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「樹」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 6 and index 6.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[6], 6);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K008 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K008.
		/// </summary>
		public override void setInfo()
		{
			id = "K008";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "海洋特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「海」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 7 and index 7, the last K class in which the slot equals the class
			// number minus one before the pattern changes.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[7], 7);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K009 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K009, with the same defaults as the other K classes.
		/// </summary>
		public override void setInfo()
		{
			id = "K009";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "竜族特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「竜」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Uses slot 9 and index 9, while K010 uses slot 8, so for these two classes the class
			// number does not give the slot. When editing, keep the array slot and the integer
			// equal.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
                btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[9], 9);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K010 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K010. Its id ends in 010, but see the call below for which slot it
		/// uses.
		/// </summary>
		public override void setInfo()
		{
			id = "K010";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "器兵特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「器」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 8 and index 8, so K009 and K010 are the one place where the slot does
			// not follow file order. From K011 on, the slot is again the class number minus one.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[8], 8);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K011 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K011.
		/// </summary>
		public override void setInfo()
		{
			id = "K011";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "死者特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「死」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 10 and index 10. For example, 11 minus one gives 10.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[10], 10);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K012 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K012.
		/// </summary>
		public override void setInfo()
		{
			id = "K012";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "蟲族特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「蟲」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 11 and index 11.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[11], 11);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K013 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K013.
		/// </summary>
		public override void setInfo()
		{
			id = "K013";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "炎霊特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「炎」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 12 and index 12.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[12], 12);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K014 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K014.
		/// </summary>
		public override void setInfo()
		{
			id = "K014";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "雷霊特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「雷」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 13 and index 13.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[13], 13);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K015 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K015.
		/// </summary>
		public override void setInfo()
		{
			id = "K015";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "氷霊特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「氷」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 14 and index 14.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[14], 14);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K016 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K016.
		/// </summary>
		public override void setInfo()
		{
			id = "K016";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "毒性特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「毒」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 15 and index 15.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[15], 15);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K017 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K017.
		/// </summary>
		public override void setInfo()
		{
			id = "K017";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "飛行特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「飛」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 16 and index 16.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[16], 16);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K018 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K018.
		/// </summary>
		public override void setInfo()
		{
			id = "K018";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "騎士特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「騎」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 17 and index 17.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[17], 17);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K019 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K019.
		/// </summary>
		public override void setInfo()
		{
			id = "K019";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "夜行特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「夜」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 18 and index 18.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[18], 18);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K020 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K020. Together with K001 to K019, it is the last class that passes a
		/// single STRTRIBE slot.
		/// </summary>
		public override void setInfo()
		{
			id = "K020";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "超越特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "種族「超」を持つ敵に、スキル値ｘ100％の特効ダメージを付与";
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
			// Passes slot 19 and index 19. This is the highest STRTRIBE slot used by any class
			// shown here.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBE[19], 19);
			}
			return null;
		}
	}
}



namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_K021 : SkillBase
	{
		/// <summary>
		/// Fixed identity for K021. Its description text covers every tribe instead of naming one.
		/// </summary>
		public override void setInfo()
		{
			id = "K021";
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "全種特攻";
			power = 0;// スキル値
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			// This is the only K description that names no single tribe, which matches the
			// STRTRIBEALL argument used in execCalac.
			comment = "全種族に対してスキル値ｘ100％の特効ダメージを付与";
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
			// This class passes STRTRIBEALL instead of one STRTRIBE slot, with -1 as the index. It
			// is the only K class whose integer argument is not a valid slot number.
			if(execActive == true)
			{
				// ダメージ計算用データ読込
				GetBattleCalcObj();
				// スキル実行、ダメージにもう一つ分ダメージを追加付与
				btlCalc.SkillExec11(divFrom, unitFrom, unitTo, power, name, id, HDDataSetDef.STRTRIBEALL, -1);
			}
			return null;
		}
	}
}

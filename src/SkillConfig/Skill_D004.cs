/*
 * Declares a family of battle skills, each a serializable SkillBase subclass that is set up by the
 * same three-step path. First, setInfo fills in the fixed description: id, type, mode, name,
 * timing and comment, plus a zero power, a full count of MAXCOUNT, and dominion and index of -1.
 * Next, LoadSet copies power, count, dominion and index from a saved SkillBase. It must run after
 * setInfo, because setInfo would reset all four. Finally, when execActive is set, execCalac either
 * adds power to or raises a flag in a battle field of the acting division, the acting unit or its
 * first target, or heals through btlCalc.SkillHeeling.
 */
using System;
using System.Collections.Generic;
using DataSet;

//C#用


// 分割線 ===========================================================
namespace SkillConfig
{
	/// <summary>
	/// A division-wide skill of type InitPassive that fires at the 初期化 timing. Unlike the
	/// unit-level skills further down, its effect is written to the division's battle state
	/// (divFrom.battle).
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_D004 : SkillBase
	{
		/// <summary>
		/// The id comes from Substring(6), which drops the first six characters of the class name,
		/// so "Skill_D004" yields "D004". A class renamed with a prefix of a different length gets
		/// a different id. Power starts at 0, so execCalac has no effect until LoadSet or other
		/// code supplies a power.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.InitPassive;
			mode = SkillMode.Skill;
			name = "戦意高揚";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.初期化;
			comment = "戦闘開始時に、スキル性能値分、フォース値増加させる。";
			count = MAXCOUNT;
			// Dominion and index stay -1 unless LoadSet copies saved values over them.
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		/// <summary>
		/// The cast throws InvalidCastException when dat is not a SkillBase. A null dat passes the
		/// cast and then fails with NullReferenceException at data.power. Only power, count,
		/// dominion and index are taken, so name, type, timing and comment keep the values setInfo
		/// wrote.
		/// </summary>
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		/// <summary>
		/// Returns the namespace-qualified name, for example "SkillConfig.Skill_D004", whereas id
		/// holds only "D004".
		/// </summary>
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		/// <summary>
		/// Does nothing when execActive is false and returns null in both cases, not an empty list.
		/// Because it uses +=, the power accumulates: two runs at power 5 add 10 to whatever
		/// CalcD004 already held.
		/// </summary>
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				divFrom.battle.CalcD004 += power;
			}
			return null;
		}
		#endregion
	}
	// 分割線 ===========================================================
	[Serializable]
	[SkillClassSetup]
	public class Skill_E001 : SkillBase
	{
		/// <summary>
		/// A Passive1 skill at the 継続 timing. The setup and load steps follow the same pattern as
		/// Skill_D004, and the effect lands on the acting unit rather than the division.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive1;
			mode = SkillMode.Skill;
			name = "対術障壁";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "自分への毒以外の継続ダメージを軽減する";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		/// <summary>
		/// Reads the ailment array of unitFrom and adds power to unitFrom.battle.CalcE001 only when
		/// element 5 is not exactly 1. Any other value, including 0 or 2, lets the power through.
		/// Repeated runs accumulate, as in Skill_D004.
		/// </summary>
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				if (unitFrom.skills.skills.GetAilment()[5] != 1)
				{
					unitFrom.battle.CalcE001 += power;
				}
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Same gate as Skill_E001 on the acting unit's ailment element 5, but it feeds the separate
	/// CalcE002 field.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_E002 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive1;
			mode = SkillMode.Skill;
			name = "対術結界";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "師団への毒以外の継続ダメージを軽減する";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Checks the caster's own ailment array even though the result is stored in
				// CalcE002, not CalcE001. A unit holding both skills adds to both fields
				// independently.
				if (unitFrom.skills.skills.GetAilment()[5] != 1)
				{
					unitFrom.battle.CalcE002 += power;
				}
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Differs from Skill_E001 and Skill_E002 in that execCalac reads and writes the first target,
	/// not the caster.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_E003 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive1;
			mode = SkillMode.Skill;
			name = "対術反射";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "師団への毒以外の継続攻撃を軽減し、敵軍目標への反射攻撃とする";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Both the ailment check and the addition use unitTo[0]. When execActive is set,
				// unitTo needs at least one entry, and any targets after the first are ignored.
				if (unitTo[0].skills.skills.GetAilment()[5] != 1)
				{
					unitTo[0].battle.CalcE003 += power;
				}
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Mirrors Skill_E003, including the first-target rule, but accumulates into CalcE004.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_E004 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive1;
			mode = SkillMode.Skill;
			name = "対術吸収";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "師団への毒以外の継続攻撃を軽減し、回復値として師団に分配する";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// The gate is element 5 of the first target's ailment array. When it equals 1,
				// CalcE004 is left unchanged for this run.
				if (unitTo[0].skills.skills.GetAilment()[5] != 1)
				{
					unitTo[0].battle.CalcE004 += power;
				}
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Uses the 開幕 timing rather than 継続, and goes back to checking and writing the caster
	/// (unitFrom), as Skill_E001 does.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_E005 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive1;
			mode = SkillMode.Skill;
			name = "砲撃障壁";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕;
			comment = "自分への毒以外の開幕ダメージを軽減する";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Adds power to unitFrom.battle.CalcE005 unless element 5 of the caster's ailment
				// array is exactly 1.
				if (unitFrom.skills.skills.GetAilment()[5] != 1)
				{
					unitFrom.battle.CalcE005 += power;
				}
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Same 開幕 timing and caster-side check as Skill_E005, but it accumulates into CalcE006.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_E006 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive1;
			mode = SkillMode.Skill;
			name = "砲撃結界";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.開幕;
			comment = "師団への毒以外の開幕ダメージを軽減する";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				if (unitFrom.skills.skills.GetAilment()[5] != 1)
				{
					unitFrom.battle.CalcE006 += power;
				}
			}
			return null;
		}
		#endregion
	}
	// 分割線 ===========================================================
	[Serializable]
	[SkillClassSetup]
	public class Skill_F001 : SkillBase
	{
		/// <summary>
		/// A Passive2 healing skill at the 継続 timing. Its execCalac heals instead of writing a Calc
		/// field.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "自己治癒";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "自分のＨＰを継続回復。封印呪い無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// GetBattleCalcObj is called before btlCalc is used in this method. The healing
				// skills below keep the same order.
				GetBattleCalcObj();

				// The caster is passed as both source and target, with power as the amount and the
				// skill name as the last argument.
				btlCalc.SkillHeeling(unitFrom, unitFrom, power, name);
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Heals one selected ally. The first selected target is excluded from healing when it matches
	/// the 死 tribe test.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_F002 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "対象治癒";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "種族「死」以外のターゲットされた味方を継続回復。封印呪い無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				GetBattleCalcObj();

				DivisionData targetDiv;
				List<UnitData> targetUnits;
				// The target table depends on the caster's division: dominions 0 selects
				// btlCalc.Enemy2PlayerTarget, and any other value selects Player2EnemyTarget. The
				// division index passes through GetDivsIndex(index), so it is -1 unless LoadSet
				// supplied a saved index.
				divFrom.SetSelectTarget(
					divTo,
					HDDataSetDef.STREFFECTTARGET[4],
					divFrom.GetDivsIndex(index),
					(divFrom.dominions == 0) ? btlCalc.Enemy2PlayerTarget : btlCalc.Player2EnemyTarget,
					out targetDiv, out targetUnits, timing);

				// Only the first selected unit is looked at. If NTCompareStr reports a match
				// against "死", the method returns null with no heal, even when other units are in
				// targetUnits.
				if (targetUnits[0].tribe.NTCompareStr(new string[] { "死" }))
				{ return null; }
				// Heals the first selected unit, with the caster as the source.
				btlCalc.SkillHeeling(
					unitFrom, targetUnits[0], power, name);
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Heals every living unit of the caster's division except those that match the 死 tribe test.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_F003 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "全体治癒";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "種族「死」以外の味方全体のＨＰ継続回復。封印呪い無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				GetBattleCalcObj();
				// The loop bound comes from divFrom.divs while the body indexes divFrom.unit with
				// the same i, so unit must hold at least divs.Length entries. Example: with four
				// slots, where slot 1 is dead and slot 3 matches "死", only slots 0 and 2 are
				// healed, giving two SkillHeeling calls.
				for (int i = 0; i < divFrom.divs.Length; i++)
				{
					if (divFrom.CheckAlive(i) == false) { continue; }
					if (divFrom.unit[i].tribe.NTCompareStr(new string[] { "死" })) { continue; }
					btlCalc.SkillHeeling(
						unitFrom, divFrom.unit[i], power, name);
				}
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Like Skill_F003 but with no tribe filter, so living units that match "死" are healed too.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_F004 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "平等治癒";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "味方全体のＨＰ継続回復。封印呪い無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				GetBattleCalcObj();
				// Each slot for which CheckAlive returns true gets one SkillHeeling call at the
				// same power. With three living slots out of five, that is three calls.
				for (int i = 0; i < divFrom.divs.Length; i++)
				{
					if (divFrom.CheckAlive(i) == false) { continue; }
					btlCalc.SkillHeeling(
						unitFrom, divFrom.unit[i], power, name);
				}
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Inverts Skill_F003's tribe test: only units that match the tribe list are healed.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_F005 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "魔族医療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "種族「魔・死」を持つ味方のＨＰ継続回復。封印呪い無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				GetBattleCalcObj();
				for (int i = 0; i < divFrom.divs.Length; i++)
				{
					if (divFrom.CheckAlive(i) == false) { continue; }
					// A unit is skipped when NTCompareStr against {"魔", "死"} returns false.
					// Whether one or both entries must match depends on NTCompareStr, not on this
					// loop.
					if (divFrom.unit[i].tribe.NTCompareStr(new string[] { "魔", "死" }) == false) { continue; }
					btlCalc.SkillHeeling(
						unitFrom, divFrom.unit[i], power, name);
				}
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Self-heal gated on gamedata.weekTime.time. It is the same as Skill_F001 except for that
	/// gate.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_F006 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "日中再生";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "昼戦時、自分を継続回復。封印呪い無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// GetBattleCalcObj runs before the time check, so it is still called on runs that
				// return early without healing.
				GetBattleCalcObj();

				// When time is 1 no heal happens. Any other value, such as 0, lets the caster heal
				// itself.
				if (gamedata.weekTime.time == 1)
				{
					return null;
				}
				btlCalc.SkillHeeling(unitFrom, unitFrom, power, name);
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// The mirror of Skill_F006, with the gate reversed.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_F007 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "夜間再生";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "夜戦時、自分を継続回復。封印呪い無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				GetBattleCalcObj();

				// Returns without healing when time is 0 and heals on any other value. A value
				// that is neither 0 nor 1 would let both Skill_F006 and Skill_F007 heal.
				if (gamedata.weekTime.time == 0)
				{
					return null;
				}
				btlCalc.SkillHeeling(unitFrom, unitFrom, power, name);
			}
			return null;
		}
		#endregion
	}
	// 分割線 ===========================================================
	[Serializable]
	[SkillClassSetup]
	public class Skill_G001 : SkillBase
	{
		/// <summary>
		/// A division-level Passive skill at the 計算時 timing. Its execCalac sets a flag rather than
		/// accumulating power.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "解毒治療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "師団への状態異常「毒」を無効化。毒系の開幕継続ダメージを半減";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Assigns 1 instead of adding. Several holders in one division therefore give the
				// same result as one, and power plays no part in the effect.
				divFrom.battle.CalcG001 = 1;
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Same flag pattern as Skill_G001, applied to CalcG002 on the caster's division.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_G002 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "解呪治療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "師団への状態異常「呪い」を無効化";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				divFrom.battle.CalcG002 = 1;
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Same flag pattern, applied to CalcG003 on the caster's division.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_G003 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "麻痺治療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "師団への状態異常「麻痺」を無効化";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				divFrom.battle.CalcG003 = 1;
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Same flag pattern, applied to CalcG004 on the caster's division.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_G004 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "削減治療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "師団への状態異常「削減・解除」を無効化";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				divFrom.battle.CalcG004 = 1;
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Combines the effects of Skill_G001 through Skill_G004 and adds a flag of its own.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_G005 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "絶対治療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "師団への毒・麻痺・呪い・削減・解除の効果を無効化";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Raises all five division flags. One Skill_G005 therefore yields the same G001 to
				// G004 flags as holding those four skills, plus CalcG005, which none of them sets.
				divFrom.battle.CalcG001 = 1;
				divFrom.battle.CalcG002 = 1;
				divFrom.battle.CalcG003 = 1;
				divFrom.battle.CalcG004 = 1;
				divFrom.battle.CalcG005 = 1;
			}
			return null;
		}
		#endregion
	}
	// 分割線 ===========================================================
	// 分割線 ===========================================================
	[Serializable]
	[SkillClassSetup]
	public class Skill_G006 : SkillBase
	{
		/// <summary>
		/// Also a Passive skill at the 計算時 timing, but its flag is placed on the unit rather than
		/// the division.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive;
			mode = SkillMode.Skill;
			name = "異常耐性";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "自身へのあらゆる状態異常を受けつけない";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		/// <summary>
		/// Writes unitFrom.battle.CalcG006, so only the holding unit carries the flag and the rest
		/// of its division is untouched.
		/// </summary>
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				//自分のみに有効
				unitFrom.battle.CalcG006 = 1;
			}
			return null;
		}
		#endregion
	}
	// 分割線 ===========================================================
	[Serializable]
	[SkillClassSetup]
	public class Skill_H001 : SkillBase
	{
		/// <summary>
		/// A Passive2 skill at the ラウンド timing. It is the only class here with that timing.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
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
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		/// <summary>
		/// The only execCalac here that returns a non-null value: a new empty list, returned
		/// whether or not execActive is set. The active branch changes no state, so a caller can
		/// rely on a list from this skill even though the other skills return null.
		/// </summary>
		public override List<string> execCalac()
		{
			//計算を実施する
			List<string> retsgn = new List<string>();
			if (execActive)
			{
				//効果は計算上で取り扱う
			}
			return retsgn;
		}
		#endregion
	}
	/// <summary>
	/// Writes several of the fields that Skill_H003, Skill_H004, Skill_H005 and Skill_H009 each
	/// handle alone, in one call.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_H002 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "虹の毒撃";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "毒・呪い・麻痺・４種能力値削減効果を同時に付与する";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		/// <summary>
		/// Traced at power 3, one run adds 3 to CalcH003, adds 2 to CalcH004, sets CalcH005 to 1,
		/// and adds 3 to each of CalcH009 through CalcH012.
		/// </summary>
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				unitFrom.battle.CalcH003 += power;
				// Adds a fixed 0x2 (2) regardless of power, unlike the other additions in this
				// method.
				unitFrom.battle.CalcH004 += 0x2;
				// Assigned rather than added, so repeated runs leave CalcH005 at 1.
				unitFrom.battle.CalcH005 = 1;
				unitFrom.battle.CalcH009 += power;
				unitFrom.battle.CalcH010 += power;
				unitFrom.battle.CalcH011 += power;
				unitFrom.battle.CalcH012 += power;
			}
			return null;
		}
		#endregion
	}
	// 分割線 ===========================================================
	[Serializable]
	[SkillClassSetup]
	public class Skill_H003 : SkillBase
	{
		/// <summary>
		/// Feeds the same CalcH003 field that Skill_H002 also adds to, so holding both sums their
		/// powers.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "毒化攻撃";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "敵に毒を与え、継続的に毒ダメージを与える。「死・毒・超」無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Power accumulates on the caster's battle state: two runs at power 4 add 8.
				unitFrom.battle.CalcH003 += power;
			}
			return null;
		}
		#endregion
	}
	[Serializable]
	[SkillClassSetup]
	public class Skill_H004 : SkillBase
	{
		/// <summary>
		/// Accumulates into CalcH004, the field Skill_H002 raises by a fixed 2 per run.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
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
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Adds the full power each run. With Skill_H002 also present at any power,
				// CalcH004 grows by this skill's power plus 2 per pair of runs.
				unitFrom.battle.CalcH004 += power;
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// The only class in this set with mode SkillMode.enemy. Its type is Passive, unlike the
	/// Passive2 of its neighbours.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_H005 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive;
			mode = SkillMode.enemy;
			name = "呪の一撃";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "敵に呪いを与え、回復を阻害する。「神・超」無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Sets the same CalcH005 flag that Skill_H002 sets, so having either one, or both,
				// gives CalcH005 = 1.
				unitFrom.battle.CalcH005 = 1;
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// Accumulates power into CalcH006 on the caster. No other class here writes that field.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_H006 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "魅了攻撃";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算時;
			comment = "ダメージ後、「男か女」を所持し、敵が逆の種族を所持時、魅了する。「炎・超」無効";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Repeated runs add up: power 2 run three times adds 6.
				unitFrom.battle.CalcH006 += power;
			}
			return null;
		}
		#endregion
	}
	// 分割線 ===========================================================
	[Serializable]
	[SkillClassSetup]
	public class Skill_H007 : SkillBase
	{
		/// <summary>
		/// A flag skill on the caster. CalcH007 is written only here.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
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
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Assigned, not added, so power does not affect the stored value.
				unitFrom.battle.CalcH007 = 1;
			}
			return null;
		}
		#endregion
	}
	/// <summary>
	/// A flag skill on the caster, writing CalcH008. No other class in this set touches that field.
	/// </summary>
	[Serializable]
	[SkillClassSetup]
	public class Skill_H008 : SkillBase
	{
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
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
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// Setting the flag again on later runs leaves it at 1.
				unitFrom.battle.CalcH008 = 1;
			}
			return null;
		}
		#endregion
	}
	[Serializable]
	[SkillClassSetup]
	public class Skill_H009 : SkillBase
	{
		/// <summary>
		/// Accumulates power into CalcH009, the same field that Skill_H002 also adds its power to.
		/// </summary>
		public override void setInfo()
		{
			//初期化関数
			//各情報から、スキルのステータスを記載する
			//ここはオーバーライド不要

			id = GetType().Name.Substring(6);
			type = SkillType.Passive2;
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
		#region ==================ロード時再計算用==================
		public override void LoadSet(object dat)
		{
			SkillBase data = (SkillBase)dat;

			power = data.power;
			count = data.count;
			dominion = data.dominion;
			index = data.index;
		}
		#endregion
		#region ==================クラス名称取得==================
		public override string GetTypeName()
		{
			return GetType().FullName;
		}
		#endregion
		#region ==================計算==================
		public override List<string> execCalac()
		{
			//計算を実施する
			if (execActive)
			{
				// With Skill_H002 at power 2 and this skill at power 5 on one unit, one run of
				// each adds 7 to CalcH009.
				unitFrom.battle.CalcH009 += power;
			}
			return null;
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using BattleSystem;

namespace SkillConfig
{
	/// <summary>
	/// Base of every skill class marked [SkillClassSetup]. The constructor runs setInfo, so a new
	/// instance carries its class defaults; setBase and SetUnits attach it to its unit and
	/// divisions, and execCalac applies it in battle.
	/// </summary>
	[Serializable]
	public abstract class SkillBase : ICloneable
	{
		public enum SkillType
		{
			Passive,
			Passive1,
			Passive2,
			Passive3,
			Passive9,
			Active,
			InitPassive,
		}

		public enum SkillMode
		{
			Skill,
			Title,
			Item,
			ItemSkill,
			Base,
			SkillEquip,
			TitleEquip,
			enemy,
		}

		// In the order a battle reaches them.
		public enum SkillTiming
		{
			オール,
			計算時,
			初期化,
			戦闘前,
			開幕,
			開幕継続,
			ラウンド開始時のみ,
			ラウンド,
			ラウンドTreatment,
			チャージ後即発動,
			戦術全タイミング,
			継続,
			ラウンド継続,
			ラウンド終了時のみ,
			報酬,
		}

		// The battle phases run the tiers in this order (BattleStartSkillExecCalc0..2,
		// BattleRoundContinueSkillExecCalc0..3), and Sort orders by it.
		public enum SkillHierarchy
		{
			Passive,
			Passive1,
			Passive2,
			Passive3,
		}

		/// <summary>
		/// Values for UnitDataBattle.Resuscitation, where 0 means no revival.
		/// </summary>
		public static class ResuscitationType
		{
			public const int Now = 1;
		}

		// A count at MAXCOUNT is unlimited: RoundEnd decrements it and RefreshCount puts any count
		// still at or above CHECKCOUNT back to MAXCOUNT. A count at or below MINCOUNT is spent.
		public const int MAXCOUNT = 999;
		public const int CHECKCOUNT = 900;
		public const int MINCOUNT = 0;

		public string id;
		public string name;
		public string comment;
		public SkillType type;
		public SkillMode mode;
		public SkillTiming timing;
		public SkillHierarchy hierarchy;
		public int power;
		public int count;
		public int dominion;
		public int index;
		public int trickDiv = -1;
		public bool execActive = true;
		// Set from the tactics effect (DivisionData.SetTactics).
		public string target;
		public string attribute;

		// Battle context. It points into live battle data, so it is not copied by serialization.
		[NonSerialized]
		public DivisionData divFrom;
		[NonSerialized]
		public DivisionData divTo;
		[NonSerialized]
		public UnitData unitFrom;
		[NonSerialized]
		public UnitData[] unitTo;
		[NonSerialized]
		public object to;
		[NonSerialized]
		public BattleCalc btlCalc;

		public DataSet.GameData gamedata { get { return GameDatas.Instance.userData.gameData; } }

		public int Power { get { return this.power; } }
		public int Count { get { return this.count; } }

		// The skill whose setInfo is running, read by Hierarchy.
		[ThreadStatic]
		private static SkillBase settingUp;

		/// <summary>
		/// The tier of the skill whose setInfo is running, from the type it has already set.
		/// Elsewhere use GetHierarchy.
		/// </summary>
		public static SkillHierarchy Hierarchy { get { return settingUp.GetHierarchy(); } }

		protected SkillBase()
		{
			settingUp = this;
			this.setInfo();
			settingUp = null;
		}

		/// <summary>
		/// Passive to Passive3 run in the tier of the same number; other types run in the first.
		/// </summary>
		public SkillHierarchy GetHierarchy()
		{
			return this.type <= SkillType.Passive3 ? (SkillHierarchy)this.type : SkillHierarchy.Passive;
		}

		public abstract void setInfo();

		public abstract List<string> execCalac();

		public virtual void LoadSet(object dat)
		{
			SkillBase sb = (SkillBase)dat;
			this.power = sb.power;
			this.count = sb.count;
			this.dominion = sb.dominion;
			this.index = sb.index;
		}

		public void LoadSet2(SkillSaveData dat)
		{
			this.power = dat.power;
			this.count = dat.count;
			this.dominion = dat.dominion;
			this.index = dat.index;
			this.execActive = dat.execActive;
			this.type = (SkillType)dat.type;
			this.mode = (SkillMode)dat.mode;
			this.timing = (SkillTiming)dat.timing;
			this.hierarchy = this.GetHierarchy();
		}

		public virtual string GetTypeName()
		{
			return this.GetType().FullName;
		}

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// A null argument keeps the current value: the battle phases pass no unit, and the skill
		/// goes on using the owner set when it was added.
		/// </summary>
		public void setBase(object fromData, object toData, object firstdata, object[] dataPts)
		{
			if (fromData != null) { this.divFrom = (DivisionData)fromData; }
			if (toData != null) { this.divTo = (DivisionData)toData; }
			if (firstdata != null) { this.unitFrom = (UnitData)firstdata; }
			if (dataPts != null)
			{
				this.unitTo = dataPts as UnitData[] ?? Array.ConvertAll(dataPts, a => (UnitData)a);
				this.to = this.unitTo;
			}
		}

		/// <summary>
		/// Adding a skill to a unit: also records the owner's index, by which DelSkill and Del find
		/// it again.
		/// </summary>
		public void setBase(object fromData, object toData, object firstdata, object[] dataPts, int skillCount)
		{
			this.setBase(fromData, toData, firstdata, dataPts);
			this.count = skillCount;
			if (this.unitFrom != null) { this.index = this.unitFrom.index; }
		}

		public void setBase(object fromData, object toData, object firstdata, object[] dataPts, int skillCount, int power)
		{
			this.setBase(fromData, toData, firstdata, dataPts, skillCount);
			this.power = power;
		}

		public void SetUnits(UnitData from, UnitData[] to)
		{
			this.unitFrom = from;
			this.unitTo = to;
			this.to = to;
		}

		public void GetBattleCalcObj()
		{
			this.btlCalc = GameObject.Find("CanvasUi").GetComponent<BattleCalc>();
		}

		public void LockExecActive() { this.execActive = false; }
		public void SetExecActive() { this.execActive = true; }
		public void SetAttribute(string s) { this.attribute = s; }
		public void SetTarget(string s) { this.target = s; }
		public void SetDominion(int d) { this.dominion = d; }
		public void SetMode(SkillMode m) { this.mode = m; }
		public void SetTiming(SkillTiming t) { this.timing = t; }
	}
}

/*
 * Records a tactic assigned in battle: who holds it, its index, id and name, when it fires and
 * whether it persists. The six-argument Set applies values only when user, index and id pass its
 * checks, and otherwise falls back to Init. SetUnitTacticalData fills the identity fields from a
 * UnitData, ReetUnitTacticalData clears them again, and ExchangeTiming converts the stored timing
 * into SkillConfig's SkillTiming.
 */
using UnityEngine;
using System;

namespace DataSet {
	[Serializable]
	public class TacticalData : ICloneable {
		[SerializeField] int _user;
		/// <summary>
		/// This field has no SerializeField attribute, so unlike the other fields Unity's
		/// serializer does not save it.
		/// </summary>
		int _index;
		[SerializeField] string _id;
		[SerializeField] string _name;
		[SerializeField] int _timing;
		[SerializeField] bool _permanency;
		//================================
		// プロパティ
		//================================
		public int user {
			get { return _user = Math.Min(HDDataSetDef.MAXUSER, Math.Max(HDDataSetDef.MINUSER, _user)); }
			set { _user = value; }
		}
		public int index {
			get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); }
			set { _index = value; }
		}
		public string id {
			get { return _id = (_id != null) ? _id : HDDataSetDef.NULL; }
			set { _id = value; }
		}
		public string name {
			get { return _name = (_name != null) ? _name : HDDataSetDef.NULL; }
			set { _name = value; }
		}
		public int timing {
			// Clamps to 0..(member count of ENUMTACTICSDATASETTIMING − 1); with three members, a
			// stored 5 becomes 2.
			get { return _timing = Math.Min((Enum.GetValues(typeof(HDDataSetDef.ENUMTACTICSDATASETTIMING)).Length - 1), Math.Max(0, _timing)); }
			set { _timing = value; }
		}
		public bool permanency {
			get { return _permanency; }
			set { _permanency = value; }
		}
		//================================
		// コンストラクタ
		//================================
		public TacticalData() {
			Init();
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">TacticalData</param>
		public TacticalData(TacticalData dat) {
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Init() {
			_user = HDDataSetDef.MINUSER;
			_index = HDDataSetDef.NONINDEX;
			_id = HDDataSetDef.NULL;
			_name = HDDataSetDef.NULL;
			_timing = 0;
			_permanency = false;
		}

		/// <summary>
		/// 戦術の初期化
		/// </summary>
		public void Init2() {
			// Unlike Init, this leaves _timing and _permanency untouched.
			_user = HDDataSetDef.MINUSER;
			_index = HDDataSetDef.NONINDEX;
			_id = HDDataSetDef.NULL;
			_name = HDDataSetDef.NULL;
		}

		public void Set(TacticalData dat) {
			_user = dat.user;
			_index = dat.index;
			_id = dat.id;
			_name = dat.name;
			_timing = dat.timing;
			_permanency = dat.permanency;
		}
		public void Set(int usr, int idx, string tid, string nam, int tmg, bool pmc) {
			// If any one check fails, the whole object is reset through Init rather than partly
			// updated; nam, tmg and pmc are not checked.
			if(usr > HDDataSetDef.NONINDEX && idx > HDDataSetDef.NONINDEX && tid != HDDataSetDef.NULL) {
				_user = usr;
				_index = idx;
				_id = tid;
				_name = nam;
				_timing = tmg;
				_permanency = pmc;
			}
			else {
				Init();
			}
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			return (TacticalData)this.MemberwiseClone();
		}

		//================================
		// 他所限定処理
		//================================
		/// <summary>
		/// タイミングを変換する
		/// </summary>
		/// <returns></returns>
		public SkillConfig.SkillBase.SkillTiming ExchangeTiming() {
			// Switches on the clamped timing; every value other than the two round-only members
			// maps to SkillTiming.チャージ後即発動.
			switch (timing) {
				case 	(int)HDDataSetDef.ENUMTACTICSDATASETTIMING.ROUNDSELECTONLY:
					return SkillConfig.SkillBase.SkillTiming.ラウンド開始時のみ;
				case 	(int)HDDataSetDef.ENUMTACTICSDATASETTIMING.ROUNDENDONLY:
					return SkillConfig.SkillBase.SkillTiming.ラウンド終了時のみ;
				default:
					return SkillConfig.SkillBase.SkillTiming.チャージ後即発動;
			}
		}

		/// <summary>
		/// 戦術設定
		/// </summary>
		/// <param name="u"></param>
		public void SetUnitTacticalData(UnitData u) {
			// u.tacticsIndex must be a valid index into u.tactics; index, timing and permanency
			// keep their current values.
			int idx = u.tacticsIndex;
			_name = u.tactics[idx].name;
			_id = u.tactics[idx].id;
			_user = u.location;
		}

		/// <summary>
		/// 戦略の再設定
		/// </summary>
		public void ReetUnitTacticalData() {
			Init2();
		}

	}
}

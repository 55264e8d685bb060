/*
 * Holds one skill entry: id, name, power and a value, with null strings read as HDDataSetDef.NULL
 * and numbers clamped on read. Init sets the empty state that power recognizes: when both id and
 * name are the NULL placeholder, power reads NONPOW instead of a value in its clamped range.
 */
using UnityEngine;
using System;

namespace DataSet {
	[Serializable]
	public class SkillData : ICloneable {
		[SerializeField] string _id;
		[SerializeField] string _name;
		[SerializeField] int _power;
		[SerializeField] int _value;
		//================================
		// プロパティ
		//================================
		public string id {
			get { return _id = (_id != null) ? _id : HDDataSetDef.NULL; }
			set { _id = value; }
		}
		public string name {
			get { return _name = (_name != null) ? _name : HDDataSetDef.NULL; }
			set { _name = value; }
		}
		public int power {
			// The id and name getters run first and normalize nulls, so a skill whose strings were
			// never set also counts as empty; otherwise _power is clamped to
			// MINSKILLDATAPOW..MAXSKILLDATAPOW and stored.
			get { return _power = (id == HDDataSetDef.NULL && name == HDDataSetDef.NULL) ? HDDataSetDef.NONPOW : Math.Min(HDDataSetDef.MAXSKILLDATAPOW, Math.Max(HDDataSetDef.MINSKILLDATAPOW, _power));	}
			set { _power = value; }
		}
		public int value {
			get { return _value = Math.Min(HDDataSetDef.MAXSKILLDATAVALUE, Math.Max(HDDataSetDef.MINSKILLDATAVALUE, _value));	}
			set { _value = value; }
		}
		//================================
		// コンストラクタ
		//================================
		public SkillData() {
			Init();
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">SkillData</param>
		public SkillData(SkillData dat) {
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Init() {
			_id = HDDataSetDef.NULL;
			_name = HDDataSetDef.NULL;
			_power = HDDataSetDef.NONPOW;
			// Starts at NONSKILLDATARELEASE, which the value getter still clamps into
			// MINSKILLDATAVALUE..MAXSKILLDATAVALUE on read.
			_value = HDDataSetDef.NONSKILLDATARELEASE;
		}
		public void Set(SkillData dat) {
			_id = dat.id;
			_name = dat.name;
			_power = dat.power;
			_value = dat.value;
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			return (SkillData)this.MemberwiseClone();
		}
	}
}

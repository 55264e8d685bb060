/*
 * Stores a tactic's master entry as five strings: id, name, image, voice and script. Each getter
 * replaces a null field with HDDataSetDef.NULL and stores that back, so callers never see null,
 * and Set copies through those getters. The default constructor starts every field at
 * HDDataSetDef.NULL.
 */
using UnityEngine;
using System;

namespace DataSet {
	[Serializable]
	public class TacticsData : ICloneable {
		[SerializeField] string _id;
		[SerializeField] string _name;
		[SerializeField] string _image;
		[SerializeField] string _voice;
		[SerializeField] string _script;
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
		public string image {
			get { return _image = (_image != null) ? _image : HDDataSetDef.NULL; }
			set { _image = value; }
		}
		public string voice {
			get { return _voice = (_voice != null) ? _voice : HDDataSetDef.NULL; }
			set { _voice = value; }
		}
		public string script {
			get { return _script = (_script != null) ? _script : HDDataSetDef.NULL; }
			set { _script = value; }
		}
		//================================
		// コンストラクタ
		//================================
		public TacticsData() {
			_id = HDDataSetDef.NULL;
			_name = HDDataSetDef.NULL;
			_image = HDDataSetDef.NULL;
			_voice = HDDataSetDef.NULL;
			_script = HDDataSetDef.NULL;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">TacticsData</param>
		public TacticsData(TacticsData dat) {
			// Does not chain to the default constructor; Set assigns all five fields.
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Set(TacticsData dat) {
			_id = dat.id;
			_name = dat.name;
			_image = dat.image;
			_voice = dat.voice;
			_script = dat.script;
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			// Every field is a string, so the member-wise copy cannot share mutable state with the
			// original.
			return (TacticsData)this.MemberwiseClone();
		}
	}
}

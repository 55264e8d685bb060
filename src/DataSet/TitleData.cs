/*
 * Keeps a title reference as an index and a name: the index is clamped to NONINDEX..MAXINDEX and a
 * null name reads as HDDataSetDef.NULL, with both getters storing their result back. Init sets the
 * empty state that the default constructor uses.
 */
using UnityEngine;
using System;

namespace DataSet {
	[Serializable]
	public class TitleData : ICloneable {
		[SerializeField] int _index;
		[SerializeField] string _name;
		//================================
		// プロパティ
		//================================
		public int index {
			get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); }
			set { _index = value; }
		}
		public string name {
			get { return _name = (_name != null) ? _name : HDDataSetDef.NULL; }
			set { _name = value; }
		}
		//================================
		// コンストラクタ
		//================================
		public TitleData() {
			Init();
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">TitleData</param>
		public TitleData(TitleData dat) {
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Init() {
			_index = HDDataSetDef.NONINDEX;
			_name = HDDataSetDef.NULL;
		}
		public void Set(TitleData dat) {
			// Both values pass through the getters, so the copy receives the clamped index and a
			// non-null name.
			_index = dat.index;
			_name = dat.name;
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			// Both fields are ints or strings, so the member-wise copy is independent of the
			// original.
			return (TitleData)this.MemberwiseClone();
		}
	}
}

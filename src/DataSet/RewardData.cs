/*
 * Holds the reward lists for one result: integer resource amounts and string special entries, each
 * first built by HDDataSetDef.SetInitialize. Clone gives the copy its own list objects, so edits
 * to its lists do not reach the source.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

namespace DataSet {
	[Serializable]
	public class RewardData : ICloneable {
		List<int> _resource;
		List<string> _special;
		//================================
		// プロパティ
		//================================
		public List<int> resource {
			get { return _resource; }
			set { _resource = value; }
		}
		public List<string> special {
			get { return _special; }
			set { _special = value; }
		}
		//================================
		// コンストラクタ
		//================================
		public RewardData() {
			_resource = HDDataSetDef.SetInitialize<int>(HDDataSetDef.REWARDDATA_RESOURCE, HDDataSetDef.MINREWARDDATARESOURCE);
			_special = HDDataSetDef.SetInitialize<string>(HDDataSetDef.REWARDDATA_SPECIAL, HDDataSetDef.NULL);
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">RewardData</param>
		public RewardData(RewardData dat) {
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Set(RewardData dat) {
			// Both lists come from CloneObj.CloneObject rather than being assigned by reference.
			_resource = CloneObj.CloneObject<List<int>>(dat.resource);
			_special = CloneObj.CloneObject<List<string>>(dat.special);
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			// The initializer runs the default constructor first, then replaces both of its new
			// lists with copies of this instance's lists; because the elements are ints and
			// strings, these copies are independent.
			RewardData clone = new RewardData {
				_resource = new List<int>(_resource),
				special = new List<string>(_special),
			};
			return clone;
		}
	}
}

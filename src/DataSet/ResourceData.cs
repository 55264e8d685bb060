/*
 * Holds one resource counter: a current amount, a cap on it, a per-turn gain and a reward value,
 * each kept inside HDDataSetDef bounds. Every getter clamps its field and writes the clamped value
 * back, so reading a property can change the stored data. GetAdd recomputes the gain from
 * per-difficulty tables, and SetLimitUp raises the cap step by step until isLimitMax.
 */
using UnityEngine;
using System;

namespace DataSet {
	[Serializable]
	public class ResourceData : ICloneable {
		[SerializeField] int _now;
		[SerializeField] int _limit;
		[SerializeField] int _add;
		[SerializeField] int _reward;
		//================================
		// プロパティ
		//================================
		public int now {
			// The upper bound is the clamped limit, so lowering the cap also lowers now on its
			// next read; for example _now 80 with limit 50 reads and stores 50.
			get { return _now = Math.Min(limit, Math.Max(HDDataSetDef.MINBASEINFONEXT, _now)); }
			set { _now = value; }
		}
		public int limit {
			get { return _limit = Math.Min(HDDataSetDef.MAXBASEINFONEXT, Math.Max(HDDataSetDef.INITLIMIT, _limit)); }
			set { _limit = value; }
		}
		private ForceData forcedata {
			get { return GameDatas.Instance.userData.forceData; }
		}

		/// <summary>
		/// 難易度毎にステータスが異なるので、そのオフセット(配列での添え字文)
		/// </summary>
		private int RankOffset {
			// The tables hold six entries per difficulty, so difficulty 2 with i = 3 reads entry
			// 15.
			get { return GameDatas.Instance.userData.gameData.difficulty * 6; }
		}
		public int add {
			get { return _add = Math.Min(HDDataSetDef.MAXBASEINFONEXT, Math.Max(HDDataSetDef.MINBASEINFONEXT, _add));	}
			set { _add = value;	}
		}
		public int reward {
			get { return _reward = Math.Min(HDDataSetDef.MAXBASEINFONEXT, Math.Max(HDDataSetDef.MINBASEINFONEXT, _reward));	}
			set { _reward = value;	}
		}
		public bool isLimitMax {
			get { return limit >= HDDataSetDef.MAXBASEINFONEXT; }
		}
		public bool isLimit {
			get { return now >= limit; }
		}
		//================================
		// コンストラクタ
		//================================
		public ResourceData() {
			_now = HDDataSetDef.MINBASEINFONEXT;
			_limit = HDDataSetDef.INITLIMIT;
			_add = HDDataSetDef.MINBASEINFONEXT;
			_reward = HDDataSetDef.MINBASEINFONEXT;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">ResourceData</param>
		public ResourceData(ResourceData dat) {
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Set(ResourceData dat) {
			_now = dat.now;
			// Copied from the raw field rather than through the limit getter, so the source's
			// limit is not clamped on the way.
			_limit = dat._limit;
			_add = dat.add;
			_reward = dat.reward;
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			return (ResourceData)this.MemberwiseClone();
		}
		//================================
		// データ処理
		//================================
		public void GetAdd(int rank, int baseCountValue, int i) {
			// The setter stores the raw sum; it is clamped to MINBASEINFONEXT..MAXBASEINFONEXT
			// only when add is next read.
			this.add = HDDataSetDef.BASEADD[RankOffset + i] + rank * HDDataSetDef.RANKBOUNUSCOEFF[RankOffset + i] + baseCountValue;
		}
		public int SetLimitUp() {
			// Reads the clamped limit, adds ADDLIMIT and stores the raw sum, which is also the
			// return value; it can exceed MAXBASEINFONEXT until the next read of limit caps it.
			return this.limit += HDDataSetDef.ADDLIMIT;
		}
		public void InitLimit() {
			_limit = HDDataSetDef.INITLIMIT;
		}
		public void MaxLimit() {
			_limit = HDDataSetDef.MAXBASEINFONEXT;
		}
	}
}

/*
 * Stores battle results as a serializable record: wins, losses, kills, deaths, a rank string and a
 * score. Numeric getters clamp to their HDDataSetDef min/max pair and store the clamped value
 * back, and the rank getter turns null into HDDataSetDef.NULL the same way. Set copies through the
 * getters, so a copy always carries normalized values.
 */
using UnityEngine;
using System;

namespace DataSet {
	[Serializable]
	public class ResultInfo : ICloneable {
		[SerializeField] int _win;
		[SerializeField] int _lose;
		[SerializeField] int _killed;
		[SerializeField] int _dead;
		[SerializeField] string _rank;
		[SerializeField] int _score;
		//================================
		// プロパティ
		//================================
		public int win {
			get { return _win = Math.Min(HDDataSetDef.MAXRESULTINFOWIN, Math.Max(HDDataSetDef.MINRESULTINFOWIN, _win)); }
			set { _win = value; }
		}
		public int lose {
			get { return _lose = Math.Min(HDDataSetDef.MAXRESULTINFOLOSE, Math.Max(HDDataSetDef.MINRESULTINFOLOSE, _lose)); }
			set { _lose = value; }
		}
		public int killed {
			get { return _killed = Math.Min(HDDataSetDef.MAXRESULTINFOKILLED, Math.Max(HDDataSetDef.MINRESULTINFOKILLED, _killed)); }
			set { _killed = value; }
		}
		public int dead {
			get { return _dead = Math.Min(HDDataSetDef.MAXRESULTINFODEAD, Math.Max(HDDataSetDef.MINRESULTINFODEAD, _dead)); }
			set { _dead = value; }
		}
		public string rank {
			// Replaces null with HDDataSetDef.NULL and stores it, so callers never receive null
			// from this property.
			get { return _rank = (_rank != null ) ? _rank : HDDataSetDef.NULL; }
			set { _rank = value; }
		}
		public int score {
			get { return _score = Math.Min(HDDataSetDef.MAXRESULTINFOSCORE, Math.Max(HDDataSetDef.MINRESULTINFOSCORE, _score)); }
			set { _score = value; }
		}
		//================================
		// コンストラクタ
		//================================
		public ResultInfo() {
			_win = HDDataSetDef.MINRESULTINFOWIN;
			_lose = HDDataSetDef.MINRESULTINFOLOSE;
			_killed = HDDataSetDef.MINRESULTINFOKILLED;
			_dead = HDDataSetDef.MINRESULTINFODEAD;
			_rank = HDDataSetDef.NULL;
			_score = HDDataSetDef.MINRESULTINFOSCORE;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">ResultInfo</param>
		public ResultInfo(ResultInfo dat) {
			// Does not chain to the default constructor; Set fills every field instead.
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Set(ResultInfo dat) {
			_win = dat.win;
			_lose = dat.lose;
			_killed = dat.killed;
			_dead = dat.dead;
			_rank = dat.rank;
			_score = dat.score;
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			// MemberwiseClone copies the fields as stored, without the clamping that Set applies
			// through the getters.
			return (ResultInfo)this.MemberwiseClone();
		}
	}
}

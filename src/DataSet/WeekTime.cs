/*
 * Holds a week and time pair whose getters clamp the stored values into HDDataSetDef's week and
 * time ranges and save the result. Dec and IncTime step the pair with wrap-around, and SetTime
 * parses generic values. Each of these returns the pair as a two-element double array.
 */
using UnityEngine;
using System.Collections.Generic;
using Ionic.Zlib;

namespace DataSet
{
	[System.Serializable]
	public class WeekTime : System.ICloneable {
		[SerializeField]
		private int		_week;
		[SerializeField]
		private int		_time;

		public int week {
			get {
				// Reading clamps and stores, so a stored value above MAXWEEK reads as MAXWEEK and
				// is saved that way.
				return _week = Mathf.Min( HDDataSetDef.MAXWEEK, Mathf.Max( HDDataSetDef.MINWEEK, _week));
			}
			set {
				_week = value;
			}
		}

		public int time {
			get {
				return _time = Mathf.Min( HDDataSetDef.MAXTIME, Mathf.Max( HDDataSetDef.MINTIME, _time));
			}
			set {
				_time = value;
			}
		}

		public double[] GetTime {
			get {
				return new double[] {week, time };
			}
		}

		public WeekTime() {
			_week = HDDataSetDef.MINWEEK;
			_time = HDDataSetDef.MINTIME;
		}
			
		public WeekTime( int wk, int tm) {
			_week = wk;
			_time = tm;
		}

		public WeekTime( WeekTime dat) {
			Set( dat);
		}

		public void Set( WeekTime dat) {
			_week = dat.week;
			_time = dat.time;
		}

		public double[]				Dec() {
			// Any nonzero time drops to 0. Time 0 becomes 1 in the previous week, and MINWEEK
			// wraps to MAXWEEK.
			if ( time == 0) {
				time = 1;
				if ( week == HDDataSetDef.MINWEEK)
					week = HDDataSetDef.MAXWEEK;
				else
					week--;
			} else {
				time = 0;
			}
			return GetTime;
		}

		public double[]			SetTime( WeekTime wktm) {
			return SetTime<int>( wktm.week, wktm.time);
		}

		public double[] SetTime<T>( T[] wktm) {
			return SetTime<T>(wktm[ 0 ], wktm[ 1 ]);
		}

		public double[] SetTime<T>( T wk, T tm) {
			// Values pass through ToString and int.Parse, so each T must print as an integer or
			// Parse throws.
			week = int.Parse( wk.ToString());
			time = int.Parse( tm.ToString());

			return GetTime;
		}

		public double[]			IncTime() {
			int	tmp = 0;

			// The unclamped tmp is compared, so passing MAXTIME resets time to MINTIME and carries
			// into the week, which wraps past MAXWEEK to MINWEEK.
			tmp = time + 1;
			time = tmp;
			if ( tmp > HDDataSetDef.MAXTIME) {
				time = HDDataSetDef.MINTIME;
				tmp = week + 1;
				week = tmp;
				if ( tmp > HDDataSetDef.MAXWEEK)
					week = HDDataSetDef.MINWEEK;
			}

			return GetTime;
		}

		public string GetTag() {
			return GetTag( 5);
		}

		public string GetTag( int val) {
			return "round value=" + val.ToString() +
				" week=" + week.ToString() +
				" time=" + time.ToString();
		}

		/// <summary>
		/// Starts at 100. For each entry other than NONDIVINE, it adds 25 in its matching week and
		/// subtracts 25 in its paired week; other weeks add nothing. For example, 火 and 水 in week 0
		/// give 100+25-25=100.
		/// </summary>
		public int GetWeekCorrection( List<int> divine) {
			int val = 100;
			int offval = 25;

			foreach( var dv in divine) {
				if ( dv == HDDataSetDef.NONDIVINE) continue;

				switch ( (HDDataSetDef.ENUMWEEK) dv) {
				case HDDataSetDef.ENUMWEEK.火:
					if ( week == 0) {
						val = val + offval;
					} else if ( week == 1) {
						val = val - offval;
					}
					break;
				case HDDataSetDef.ENUMWEEK.水:
					if ( week == 1) {
						val = val + offval;
					} else if ( week == 0) {
						val = val - offval;
					}
					break;
				case HDDataSetDef.ENUMWEEK.風:
					if ( week == 2) {
						val = val + offval;
					} else if ( week == 3) {
						val = val - offval;
					}
					break;
				case HDDataSetDef.ENUMWEEK.土:
					if ( week == 3) {
						val = val + offval;
					} else if ( week == 2) {
						val = val - offval;
					}
					break;
				case HDDataSetDef.ENUMWEEK.光:
					if ( week == 4) {
						val = val + offval;
					} else if ( week == 5) {
						val = val - offval;
					}
					break;
				case HDDataSetDef.ENUMWEEK.闇:
					if ( week == 5) {
						val = val + offval;
					} else if ( week == 4) {
						val = val - offval;
					}
					break;
				default:
					break;
				}
			}

			return val;
		}

		public System.Object	Clone() {
			return MemberwiseClone();
		}
	}
}

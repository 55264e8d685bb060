/*
 * Converts a unit status update to and from tagged option strings. Encode writes powered, unit, a
 * slash-separated status list, the ailment digits, an optional cutin flag and the wait time.
 * Decode parses the same keys back into the fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using TMPro;
using LitJson;
using DG.Tweening;

namespace BattleSystem {
	/// <summary>
	/// アップデートメッセージ
	/// </summary>
	public class UpdateCode : OptionDecoder {

		public int powered;
		public int unit;
		public List<int> status; // 0:HP,1:SP,2:Mind,3:waypoint,4:waypointStat,5:mana,6:manaLength,7:manaParam,8:manaMax,9:limitpoint,10:overmana
		public List<int> ailment;  // 0:Poison,1:Paralysis,2:Petrification,3:Frenzy,4:Sleep,5:Plasma,6:Possession,7:Dancing/Stop,
								   //8:Rust,9:charm,10:Fear,11:FreeFall
		public bool cutin;
		public float wait = 1.5f;

		//------------------------------------------------------------------------------------
		// コンストラクタ
		//------------------------------------------------------------------------------------
		public UpdateCode () {
			status = new List<int> ();
			ailment = HDDataSetDef.SetInitialize<int> (12, 0);
		}

		public void View () {
		}

		//------------------------------------------------------------------------------------
		// エンコード
		//------------------------------------------------------------------------------------
		public string Encode () {
			_options.Clear ();
			_options.Add ("update");
			_options.Add (string.Format ("powered={0}", this.powered));
			_options.Add (string.Format ("unit={0}", this.unit));
			// Status values are joined with "/", for example 120/30/5 for three entries.
			_options.Add (string.Format ("status={0}", string.Join ("/", status.ConvertAll (a => a.ToString ()).ToArray ())));
			if (ailment.Count > 0) {
				// Ailment values are joined with no separator, so each must be a single digit 0 to
				// 9 to decode back correctly.
				_options.Add (string.Format ("ailment={0}", string.Join ("", ailment.ConvertAll (a => a.ToString ()).ToArray ())));
			}
			if (cutin) {
				_options.Add ("cutin");
			}
			_options.Add ("wait=" + this.wait);
			return Save (_options.ToArray ());
		}

		//------------------------------------------------------------------------------------
		// デコード
		//------------------------------------------------------------------------------------
		public void Decode (string[] _tag) {
			Load (_tag);
			foreach (string s in _options) {
				if (s == null) {
					continue;
				}

				string[] ss = s.Split ('=');
				// Keys are matched by substring in this order, so the first key contained in an
				// option's name decides which field it fills.
				if (ss [0].Contains ("powered")) {
					this.powered = int.Parse (ss [1]);
				} else if (ss [0].Contains ("unit")) {
					this.unit = int.Parse (ss [1]);
				} else if (ss [0].Contains ("status")) {
					foreach (string status in ss [1].Split ('/')) {
						// Parsed values are appended, so decoding into an object whose status list
						// already has entries keeps the old ones ahead of the new ones.
						this.status.Add (int.Parse (status));
					}
				} else if (ss [0].Contains ("ailment")) {
					for (int i = 0; i < ss [1].Length; i++) {
						// Each character becomes one ailment slot. A string longer than the
						// ailment list throws.
						ailment [i] = int.Parse (ss [1].Substring (i, 1));
					}
				} else if (ss [0].Contains ("cutin")) {
					cutin = true;
				} else if (ss [0].Contains ("wait")) {
					wait = float.Parse (ss [1]);
				}
			}

		}
	}
}

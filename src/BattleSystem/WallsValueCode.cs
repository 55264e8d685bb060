/*
 * Converts a displayed wall value to and from tagged option strings. It holds powered, a pair of
 * values, an optional effect id, an optional panel name and a cutin flag. Subclasses can reuse the
 * layout under another tag by overriding Tag.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TMPro;
using LitJson;
using DG.Tweening;

namespace BattleSystem{
	/// <summary>
	/// 数値表示
	/// </summary>
	public class WallsValueCode:OptionDecoder {

		public int powered;
		public List<int> value;
		public int effect;
		public string panel;
		public bool cutin;

		//------------------------------------------------------------------------------------
		// コンストラクタ
		//------------------------------------------------------------------------------------
		public WallsValueCode() {
			value = new List<int>();
		}

		// The tag this code is written under; BarrierValueCode writes the same layout under its own.
		protected virtual string Tag { get { return "walls"; } }

		public void View() {
		}

		//------------------------------------------------------------------------------------
		// エンコード
		//------------------------------------------------------------------------------------
		public string Encode() {
			_options.Clear();
			_options.Add(Tag);
			_options.Add(string.Format("powered={0}",this.powered));
			// Only the first two entries are written, so value must hold at least two items before
			// Encode is called.
			_options.Add(string.Format("value={0}/{1}",value[0],value[1]));
			// An effect of -1 or less is left out. Decode then sets effect to -1.
			if(effect > -1) {
				_options.Add( string.Format("effect={0}", this.effect) );
			}
			if(!string.IsNullOrEmpty(panel)) {
				// A null or empty panel is left out, and Decode then leaves panel at its current
				// value.
				_options.Add(string.Format("panel={0}",this.panel));
			}
			if(cutin) {
				_options.Add("cutin");
			}
			return Save(_options.ToArray());
		}

		//------------------------------------------------------------------------------------
		// デコード
		//------------------------------------------------------------------------------------
		public void Decode(string[] _tag) {
			Load(_tag);
			// Defaults effect to -1 so that data encoded without an effect decodes to the same
			// value.
			this.effect = -1;
			foreach (string s in _options) {
				if (s == null) {
					continue;
				}

				string[] ss = s.Split('=');
				if (ss[0].Contains("powered")) {
					this.powered = int.Parse(ss[1]);
				}
				else if (ss[0].Contains("value")) {
					foreach (string status in ss[1].Split('/')) {
						// Values are appended, so decoding into a fresh instance gives exactly the
						// encoded pair, for example "value=10/20" gives [10, 20].
						this.value.Add(int.Parse(status));
					}
				}
				else if (ss[0].Contains("effect")) {
					this.effect = int.Parse(ss[1]);
				}
				else if (ss[0].Contains("panel")) {
					this.panel = ss[1];
				}
				else if (ss[0].Contains("cutin")) {
					this.cutin =true;
				}
			}
		}
	}
}

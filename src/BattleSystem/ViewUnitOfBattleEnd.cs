/*
 * Packs data for a view-unit screen into tagged option strings and unpacks it. Spaces are swapped
 * for underscores on encode and back on decode, so names and the script stay single tokens.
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
	/// メイキング画面用のデーターを呼び出す
	/// </summary>
	public class ViewUnitOfBattleEnd : OptionDecoder {

		public string file;
		public List<string> name;

		public string script;

		public ViewUnitOfBattleEnd () {
			name = new List<string> ();
		}

		//------------------------------------------------------------------------------------
		// エンコード
		//------------------------------------------------------------------------------------
		public string Encode () {
			_options.Clear ();
			_options.Add ("makeViewUnit");
			_options.Add (string.Format ("file={0}", this.file));
			// Names are joined with "/". For example, "Red Knight" and "Mage" become
			// Red_Knight/Mage.
			_options.Add (string.Format ("name={0}", string.Join ("/", name.Select (n => n.Replace (' ', '_')).ToArray ())));
			_options.Add (string.Format ("script={0}", script.Replace (" ", "_")));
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
				if (ss [0].Contains ("file")) {
					this.file = ss [1];
				} else if (ss [0].Contains ("name")) {
					foreach (string status in ss [1].Split ('/')) {
						// Every underscore becomes a space, including any that was in the name
						// before encoding. Names are appended to the existing list.
						name.Add ( status.Replace("_", " "));
					}
				} else if (ss [0].Contains ("script")) {
					// Only the text up to the next "=" is kept, because ss[1] is the second piece
					// of the split.
					this.script = ss [1].Replace ("_", " ");
				}
			}
		}
	}
}

/*
 * Holds a full tactic definition: identity, localized name, text, memo and comment, level, cost,
 * power, timing, a list of Effect objects, display indices and media names. Localized properties
 * read and write the slot chosen by CoreSystem.TextResource.IndexMode in lists that start with
 * three empty strings. Most getters clamp or fill in defaults and store the result back, and
 * effect and display are rebuilt on read if null. Set and Clone give the copy its own lists and
 * clone each Effect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DataSet {
	[Serializable]
	public class TacticsDataSet : ICloneable {
		[SerializeField] int _index;
		[SerializeField] string _id;
		[SerializeField] List<string> _name;
		[SerializeField] int _level;
		[SerializeField] int _cost;
		[SerializeField] int _power;
		[SerializeField] List<Effect> _effect;
		[SerializeField] int _timing;
		[SerializeField] bool _type;
		[SerializeField] string _image;
		[SerializeField] string _voice;
		[SerializeField] List<string> _text;
		[SerializeField] List<int> _display;
		[SerializeField] List<string> _memo;
		[SerializeField] List<string> _comment;
		[SerializeField] string _icon;
		//================================
		// プロパティ
		//================================
		public int index {
			get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); }
			set { _index = value; }
		}
		public string id {
			get { return _id = (_id != null) ? _id : HDDataSetDef.NULL; }
			set { _id = value; }
		}
		public string name {
			get { return _name[CoreSystem.TextResource.IndexMode]; }
			// The setter overwrites only the current language's slot and leaves the other entries
			// as they were.
			set { _name[CoreSystem.TextResource.IndexMode] = value; }
		}
		public int level {
			// Returned raw, with no clamping, unlike cost and power.
			get { return _level; }
			set { _level = value; }
		}
		public int cost {
			get { return _cost = Math.Min(HDDataSetDef.MAXTACTICSDATASETCOST, Math.Max(HDDataSetDef.MINTACTICSDATASETCOST, _cost));	}
			set { _cost = value; }
		}
		public int power {
			get { return _power = Math.Min(HDDataSetDef.MAXTACTICSDATASETPOWER, Math.Max(HDDataSetDef.MINTACTICSDATASETPOWER, _power));	}
			set { _power = value; }
		}
		public List<Effect> effect {
			// A null list is replaced by a new one from SetInitialize and kept, so later reads
			// return that same list.
			get { return _effect = (_effect != null) ? _effect : HDDataSetDef.SetInitialize<Effect>(HDDataSetDef.TACTICSDATASET_EFFECT); }
			set { _effect = value; }
		}
		public int timing {
			get { return _timing = Math.Min((Enum.GetValues(typeof(HDDataSetDef.ENUMTACTICSDATASETTIMING)).Length - 1), Math.Max(0, _timing)); }
			set { _timing = value; }
		}
		public bool type {
			get { return _type; }
			set { _type = value; }
		}
		public string image {
			get {
				// Unlike the other string getters, a null field is returned as HDDataSetDef.NULL
				// without being stored back.
				if(_image == null)
					return HDDataSetDef.NULL;
				return _image;
				}
			set { _image = value; }
		}
		public string voice {
			get {
				if(_voice == null)
					return HDDataSetDef.NULL;
				return _voice;
				}
			set { _voice = value; }
		}
		public string text {
			get { return _text[CoreSystem.TextResource.IndexMode]; }
			set { _text[CoreSystem.TextResource.IndexMode] = value; }
		}
		public List<int> display {
			get { return _display = (_display != null) ? _display : HDDataSetDef.SetInitialize<int>(HDDataSetDef.TACTICSDATASET_DISPLAY, HDDataSetDef.NONINDEX); }
			set { _display = value; }
		}
		public string memo {
			get { return _memo[CoreSystem.TextResource.IndexMode]; }
			set { _memo[CoreSystem.TextResource.IndexMode] = value; }
		}
		public string comment {
			get { return _comment[CoreSystem.TextResource.IndexMode]; }
			set { _comment[CoreSystem.TextResource.IndexMode] = value; }
		}
		public string icon {
			get { return _icon = (_icon != null) ? _icon : HDDataSetDef.NULL; }
			set { _icon = value; }
		}

		public int GetLevel {
			get {
				// Integer division of the clamped cost, so a cost of 250 gives 2 and any cost
				// under 100 gives 0; _level is not read.
				return cost / 100;
			}
		}

		//================================
		// コンストラクタ
		//================================
		public TacticsDataSet() {
			_index = HDDataSetDef.NONINDEX;
			_id = HDDataSetDef.NULL;
			// With three entries per localized list, the localized getters and setters work only
			// while IndexMode is 0, 1 or 2.
			_name = HDDataSetDef.SetInitialize<string>(3, string.Empty);
			_level = HDDataSetDef.MINLEVEL;
			_cost = HDDataSetDef.MINCOST;
			_power = HDDataSetDef.MINPOW;
			_effect = HDDataSetDef.SetInitialize<Effect>(HDDataSetDef.TACTICSDATASET_EFFECT);
			_timing = 0;
			_type = false;
			_image = HDDataSetDef.NULL;
			_voice = HDDataSetDef.NULL;
			_text = HDDataSetDef.SetInitialize<string>(3, string.Empty);
			_display = HDDataSetDef.SetInitialize<int>(HDDataSetDef.TACTICSDATASET_DISPLAY, HDDataSetDef.NONINDEX);
			_memo = HDDataSetDef.SetInitialize<string>(3, string.Empty);
			_comment = HDDataSetDef.SetInitialize<string>(3, string.Empty);
			_icon = HDDataSetDef.NULL;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">TacticsDataSet</param>
		public TacticsDataSet(TacticsDataSet dat) {
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Set(TacticsDataSet dat) {
			_index = dat.index;
			_id = dat.id;
			// Set reads the raw lists, not the getters, so a null _name, _effect, _text, _display,
			// _memo or _comment in the source throws.
			_name = new List<string>(dat._name);
			_level = dat.level;
			_cost = dat.cost;
			_power = dat.power;
			_effect = new List<Effect>();
			// Each Effect is cloned so the copy's effects can change without affecting the source.
			foreach(Effect tmpEffect in dat._effect) {
				_effect.Add((Effect)tmpEffect.Clone());
			}
			_timing = dat.timing;
			_type = dat.type;
			_image = dat.image;
			_voice = dat.voice;
			_text = new List<string>(dat._text);
			_display = new List<int>(dat._display);
			_memo = new List<string>(dat._memo);
			_comment = new List<string>(dat._comment);
			_icon = dat.icon;
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			// Every field is copied through Set; the effects and display are deep copies.
			TacticsDataSet retChr = new TacticsDataSet();
			retChr.Set(this);
			retChr._effect = new List<Effect>();
			foreach(Effect tmpEffect in _effect) {
				retChr._effect.Add((Effect)tmpEffect.Clone());
			}
			retChr._display = new List<int>(_display);
			return retChr;
		}
	}
}

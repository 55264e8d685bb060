/*
 * Describes one line of a scripted event: its index, id, type, speaking side, image, voice and
 * localized name and text. Numeric getters clamp and store back, and image and voice swap null for
 * HDDataSetDef.NULL. name and text pick the entry for CoreSystem.TextResource.IndexMode from lists
 * that start with three empty strings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DataSet {
	[Serializable]
	public class ScriptEventData : ICloneable {
		[SerializeField] int _index;
		[SerializeField] int _id;
		[SerializeField] int _type;
		[SerializeField] int _side;
		[SerializeField] List<string> _name;
		[SerializeField] string _image;
		[SerializeField] string _voice;
		[SerializeField] List<string> _text;
		//================================
		// プロパティ
		//================================
		public int index {
			get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); }
			set { _index = value; }
		}
		public int id {
			get { return _id = Math.Min(HDDataSetDef.MAXID, Math.Max(HDDataSetDef.NONID, _id)); }
			set { _id = value; }
		}
		public int type {
			get { return _type = Math.Min(HDDataSetDef.SCRIPTEVENTDATATYPELOSE, Math.Max(HDDataSetDef.SCRIPTEVENTDATATYPESTART, _type));	}
			set { _type = value; }
		}
		public int side {
			// The range runs from SCRIPTEVENTDATASIDEALLY up to SCRIPTEVENTDATASIDENON, and the
			// clamped value is stored back.
			get { return _side = Math.Min(HDDataSetDef.SCRIPTEVENTDATASIDENON, Math.Max(HDDataSetDef.SCRIPTEVENTDATASIDEALLY, _side));	}
			set { _side = value; }
		}
		public string name {
			// Read-only; IndexMode must be a valid index into _name, or the List indexer throws
			// ArgumentOutOfRangeException.
			get { return _name[CoreSystem.TextResource.IndexMode]; }
		}
		public string image {
			get { return _image = (_image != null) ? _image : HDDataSetDef.NULL; }
			set { _image = value; }
		}
		public string voice {
			get { return _voice = (_voice != null) ? _voice : HDDataSetDef.NULL; }
			set { _voice = value; }
		}
		public string text {
			get { return _text[CoreSystem.TextResource.IndexMode]; }
		}
		//================================
		// コンストラクタ
		//================================
		public ScriptEventData() {
			_index = HDDataSetDef.NONINDEX;
			_id = HDDataSetDef.NONID;
			_type = HDDataSetDef.SCRIPTEVENTDATATYPESTART;
			_side = HDDataSetDef.SCRIPTEVENTDATASIDEALLY;
			_name = HDDataSetDef.SetInitialize<string>(3, string.Empty);
			_image = HDDataSetDef.NULL;
			_voice = HDDataSetDef.NULL;
			_text = HDDataSetDef.SetInitialize<string>(3, string.Empty);
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">ScriptEventData</param>
		public ScriptEventData(ScriptEventData dat) {
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Set(ScriptEventData dat) {
			_index = dat.index;
			_id = dat.id;
			_type = dat.type;
			_side = dat.side;
			// The lists are copied so edits to the copy's localized strings leave the source
			// alone; a null source list throws here.
			_name = new List<string>(dat._name);
			_image = dat.image;
			_voice = dat.voice;
			_text = new List<string>(dat._text);
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			// MemberwiseClone shares the _name and _text lists with the original, unlike Set,
			// which copies them.
			return (ScriptEventData)this.MemberwiseClone();
		}
	}
}

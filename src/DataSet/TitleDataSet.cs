/*
 * Defines a title's master data: index, id, medal list, localized name, rank, position, a list of
 * status skills, tribe, special, divine value, an attached skill, recipe and comment. Getters
 * clamp numbers and fill in null strings, and medal, status and attach are created and kept on
 * first read if null. Set copies through those getters, builds new medal and name lists and clones
 * each SkillData, so a copy shares no list or skill object with its source.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace DataSet {
	[Serializable]
	public class TitleDataSet : ICloneable {
		[SerializeField] int _index;
		[SerializeField] string _id;
		[SerializeField] List<int> _medal;
		[SerializeField] List<string> _name;
		[SerializeField] int _rank;
		[SerializeField] int _pos;
		[SerializeField] List<SkillData> _status;
		[SerializeField] string _tribe;
		[SerializeField] string _special;
		[SerializeField] int _divine;
		[SerializeField] SkillData _attach;
		[SerializeField] string _recipe;
		[SerializeField] string _comment;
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
		public List<int> medal {
			get {
				if(_medal == null) {
					_medal = HDDataSetDef.SetInitialize<int>(HDDataSetDef.TITLEDATASET_MEDAL, HDDataSetDef.NONINDEX);
				}
				return _medal;
			} set { _medal = value; }
		}
		public string name {
			get { return _name[CoreSystem.TextResource.IndexMode]; }
			// Writes only the current language slot; the list starts with three empty strings, so
			// IndexMode must stay within 0..2.
			set { _name[CoreSystem.TextResource.IndexMode] = value; }
		}
		public int rank {
			get { return _rank = Math.Min(HDDataSetDef.MAXRANK, Math.Max(HDDataSetDef.MINRANK, _rank));	}
			set { _rank = value; }
		}
		public int pos {
			// Clamped to MINTITLEDATASETPOS..MAXTITLEDATASETPOS and stored back on every read.
			get { return _pos = Math.Min(HDDataSetDef.MAXTITLEDATASETPOS, Math.Max(HDDataSetDef.MINTITLEDATASETPOS, _pos));	}
			set { _pos = value; }
		}
		public List<SkillData> status {
			get {
				if(_status == null) {
					_status = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.TITLEDATASET_STATUS); }
				return _status; }
			set { _status = value; }
		}
		public string tribe {
			// Returns whatever NTCheckStr gives for the raw field with STRTRIBE, and stores
			// nothing back.
			get { return _tribe.NTCheckStr(HDDataSetDef.STRTRIBE); }
			set { _tribe = value; }
		}
		public string special {
			get { return _special.NTCheckStr(HDDataSetDef.STRSPECIAL); }
			set { _special = value; }
		}
		public int divine {
			// The lower bound is NONDIVINE, the same value the constructor assigns.
			get { return _divine = Math.Min(HDDataSetDef.MAXDIVINE, Math.Max(HDDataSetDef.NONDIVINE, _divine)); }
			set { _divine = value; }
		}
		public SkillData attach {
			get {
				// Created on first read, so Set and Clone can call attach.Clone() without a null
				// check.
				if(_attach == null) {
					_attach = new SkillData();
				}
				return _attach;
			}
			set { _attach = value; }
		}
		public string recipe {
			get { return _recipe = (_recipe != null) ? _recipe : HDDataSetDef.NULL; }
			set { _recipe = value; }
		}
		public string comment {
			get { return _comment = (_comment != null) ? _comment : HDDataSetDef.NULL; }
			set { _comment = value; }
		}
		//================================
		// コンストラクタ
		//================================
		public TitleDataSet() {
			_index = HDDataSetDef.NONINDEX;
			_id = HDDataSetDef.NULL;
			_medal = HDDataSetDef.SetInitialize<int>(HDDataSetDef.TITLEDATASET_MEDAL, HDDataSetDef.NONINDEX);
			_name = HDDataSetDef.SetInitialize<string>(3, string.Empty);
			_rank = HDDataSetDef.MINRANK;
			_pos = HDDataSetDef.MINTITLEDATASETPOS;
			_status = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.TITLEDATASET_STATUS);
			_tribe = HDDataSetDef.NULL;
			_special = HDDataSetDef.NULL;
			_divine = HDDataSetDef.NONDIVINE;
			_attach = new SkillData();
			_recipe = HDDataSetDef.NULL;
			_comment = HDDataSetDef.NULL;
		}
		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="dat">TitleDataSet</param>
		public TitleDataSet(TitleDataSet dat) {
			Set(dat);
		}
		//================================
		// 内部処理用
		//================================
		public void Set(TitleDataSet dat) {
			_index = dat.index;
			_id = dat.id;
			// medal and status go through the getter, so a null list in the source still copies, but
			// _name is read raw and throws when null.
			_medal = new List<int>(dat.medal);
			_name = new List<string>(dat._name);
			_rank = dat.rank;
			_pos = dat.pos;
			_status = new List<SkillData>();
			// Each skill is cloned so edits made through the copy's status list do not reach the
			// source's SkillData objects.
			foreach(SkillData temp in dat.status) {
				_status.Add((SkillData)temp.Clone());
			}
			_tribe = dat.tribe;
			_special = dat.special;
			_divine = dat.divine;
			// Reads through the lazy getter, so a null attach in the source is replaced with a default.
			_attach = (SkillData)dat.attach.Clone();
			_recipe = dat.recipe;
			_comment = dat.comment;
		}
		//================================
		// クローン
		//================================
		public object Clone() {
			// Every field is copied through Set; status and attach are deep copies.
			TitleDataSet retCloth = new TitleDataSet();
			retCloth.Set(this);
			retCloth._status = new List<SkillData>();
			foreach(SkillData temp in status) {
				retCloth._status.Add((SkillData)temp.Clone());
			}
			retCloth._attach = (SkillData)attach.Clone();
			return retCloth;
		}
	}
}

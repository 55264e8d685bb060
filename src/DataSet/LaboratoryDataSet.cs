/*
 * Holds one laboratory entry and computes its per-level costs and experience. Numeric properties
 * clamp and store their backing fields on read, and list properties rebuild missing lists. The
 * level is not stored data but is derived in GetLevel from the user's total laboratory experience.
 * GetExp, ConsResource and ConsMedal each apply the same base-plus-growth formula to that level,
 * with MedalData doing the per-medal part. Set and Clone copy the entry with new premise, medal
 * and release lists.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// 研究室情報
    /// </summary>
    [Serializable]
    public class LaboratoryDataSet : ICloneable
    {
        [SerializeField] int _index;
        /// <summary>
        /// 一覧表示No.（配布データで入力する）
        /// </summary>
        public int index
        {
            get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); }
            set { _index = value; }
        }
        [SerializeField] string _id;
        /// <summary>
        /// id
        /// </summary>
        public string id
        {
            get { return _id = _id != null ? _id : HDDataSetDef.NULL; }
            set { _id = value; }
        }
        [SerializeField] string _name;
        /// <summary>
        /// 名前
        /// </summary>
        public string name
        {
            get { return _name = _name != null ? _name : HDDataSetDef.NULL; }
            set { _name = value; }
        }
        [SerializeField] int _levelLimit;
        /// <summary>
        /// レベル上限
        /// </summary>
        public int levelLimit
        {
            // Reads clamp to MINLEVELLIMIT..MAXLEVELLIMIT and store the result back.
            get { return _levelLimit = Math.Min(HDDataSetDef.MAXLEVELLIMIT, Math.Max(HDDataSetDef.MINLEVELLIMIT, _levelLimit)); }
            set { _levelLimit = value; }
        }
        [SerializeField] int _level;
        /// <summary>
        /// レベル
        /// </summary>
        public int level
        {
            // Every read recomputes through GetLevel, so a value set here survives only when it is
            // -1 or lower.
            get { return this.GetLevel(); }
            set { _level = value; }
        }
        [SerializeField] int _disclosure;
        /// <summary>
        /// 開示条件：回数
        /// </summary>
        public int disclosure
        {
            get { return _disclosure; }
            set { _disclosure = value; }
        }
        [SerializeField] int _getExp;
        /// <summary>
        /// 獲得経験値
        /// </summary>
        public int getExp
        {
            get { return _getExp; }
            set { _getExp = value; }
        }
        [SerializeField] int _expGrowth;
        /// <summary>
        /// 獲得経験値成長
        /// </summary>
        public int expGrowth
        {
            get { return _expGrowth; }
            set { _expGrowth = value; }
        }
        [SerializeField] List<Premise> _premise;
        /// <summary>
        /// 前提条件
        /// </summary>
        public List<Premise> premise
        {
            // A null list is rebuilt from LABORATORYDATASET_PREMISE with a new Premise as the fill
            // value, and the result is stored.
            get { return this._premise = this._premise != null ? this._premise : HDDataSetDef.SetInitialize<Premise>(HDDataSetDef.LABORATORYDATASET_PREMISE, new Premise()); }
            set { _premise = value; }
        }
        [SerializeField] int _resource;
        /// <summary>
        /// 素材
        /// </summary>
        public int resource
        {
            // Reads clamp to the resource range and store the result back.
            get { return _resource = Math.Min(HDDataSetDef.MAXLABORATORYDATASETRESOURCE, Math.Max(HDDataSetDef.MINLABORATORYDATASETRESOURCE, _resource)); }
            set { _resource = value; }
        }
        [SerializeField] int _basis;
        /// <summary>
        /// 素材消費量基礎
        /// </summary>
        public int basis
        {
            get { return _basis; }
            set { _basis = value; }
        }
        [SerializeField] int _growth;
        /// <summary>
        /// 素材消費量成長
        /// </summary>
        public int growth
        {
            get { return _growth; }
            set { _growth = value; }
        }
        /// <summary>
        /// 消費メダル情報(MAX:3)
        /// </summary>
        [SerializeField] List<MedalData> _medals;
        public List<MedalData> medals
        {
            // A null list is rebuilt from LABORATORYDATASET_MEDALS with a new MedalData as the
            // fill value, and the result is stored.
            get { return this._medals = this._medals != null ? this._medals : HDDataSetDef.SetInitialize<MedalData>(HDDataSetDef.LABORATORYDATASET_MEDALS, new MedalData()); }
            set { _medals = value; }
        }
        [SerializeField] int _type;
        /// <summary>
        /// 研究室種別
        /// </summary>
        public int type
        {
            get { return _type = Math.Min(HDDataSetDef.MAXLABORATORYDATASETTYPE, Math.Max(HDDataSetDef.MINLABORATORYDATASETTYPE, _type)); }
            set { _type = value; }
        }
        [SerializeField] List<string> _release;
        /// <summary>
        /// 解放
        /// </summary>
        public List<string> release
        {
            get
            {
                if (_release != null)
                {
                    for (int i = 0; i < _release.Count; i++)
                    {
                        // Null entries are replaced in place, and the stored list itself is
                        // returned, not a copy.
                        _release[i] = _release[i] != null ? _release[i] : HDDataSetDef.NULL;
                    }
                }
                else
                {
                    _release = HDDataSetDef.SetInitialize<string>(HDDataSetDef.LABORATORYDATASET_RELEASE, HDDataSetDef.NULL);
                }
                return _release;
            }
            set { _release = value; }
        }
        [SerializeField] string _memo;
        /// <summary>
        /// メモ
        /// </summary>
        public string memo
        {
            get { return _memo = _memo != null ? _memo : HDDataSetDef.NULL; }
            set { _memo = value; }
        }


        public LaboratoryDataSet()
        {
            _index = HDDataSetDef.NONINDEX;
            _id = HDDataSetDef.NULL;
            _name = HDDataSetDef.NULL;
            _levelLimit = HDDataSetDef.MINLEVELLIMIT;
            _level = HDDataSetDef.MINLEVEL;
            _disclosure = HDDataSetDef.NONINT;
            _getExp = HDDataSetDef.NONINT;
            _expGrowth = HDDataSetDef.NONINT;
            // Unlike the getter, the constructor passes no fill value to SetInitialize here.
            _premise = HDDataSetDef.SetInitialize<Premise>(HDDataSetDef.LABORATORYDATASET_PREMISE);
            _resource = HDDataSetDef.MINLABORATORYDATASETRESOURCE;
            _basis = HDDataSetDef.NONINT;
            _growth = HDDataSetDef.NONINT;
            _medals = HDDataSetDef.SetInitialize<MedalData>(HDDataSetDef.LABORATORYDATASET_MEDALS);
            _type = HDDataSetDef.MINLABORATORYDATASETTYPE;
            _release = HDDataSetDef.SetInitialize<string>(HDDataSetDef.LABORATORYDATASET_RELEASE, HDDataSetDef.NULL);
            _memo = HDDataSetDef.NULL;
        }

        public LaboratoryDataSet(LaboratoryDataSet dat)
        {
            this.Set(dat);
        }

        public void Set(LaboratoryDataSet dat)
        {
            this._index = dat.index;
            this._id = dat.id;
            // Values come through dat's getters, so they arrive clamped, and dat's fields are
            // corrected as a side effect.
            this._name = dat.name;
            this._levelLimit = dat.levelLimit;
            // dat.level runs GetLevel on dat, so the copy holds the level computed from the
            // current laboratory experience, not dat's last stored value.
            this._level = dat.level;
            this._disclosure = dat.disclosure;
            this._getExp = dat.getExp;
            this._expGrowth = dat.expGrowth;
            this._premise = new List<Premise>();
            // Premises and medals are cloned one by one, so edits to either entry stay separate.
            foreach (var pre in dat._premise)
            {
                this._premise.Add((Premise)pre.Clone());
            }
            this._resource = dat.resource;
            this._basis = dat.basis;
            this._growth = dat.growth;
            this._medals = new List<MedalData>();
            foreach (var med in dat._medals)
            {
                this._medals.Add((MedalData)med.Clone());
            }
            this._type = dat.type;
            // release is read through its getter, so null entries are replaced before copying.
            this._release = new List<string>(dat.release);
            this._memo = dat.memo;
        }

        public object Clone()
        {
            // MemberwiseClone shares the three lists; each one is replaced below.
            var self = (LaboratoryDataSet)MemberwiseClone();
            self._premise = new List<Premise>();
            foreach (var pre in this._premise)
            {
                self._premise.Add((Premise)pre.Clone());
            }
            self._medals = new List<MedalData>();
            foreach (var med in this._medals)
            {
                self._medals.Add((MedalData)med.Clone());
            }
            self._release = new List<string>(this.release);
            return self;
        }

        /// <summary>
        /// レベル情報を取得する
        /// </summary>
        /// <returns></returns>
        public int GetLevel()
        {
            // A stored level of -1 or lower is kept as is. Otherwise the level is
            // floor(sqrt(labExp / 10) + 1), taken from one user-wide labExp, so every laboratory
            // not held at -1 or lower gets the same level. Example: labExp 250 gives sqrt(25) + 1
            // = 6, and labExp 0 gives 1. The result is also stored in _level.
            return _level = this._level <= -1 ? this._level : (int)(Math.Sqrt((float)GameDatas.Instance.userData.forceData.labExp / 10d) + 1d);
        }

        public int GetExp()
        {
            // The product is taken before the integer division by 10, so growth counts in tenths:
            // getExp 100, level 6 and expGrowth 15 give 100 + 90/10 = 109.
            return this.getExp + this.level * this.expGrowth / 10;
        }

        public int ConsResource()
        {
            // Same tenths formula: basis 20, level 6 and growth 7 give 20 + 42/10 = 24.
            return this.basis + this.level * this.growth / 10;
        }

        public List<int> ConsMedalAll()
        {
            // Always three slots; any slot past the configured medals yields 0 through ConsMedal.
            List<int> consMedals = new List<int> { 0, 0, 0 };
            for (int i = 0; i < consMedals.Count; i++)
            {
                consMedals[i] = this.ConsMedal(i);
            }
            return consMedals;
        }

        public int ConsMedal(int medalsNo)
        {
            if (medalsNo >= this.medals.Count)
            {
                return 0;
            }
            // Per-medal cost comes from MedalData.ConsMedal with this laboratory's computed level.
            return this.medals[medalsNo].ConsMedal(this.level);
        }

    }
}

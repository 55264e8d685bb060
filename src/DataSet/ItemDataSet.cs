/*
 * Holds one item's definition and owned state for Unity serialization. Numeric properties clamp
 * their backing field into range on every read and store the clamped value back. List properties
 * rebuild or repair their lists when they come back null. The localized name and comment each pick
 * one entry by the current text mode. Set and the copy constructor copy every field from another
 * instance, UpdateSet copies everything except the owned count and equip count, and Clone
 * deep-copies the lists and skill entries so no list is shared; clear resets the equip count and
 * the owned count by rarity.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;


namespace DataSet
{
    /// <summary>
    /// アイテム情報
    /// </summary>
    [Serializable]
    public class ItemDataSet : ICloneable
    {
        [SerializeField] int _index;
        /// <summary>
        /// 一覧表示No.（配布データで入力する）
        /// </summary>
        public int index
        {
            // Reading writes the clamped value back into _index, so an out-of-range value set
            // earlier is corrected permanently on the first read, not only in the returned value.
            get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); }
            set { _index = value; }
        }
        [SerializeField] string _id;
        /// <summary>
        /// id
        /// </summary>
        public string id
        {
            // A null id, for instance from data that lacked the field, is replaced with
            // HDDataSetDef.NULL and kept, so callers comparing ids never get null.
            get { return _id = _id != null ? _id : HDDataSetDef.NULL; }
            set { _id = value; }
        }
        [SerializeField] int _flags;
        public int flags
        {
            get { return _flags = Math.Min(HDDataSetDef.MAXITEMDATASETFLAGS, Math.Max(HDDataSetDef.MINITEMDATASETFLAGS, _flags)); }
            set { _flags = value; }
        }
        [SerializeField] List<string> _name;
        /// <summary>
        /// アイテム名
        /// </summary>
        [IgnoreDataMember]
        public string name
        {
            // The text lives in _name, one entry per text mode; the constructor fills three
            // entries, and IndexMode picks the one returned.
            get { return this._name[CoreSystem.TextResource.IndexMode]; }
        }
        [SerializeField] int _max;
        /// <summary>
        /// 所持数
        /// </summary>
        public int max
        {
            // The upper bound is this item's own limit, not a fixed constant, so with limit 99 a
            // max set to 120 reads back as 99. Because limit itself is not clamped, changing limit
            // later re-clamps max on its next read.
            get { return _max = Math.Min(limit, Math.Max(HDDataSetDef.MINITEMDATASETMAX, _max)); }
            set { _max = value; }
        }
        [SerializeField] int _equips;
        /// <summary>
        /// 装備数
        /// </summary>
        public int equips
        {
            get { return _equips = Math.Min(HDDataSetDef.MAXITEMDATASETEQUIPS, Math.Max(HDDataSetDef.MINITEMDATASETEQUIPS, _equips)); }
            set { _equips = value; }
        }
        [SerializeField] int _rare;
        /// <summary>
        /// レアリティ
        /// </summary>
        public int rare
        {
            get { return _rare = Math.Min(HDDataSetDef.MAXITEMDATASETRARE, Math.Max(HDDataSetDef.MINITEMDATASETRARE, _rare)); }
            set { _rare = value; }
        }
        [SerializeField] int _price;
        /// <summary>
        /// 売却値段
        /// </summary>
        public int price
        {
            get { return _price = Math.Min(HDDataSetDef.MAXITEMDATASETPRICE, Math.Max(HDDataSetDef.MINITEMDATASETPRICE, _price)); }
            set { _price = value; }
        }
        [SerializeField] bool _sale; //売却可否
        /// <summary>
        /// 売却可否
        /// </summary>
        public bool sale
        {
            get { return _sale; }
            set { _sale = value; }
        }
        [SerializeField] int _limit;
        /// <summary>
        /// 所持上限
        /// </summary>
        public int limit
        {
            get { return _limit; }
            set { _limit = value; }
        }
        [SerializeField] List<string> _comment;
        /// <summary>
        /// 一言コメント
        /// </summary>
        [IgnoreDataMember]
        public string comment
        {
            get { return this._comment[CoreSystem.TextResource.IndexMode]; }
        }
        [SerializeField] List<string> _image;
        /// <summary>
        /// イメージ
        /// </summary>
        public List<string> image
        {
            get
            {
                if (_image != null)
                {
                    for (int i = 0; i < _image.Count; i++)
                    {
                        // Null entries are replaced in place on each read, and the stored list
                        // itself is returned, so edits to it change this item.
                        _image[i] = _image[i] != null ? _image[i] : HDDataSetDef.NULL;
                    }
                }
                else
                {
                    // A missing list is rebuilt with the same call the constructor uses.
                    _image = HDDataSetDef.SetInitialize<string>(HDDataSetDef.ITEMDATASET_IMAGE, HDDataSetDef.NULL);
                }
                return _image;
            }
            set { _image = value; }
        }
        [SerializeField] List<int> _cost;
        /// <summary>
        /// Read-only and returned without a copy, so callers can edit entries in place; unlike the
        /// other lists, there is no null repair here.
        /// </summary>
        public List<int> cost { get { return _cost; } }
        [SerializeField] EquipType _equipType;
        /// <summary>
        /// 装備種別
        /// </summary>
        public EquipType equipType
        {
            get
            {
                // Created on demand when the field is null, for instance after deserialization
                // left it empty.
                if (_equipType == null) _equipType = new EquipType();
                return _equipType;
            }
            set { _equipType = value; }
        }
        [SerializeField] List<SkillData> _status;
        public List<SkillData> status
        {
            get
            {
                if (_status == null)
                {
                    // A null list is rebuilt from ITEMDATASETE_STATUS and stored, as in the
                    // constructor.
                    _status = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.ITEMDATASETE_STATUS);
                }
                return _status;
            }
            set { _status = value; }
        }
        [SerializeField] List<SkillData> _attach;
        public List<SkillData> attach
        {
            get
            {
                if (_attach == null)
                {
                    // A null list is rebuilt from ITEMDATASET_ATTACH and stored, as in the
                    // constructor.
                    _attach = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.ITEMDATASET_ATTACH);
                }
                return _attach;
            }
            set { _attach = value; }
        }


        public ItemDataSet()
        {
            _index = HDDataSetDef.NONINDEX;
            _id = HDDataSetDef.NULL;
            _flags = HDDataSetDef.MINITEMDATASETFLAGS;
            // Three entries, one per text mode read by name and comment.
            _name = HDDataSetDef.SetInitialize<string>(3, string.Empty);
            _max = HDDataSetDef.MINITEMDATASETMAX;
            _equips = HDDataSetDef.MINITEMDATASETEQUIPS;
            _rare = HDDataSetDef.MINITEMDATASETRARE;
            _price = HDDataSetDef.MINITEMDATASETPRICE;
            _cost = new List<int> { -1, 0 };
            _sale = true;
            _limit = HDDataSetDef.MINITEMDATASETLIMIT;
            _comment = HDDataSetDef.SetInitialize<string>(3, string.Empty);
            _image = HDDataSetDef.SetInitialize<string>(HDDataSetDef.ITEMDATASET_IMAGE, HDDataSetDef.NULL);
            _equipType = new EquipType();
            _status = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.ITEMDATASETE_STATUS);
            _attach = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.ITEMDATASET_ATTACH);
        }

        public ItemDataSet(ItemDataSet dat)
        {
            // Delegates to Set, so the copy shares no list or skill entry with dat.
            this.Set(dat);
        }

        public void Set(ItemDataSet dat)
        {
            // Scalar fields are read through dat's getters, so each value arrives already clamped,
            // and dat's own fields are clamped as a side effect.
            this._index = dat.index;
            this._id = dat.id;
            this._flags = dat.flags;
            // Lists are read from dat's backing fields directly, not through the repairing
            // getters, and copied into new lists.
            this._name = new List<string>(dat._name);
            this._max = dat.max;
            this._equips = dat.equips;
            this._rare = dat.rare;
            this._price = dat.price;
            this._cost = new List<int>(dat._cost);
            this._sale = dat._sale;
            this._limit = dat.limit;
            this._comment = new List<string>(dat._comment);
            this._image = new List<string>(dat._image);
            this._equipType = (EquipType)dat._equipType.Clone();
            this._status = new List<SkillData>();
            // Each skill is cloned so that later edits on either item don't reach the other.
            foreach (SkillData skill in dat._status)
            {
                this._status.Add((SkillData)skill.Clone());
            }
            this._attach = new List<SkillData>();
            foreach (SkillData skill in dat._attach)
            {
                this._attach.Add((SkillData)skill.Clone());
            }
        }
        /// <summary>
        /// Same as Set, but leaves _max and _equips untouched, so this item's owned count and equip
        /// count survive while its definition is refreshed from dat.
        /// </summary>
        public void UpdateSet(ItemDataSet dat)
        {
            this._index = dat.index;
            this._id = dat.id;
            this._flags = dat.flags;
            this._name = new List<string>(dat._name);
            this._rare = dat.rare;
            this._price = dat.price;
            this._cost = new List<int>(dat._cost);
            this._sale = dat._sale;
            this._limit = dat.limit;
            this._comment = new List<string>(dat._comment);
            this._image = new List<string>(dat._image);
            this._equipType = (EquipType)dat._equipType.Clone();
            this._status = new List<SkillData>();
            foreach (SkillData skill in dat._status)
            {
                this._status.Add((SkillData)skill.Clone());
            }
            this._attach = new List<SkillData>();
            foreach (SkillData skill in dat._attach)
            {
                this._attach.Add((SkillData)skill.Clone());
            }
        }


        /// <summary>
        /// MemberwiseClone copies the fields; every list, _name and _comment included, and the
        /// equip type are then copied.
        /// </summary>
        public object Clone()
        {
            // Strings in the copied string lists stay shared, which is harmless since strings are
            // immutable.
            var self = (ItemDataSet)MemberwiseClone();
            self._name = new List<string>(this._name);
            self._comment = new List<string>(this._comment);
            self._image = new List<string>(this._image);
            self._equipType = (EquipType)this._equipType.Clone();
            self._cost = new List<int>(this._cost);
            self._status = new List<SkillData>();
            foreach (SkillData skill in this._status)
            {
                self._status.Add((SkillData)skill.Clone());
            }
            self._attach = new List<SkillData>();
            foreach (SkillData skill in this._attach)
            {
                self._attach.Add((SkillData)skill.Clone());
            }
            return self;
        }

        public void clear()
        {
            // 装備と所持数リセット
            this.equips = 0;
            // Items below rarity 3 go back to 0 owned. Rarity 3 and up get -1, the value
            // OpenRankItems looks for and turns into 0.
            if (this.rare < 3)
            {
                this.max = 0;
            }
            else
            {
                this.max = -1;
            }
        }
    }
}

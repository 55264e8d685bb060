/*
 * Holds one unit definition: identity, localized name and comment, ranks and costs, skill lists,
 * equipment limits and presentation data such as attack texts, scripts, sounds and images. Most
 * numeric getters clamp the stored value into a range from HDDataSetDef and write the result back
 * to the field, and most list getters either create a default-sized list when the field is null or
 * normalize elements in place, so reading a property can change stored data. Set and Clone both
 * produce deep copies: lists are rebuilt, and SkillData, TacticsData and AbilityBase entries are
 * cloned one by one. UnitDataControl.UpdateSet finds definitions by id and reads equipID slot by
 * slot.
 */
using System;
using System.Collections.Generic;

namespace DataSet
{
    [System.Serializable]
    public class UnitDataSet : System.ICloneable
    {
        [UnityEngine.SerializeField]
        private int _index;             //番号
        /// <summary>
        /// Reading clamps the stored value into NONINDEX..MAXINDEX and stores it back, so a value
        /// above MAXINDEX reads as MAXINDEX from then on; the setter keeps any value unclamped
        /// until the next read.
        /// </summary>
        public int index
        {
            get { return _index=Math.Min(HDDataSetDef.MAXINDEX,Math.Max(HDDataSetDef.NONINDEX,_index)); }
            set { _index = value; }
        }

        [UnityEngine.SerializeField]
        private string _id;             //ユニークID
        public string id
        {
            // A null id becomes HDDataSetDef.NULL on read and is kept; UnitDataControl matches
            // units to definitions by this value.
            get { return _id = _id != null ? _id : HDDataSetDef.NULL; }
            set { _id = value; }
        }

        [UnityEngine.SerializeField]
        private List<string> _name;             //名称
		/// <summary>
		/// The language slot is picked by CoreSystem.TextResource.IndexMode; the constructor
		/// creates 3 slots, and an IndexMode outside the list's range makes the List indexer throw
		/// ArgumentOutOfRangeException. Unlike the other list properties, no default list is
		/// created here.
		/// </summary>
		public string name
        {
			get { return _name [CoreSystem.TextResource.IndexMode]; }
			set { _name [CoreSystem.TextResource.IndexMode] = value; }
        }

        [UnityEngine.SerializeField]
        private int _open;              //表示・登録可否
        /// <summary>
        /// The constructor never assigns _open, so it starts at 0 and the first read clamps it into
        /// MINOPEN..MAXOPEN.
        /// </summary>
        public int open
        {
            get { return _open=Math.Min(HDDataSetDef.MAXOPEN,Math.Max(HDDataSetDef.MINOPEN,_open)); }
            set { _open = value; }
        }

        [UnityEngine.SerializeField]
        private string _type;           //ユニットタイプ
        /// <summary>
        /// The stored string goes through NTCheckStr with STRTYPE on every read, and unlike id the
        /// result is not written back to the field; tribe and special work the same way with their
        /// own constants.
        /// </summary>
        public string type
        {
            get { return _type.NTCheckStr(HDDataSetDef.STRTYPE); }
            set { _type = value; }
        }

        [UnityEngine.SerializeField]
        private int _category;              //分類
        /// <summary>
        /// category, rank, cost, job and pay follow the same clamp-and-store pattern as index, each
        /// with its own MIN and MAX constants, and the constructor starts each at its minimum.
        /// </summary>
        public int category
        {
            get { return _category=Math.Min(HDDataSetDef.MAXCATEGORY,Math.Max(HDDataSetDef.MINCATEGORY,_category)); }
            set { _category = value; }
        }
        
        [UnityEngine.SerializeField]
        private int _rank;              //ランク
        public int rank
        {
            get { return _rank=Math.Min(HDDataSetDef.MAXRANK,Math.Max(HDDataSetDef.MINRANK,_rank)); }
            set { _rank = value; }
        }

        [UnityEngine.SerializeField]
        private int _cost;              //資格コスト
        public int cost
        {
            get { return _cost=Math.Min(HDDataSetDef.MAXCOST,Math.Max(HDDataSetDef.MINCOST,_cost)); }
            set { _cost = value; }
        }

        [UnityEngine.SerializeField]
        private int _job;               //資格金
        public int job
        {
            get { return _job=Math.Min(HDDataSetDef.MAXJOB,Math.Max(HDDataSetDef.MINJOB,_job)); }
            set { _job = value; }
        }

        [UnityEngine.SerializeField]
        private int _pay;               //給与
        public int pay
        {
            get { return _pay = Math.Min(HDDataSetDef.MAXPAY, Math.Max(HDDataSetDef.MINPAY, _pay));}
            set { _pay = value; }
        }

        [UnityEngine.SerializeField]
        private List<int> _divine;      //取得条件
        /// <summary>
        /// Each element is clamped in place into NONDIVINE..MAXDIVINE on every read, and a null
        /// list becomes UNITDATASET_DIVINE entries of NONDIVINE. The live list is returned, so
        /// callers edit stored data directly.
        /// </summary>
        public List<int> divine
        {
            get {
                if(_divine!=null)
                    for(int i = 0; i < _divine.Count; i++) _divine[i]=Math.Min(HDDataSetDef.MAXDIVINE,Math.Max(HDDataSetDef.NONDIVINE,_divine[i]));
                else
                    _divine = HDDataSetDef.SetInitialize(HDDataSetDef.UNITDATASET_DIVINE, HDDataSetDef.NONDIVINE);
                return _divine;
            }
            set { _divine = value; }
        }

        [UnityEngine.SerializeField]
        private AbilityBase _basic;     //基礎能力値
        /// <summary>
        /// A null basic is replaced by a new AbilityBase and kept, so GetBasic and GetBasicAD
        /// always have an object to read.
        /// </summary>
        public AbilityBase basic
        {
            get { return _basic = _basic != null ? _basic : new AbilityBase(); }
            set {_basic=value; }
        }

        [UnityEngine.SerializeField]
        private List<SkillData> _skillBase;     //初期スキル
        /// <summary>
        /// This getter and those for leader, trick and tactics only replace a null list, with one
        /// built by SetInitialize at the matching UNITDATASET size; an existing list is returned
        /// without any element check.
        /// </summary>
        public List<SkillData> skillBase
        {
            get{ return _skillBase=(_skillBase!=null?_skillBase:HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATASET_SKILLBASE));}
            set { _skillBase = value; }
        }

        [UnityEngine.SerializeField]
        private List<SkillData> _leader;     //リーダースキル
        public List<SkillData> leader
        {
            get { return _leader=_leader!=null?_leader:HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATASET_LEADER); }
            set { _leader = value; }
        }

        [UnityEngine.SerializeField]
        private List<SkillData> _trick;     //兵法スキル
        public List<SkillData> trick
        {
            get { return _trick=_trick!=null?_trick:HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATASET_TRICK); }
            set { _trick = value; }
        }

        [UnityEngine.SerializeField]
        private List<TacticsData> _tactics;     //フィールド攻略スキル
        public List<TacticsData> tactics
        {
            get { return _tactics=_tactics!=null?_tactics:HDDataSetDef.SetInitialize<TacticsData>(HDDataSetDef.UNITDATASET_TACTICS); }
            set { _tactics = value; }
        }

        [UnityEngine.SerializeField]
        private int _equipSlot;                          //装備スロット
        /// <summary>
        /// equipSlot is neither clamped nor defaulted on read; the constructor sets it to NONINT.
        /// </summary>
        public int equipSlot
        {
            get { return _equipSlot; }
            set { _equipSlot = value; }
        }

        [UnityEngine.SerializeField]
        private List<int> _equipID;                        //装備制限リスト
        /// <summary>
        /// Entries are clamped in place into NONID..MAXID on each read. UnitDataControl.UpdateSet
        /// indexes this list by equipment slot, so its length bounds how many slots a unit can have
        /// during that resync.
        /// </summary>
        public List<int> equipID
        {
            get
            {
                if(_equipID!=null)
                    for(int i = 0; i < _equipID.Count; i++) _equipID[i]=Math.Min(HDDataSetDef.MAXID,Math.Max(HDDataSetDef.NONID,_equipID[i]));
                else
                _equipID = HDDataSetDef.SetInitialize<int>(HDDataSetDef.UNITDATASET_EQUIPID,HDDataSetDef.NONID);
                return _equipID;
            }
            set { _equipID = value; }
        }

        [UnityEngine.SerializeField]
        private string _tribe;          //種族
        public string tribe
        {
            get { return _tribe.NTCheckStr(HDDataSetDef.STRTRIBE); }
            set { _tribe = value; }
        }

        [UnityEngine.SerializeField]
        private string _special;        //属性
        public string special
        {
            get { return _special.NTCheckStr(HDDataSetDef.STRSPECIAL); }
            set { _special = value; }
        }

        [UnityEngine.SerializeField]
        private List<string> _comment;     //コメント
		/// <summary>
		/// Same per-language indexing as name, over its own list of 3 slots from the constructor.
		/// </summary>
		public string comment
        {
			get { return _comment [CoreSystem.TextResource.IndexMode]; }
			set { _comment [CoreSystem.TextResource.IndexMode] = value; }
        }

        [UnityEngine.SerializeField]
        private List<string> _attack;   //特殊攻撃（コメント）
        /// <summary>
        /// Null entries are replaced with HDDataSetDef.NULL in place on each read, and a null list
        /// becomes UNITDATASET_ATTACK entries of NULL; script, sounds and image1 follow the same
        /// pattern with their own sizes.
        /// </summary>
        public List<string> attack
        {
            get
            {
                if (_attack != null)
                    for (int i = 0; i < _attack.Count; i++) _attack[i] = _attack[i] != null ? _attack[i] : HDDataSetDef.NULL;
                else
                    _attack = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_ATTACK, HDDataSetDef.NULL);
                return _attack;
            }
            set { _attack = value; }
        }

        [UnityEngine.SerializeField]
        private List<string> _script;   //攻撃スクリプト
        public List<string> script
        {
            get
            {
                if (_script != null)
                    for (int i = 0; i < _script.Count; i++) _script[i] = _script[i] != null ? _script[i] : HDDataSetDef.NULL;
                else
                    _script = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_SCRIPT, HDDataSetDef.NULL);
                return _script;
            }
            set { _script = value; }
        }

        [UnityEngine.SerializeField]
        private List<string> _winComm;   //勝利コメント
        public List<string> winComm
        {
            get
            {
                if (_winComm != null)
                    for (int i = 0; i < _winComm.Count; i++) _winComm[i] = _winComm[i] != null ? _winComm[i] : HDDataSetDef.NULL;
                else
                    _winComm = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_WINCOMM, HDDataSetDef.NULL);
                return _winComm;
            }
            // Only winComm also normalizes null entries when assigned, so a list set here holds no
            // null element; assigning null is kept until the next read creates the default list.
            set { 
                    _winComm = value;
                    if (_winComm != null)
                        for (int i = 0; i < _winComm.Count; i++) _winComm[i] = _winComm[i] != null ? _winComm[i] : HDDataSetDef.NULL;
                }
        }

        [UnityEngine.SerializeField]
        private string _entryComm;      //スタンバイ時加入コメント
        public string entryComm
        {
            get { return _entryComm = _entryComm != null ? _entryComm : HDDataSetDef.NULL; }
            set { _entryComm = value; }
        }

        [UnityEngine.SerializeField]
        private List<int> _effects;   //エフェクトindexリスト
        public List<int> effects
        {
            get
            {
                // Only a null list is replaced, filled with NONINDEX; existing entries are not
                // range-checked.
                if (_effects == null) _effects=HDDataSetDef.SetInitialize<int>(HDDataSetDef.UNITDATASET_EFFECTS, HDDataSetDef.NONINDEX);
                return _effects;
            }
            set { _effects = value; }
        }

        [UnityEngine.SerializeField]
        private List<string> _sounds;   //SEリスト
        public List<string> sounds
        {
            get
            {
                if (_sounds != null)
                    for (int i = 0; i < _sounds.Count; i++) _sounds[i] = _sounds[i] != null ? _sounds[i] : HDDataSetDef.NULL;
                else
                    _sounds = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_SOUNDS, HDDataSetDef.NULL);
                return _sounds;
            }
            set { _sounds = value; }
        }

        [UnityEngine.SerializeField]
        private string _memo;           //メモ
        public string memo
        {
            get { return _memo = _memo != null ? _memo : HDDataSetDef.NULL; }
            set { _memo = value; }
        }
        
        [UnityEngine.SerializeField]
        private List<string> _image1;   //（ダイアログ）立ち絵
        public List<string> image1
        {
            get
            {
                if (_image1 != null)
                    for (int i = 0; i < _image1.Count; i++) _image1[i] = _image1[i] != null ? _image1[i] : HDDataSetDef.NULL;
                else
                    _image1 = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_IMAGE1, HDDataSetDef.NULL);
                return _image1;
            }
            set { _image1 = value; }
        }

        [UnityEngine.SerializeField]
        private int _barrack;  //所属（ユニット管理時に用いる）
        /// <summary>
        /// barrack is returned unchecked; the constructor starts it at -1.
        /// </summary>
        public int barrack
        {
            get { return _barrack; }
            set { _barrack = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnitDataSet()
        {
            // Default state: scalars start at their minimum or "none" constant and every list is
            // created at its UNITDATASET size, except name and comment, which get 3 empty strings;
            // _open is left at 0.
            _index = HDDataSetDef.NONINDEX;
            _id = HDDataSetDef.NULL;
            _name = HDDataSetDef.SetInitialize<string>(3, string.Empty);
            _type = HDDataSetDef.NULL;
            _barrack = -1;
            _category = HDDataSetDef.MINCATEGORY;
            _rank = HDDataSetDef.MINRANK;
            _cost = HDDataSetDef.MINCOST;
            _job = HDDataSetDef.MINJOB;
            _pay = HDDataSetDef.MINPAY;
            _divine = HDDataSetDef.SetInitialize<int>(HDDataSetDef.UNITDATASET_DIVINE, HDDataSetDef.NONDIVINE);
            _basic=new AbilityBase();
            _skillBase = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATASET_SKILLBASE);
            _leader = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATASET_LEADER);
            _trick = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATASET_TRICK);
            _tactics = HDDataSetDef.SetInitialize<TacticsData>(HDDataSetDef.UNITDATASET_TACTICS);
            _equipSlot = HDDataSetDef.NONINT;
            _equipID = HDDataSetDef.SetInitialize<int>(HDDataSetDef.UNITDATASET_EQUIPID, HDDataSetDef.NONID);
            _tribe = HDDataSetDef.NULL;
            _special = HDDataSetDef.NULL;
            _comment = HDDataSetDef.SetInitialize<string>(3, string.Empty);
            _attack=HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_ATTACK,HDDataSetDef.NULL);
            _script = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_SCRIPT, HDDataSetDef.NULL);
            _winComm = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_WINCOMM, HDDataSetDef.NULL);
            _entryComm = HDDataSetDef.NULL;
            _effects = HDDataSetDef.SetInitialize<int>(HDDataSetDef.UNITDATASET_EFFECTS, HDDataSetDef.NONINDEX);
            _sounds = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_SOUNDS, HDDataSetDef.NULL);
            _memo = HDDataSetDef.NULL;
            _image1 = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATASET_IMAGE1, HDDataSetDef.NULL);
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        public UnitDataSet(UnitDataSet dat)
        {
            // Delegates entirely to Set, which assigns every field.
            Set(dat);
        }
        /// <summary>
        /// データをセットする
        /// </summary>
        public void Set(UnitDataSet dat)
        {
            // Scalars and strings are read through dat's getters, so clamped values are copied,
            // and since those getters write back, dat's own fields get clamped too. Lists are read
            // from dat's raw fields, so none of them may be null.
            _index = dat.index;
            _id = dat.id;
            // Strings are immutable, so copying the list itself is enough to keep the two objects'
            // name slots independent.
            _name = new List<string>(dat._name);
            _open = dat.open;
            _type = dat.type;
            _barrack = dat.barrack;
            _category = dat.category;
            _rank = dat.rank;
            _cost = dat.cost;
            _job = dat.job;
            _pay = dat.pay;
            _divine = new List<int>(dat._divine);
            // Nested objects are cloned one by one so edits to skills, tactics or base abilities
            // on the copy do not reach dat.
            _basic = (AbilityBase)dat._basic.Clone();
            _skillBase = new List<SkillData>();
            foreach (SkillData sk in dat._skillBase)
            {
                _skillBase.Add((SkillData)sk.Clone());
            }
            _leader = new List<SkillData>();
            foreach (SkillData sk in dat._leader)
            {
                _leader.Add((SkillData)sk.Clone());
            }
            _trick = new List<SkillData>();
            foreach (SkillData sk in dat._trick)
            {
                _trick.Add((SkillData)sk.Clone());
            }
            _tactics =new List<TacticsData>();
            foreach (TacticsData td in dat._tactics)
            {
                _tactics.Add((TacticsData)td.Clone());
            }
            _equipSlot = dat.equipSlot;
            _equipID=new List<int>(dat._equipID);
            _tribe = dat.tribe;
            _special = dat.special;
            _comment=new List<string>(dat._comment);
            _attack=new List<string>(dat._attack);
            _script=new List<string>(dat._script);
		_winComm=new List<string>(dat._winComm);
			_entryComm=dat.entryComm;
            _effects = new List<int>(dat._effects);
            _sounds = new List<string>(dat._sounds);
            _memo = dat.memo;
            _image1 = new List<string>(dat._image1);
        }
        /// <summary>
        /// クローンする
        /// </summary>
        /// <returns>データ</returns>
        public object Clone()
        {
            // MemberwiseClone copies the fields; the lists, including _name and _comment, are then
            // replaced with copies.
            UnitDataSet data=(UnitDataSet)MemberwiseClone();
            // Unlike Set, scalar fields come straight from MemberwiseClone without passing through
            // the clamping getters, so out-of-range values are copied as stored.
            data._name=new List<string>(_name);
            data._comment=new List<string>(_comment);
            data._divine=new List<int>(_divine);
            data._basic=(AbilityBase)_basic.Clone();
            data._skillBase=new List<SkillData>();
            foreach(SkillData sk in _skillBase){
                data._skillBase.Add((SkillData)sk.Clone());
            }
            data._leader=new List<SkillData>();
            foreach(SkillData sk in _leader){
                data._leader.Add((SkillData)sk.Clone());
            }
            data._trick=new List<SkillData>();
            foreach(SkillData sk in _trick){
                data._trick.Add((SkillData)sk.Clone());
            }
            data._tactics=new List<TacticsData>();
            foreach(TacticsData td in _tactics){
                data._tactics.Add((TacticsData)td.Clone());
            }
            data._equipID=new List<int>(_equipID);
            data._attack=new List<string>(_attack);
            data._script=new List<string>(_script);
		data._winComm=new List<string>(_winComm);
            data._effects = new List<int>(_effects);
            data._sounds=new List<string>(_sounds);
            data._image1=new List<string>(_image1);
            return data;
        }

        //基礎を武力,統率,速度,知力のint型リストで返す
        public List<int> GetBasic()
        {
            // The order is fixed as pow, def, spd, wis, so callers can read them by position 0 to
            // 3.
            List<int> data = new List<int>();
            data.Add(basic.pow);
            data.Add(basic.def);
            data.Add(basic.spd);
            data.Add(basic.wis);
            return data;
        }
        //基礎を武力,統率,速度,知力の補正(AbilityData型)で返す
        public AbilityData GetBasicAD()
        {
            // Wraps basic, created first if null, in a new AbilityData.
            return new AbilityData(basic);
        }
    }
}

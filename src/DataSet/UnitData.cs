/*
 * Holds one unit's persistent record and the arithmetic the battle code runs on it. The record
 * covers the master-data snapshot, placement, experience, loyalty and valor, equipment, titles and
 * registered skills. Most property getters normalize their backing field on read, clamping numbers
 * and replacing null strings or lists, and store the result back, so merely reading a property can
 * change saved state. Units are built from master data by the UnitDataSet constructor or copied by
 * Set, Clone and SetSwitch. Each path that rebuilds skills ends in SetBaseSkill, which clears the
 * skill controller and then re-registers attack, base, trick, title and equipment skills in that
 * order. The battle helpers read and write the transient battle object, whose Calc* counters carry
 * active skill effects, and they append skill codes (optionally "code;value") to panel lists for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SkillConfig;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// ユニットの個別情報データ
    /// </summary>
    [System.Serializable]
    public class UnitData : ICloneable, IHealControl
    {
        /// <summary>
        /// Master record this unit was built from. SetStatusBasic, the hp getter, ChangeDivine,
        /// AddTitleSpecial and RemoveEquip all read their defaults from it.
        /// </summary>
        private UnitDataSet _unitDatas = null;
        /// <summary>
        /// Gets the unit datas.
        /// </summary>
        public UnitDataSet unitDatas { 
            // Created on first access, so callers never get null even after the field was assigned
            // null.
            get {
                if (_unitDatas == null)
                    _unitDatas = new UnitDataSet();
                return _unitDatas;
            }
            set {
                _unitDatas = value;
            }
        }

        /*プロパティスタイル版*/
        [SerializeField]
        private int _index;
        public int index {
            // Clamps into [NONINDEX, MAXINDEX] and writes the clamped value back, so an
            // out-of-range value given to the setter is corrected the first time it is read.
            get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); }
            set { _index = value; }
        }
        [SerializeField]
        private string _id;
        public string id {
            // A null id is replaced by HDDataSetDef.NULL and stored, so later reads and
            // comparisons against HDDataSetDef.NULL never see null.
            get { return _id = (_id != null) ? _id : HDDataSetDef.NULL; }
            set { _id = value; }
        }
        [SerializeField]
        private string _unique;
        public string unique {
            // Swaps '=', '/' and ';' for their full-width forms and stores the result, so once
            // read the field never contains those three ASCII characters. The panel strings built
            // in this class use ';' between a code and its value. A null name becomes
            // HDDataSetDef.NULL.
            get { return _unique = (_unique != null) ? _unique.Replace('=', '＝').Replace('/', '／').Replace(';', '；') : HDDataSetDef.NULL; }
            set { _unique = value; }
        }
        private bool _barracks;
        public bool barracks {
            get { return _barracks; }
            set { _barracks = value; }
        }
        [SerializeField]
        private int _barrack;
        public int barrack {
            // Only 0 and 1 count as employed in Employ. SetSwitch adds 2 to the source unit's
            // value, which moves 0 or 1 out of that set.
            get { return _barrack; }
            set { _barrack = value; }
        }
        [SerializeField]
        private bool _tribemask;
        public bool tribemask {
            get { return _tribemask; }
            set { _tribemask = value; }
        }
        [SerializeField]
        private int _division;
        public int division {
            // Clamped so it is never below NONDIVISION. Entry's "<= NONDIVISION" test therefore
            // behaves as an equality check, the mirror of NoEntry.
            get { return _division = Math.Min(HDDataSetDef.MAXDIVISION, Math.Max(HDDataSetDef.NONDIVISION, _division)); }
            set { _division = value; }
        }
        [SerializeField]
        private int _location;
        public int location {
            get { return _location = Math.Min(HDDataSetDef.MAXLOCATION, Math.Max(HDDataSetDef.MINLOCATION, _location)); }
            set { _location = value; }
        }
        [SerializeField]
        private int _category;
        public int category {
            get { return _category = Math.Min(HDDataSetDef.MAXCATEGORY, Math.Max(HDDataSetDef.MINCATEGORY, _category)); }
            set { _category = value; }
        }
        [SerializeField]
        private int _rank;
        public int rank {
            get { return _rank = Math.Min(HDDataSetDef.MAXRANK, Math.Max(HDDataSetDef.MINRANK, _rank)); }
            set { _rank = value; }
        }
        [SerializeField]
        private int _level;
        public int level {
            // Reads are derived from exp through GetLevel, and _level is only stored. For example,
            // exp 250 gives 250/10 = 25, sqrt 5, level 6. Set copies this derived level into
            // _level.
            get { return GetLevel(exp); }
            set { _level = value; }
        }
        [SerializeField]
        private int _exp;
        public int exp {
            // Clamped into [MINEXP, growth], so growth set by GetMaxLevel caps progress:
            // experience above the cap is cut back on the next read. When both change, set growth
            // first.
            get { return _exp = Math.Min(growth, Math.Max(HDDataSetDef.MINEXP, _exp)); }
            set { _exp = value; }
        }
        [SerializeField]
        private int _growth;
        public int growth {
            // Experience cap, not a level. GetMaxLevel turns a level cap into experience with the
            // same (lv-1)^2*10 formula as CalcExp.
            get { return _growth; } // exp
            set { _growth = value; }
        }
        [SerializeField]
        private int _cost;
        public int cost {
            get { return _cost = Math.Min(HDDataSetDef.MAXCOST, Math.Max(HDDataSetDef.MINCOST, _cost)); }
            set { _cost = value; }
        }
        [SerializeField]
        private int _job;
        public int job {
            get { return _job = Math.Min(HDDataSetDef.MAXJOB, Math.Max(HDDataSetDef.MINJOB, _job)); }
            set { _job = value; }
        }
        [SerializeField]
        private int _pay;
        public int pay {
            get { return _pay = Math.Min(HDDataSetDef.MAXPAY, Math.Max(HDDataSetDef.MINPAY, _pay)); }
            set { _pay = value; }
        }
        [SerializeField]
        private List<int> _divine;
        public List<int> divine {
            get { 
                // Each entry is clamped into [NONDIVINE, MAXDIVINE] in place. A missing list is
                // recreated with UNITDATA_DIVINE entries set to NONDIVINE, which ChangeDivine
                // relies on for slots 0 and 1.
                if (_divine != null)
                {
                    for (int ii = 0; ii < _divine.Count; ii++)
                        _divine[ii] = Math.Min(HDDataSetDef.MAXDIVINE, Math.Max(HDDataSetDef.NONDIVINE, _divine[ii]));
                }
                else
                {
                    _divine = HDDataSetDef.SetInitialize<int>(HDDataSetDef.UNITDATA_DIVINE, HDDataSetDef.NONDIVINE);
                }
                return _divine;
            }
            set { _divine = value; }
        }
        [SerializeField]
        private AbilityData _status;
        public AbilityData status {
            get
            {
                if (_status == null)
                    _status = new AbilityData();
                return _status;
            }
            set { _status = value; }
        }
        [SerializeField]
        private HPMP _hp;
        public HPMP hp {
            // Maximum HP is recomputed on every read, so MAXHP, DEATH and the heal helpers always
            // see the current level and strength settings.
            get
            {
                if (_hp == null)
                    _hp = new HPMP();
                if (battleHP == HDDataSetDef.INITBATTLEHP)
                {
                    // Outside battle, max grows 25% of the master HP per level above 1. For
                    // example, level 5 with master HP 100 gives (4*0.25+1)*100 = 200.
                    Float h = (float)((float)level - 1f) * 0.25f + 1f;
                    h *= (float)unitDatas.basic.hp;
                    _hp.max = (int)((float)h * 1f);
                }
                else
                {
                    // During battle SetBattleHP has captured the HP at battle start, and that
                    // value is used as the maximum in place of the level formula. The strength
                    // scaling below is still applied on top of it.
                    _hp.max = battleHP;
                }

                // 能力値増加
                if (_strengthMagnitude != null && _strength != null)
                {
                    // Integer percentage, then a flat bonus. For example, max 200 with magnitude
                    // 120 and strength 10 gives 200*120/100+10 = 250. The step is skipped when
                    // either strength object is null.
                    _hp.max = _hp.max * _strengthMagnitude.hp / 100 + _strength.hp;
                }
                return _hp; 
            }
            set { _hp = value; }
        }
        [System.NonSerialized]
        private int _battleHP;
        /// <summary>
        /// Equals INITBATTLEHP except between SetBattleHP and ClearBattleHP. It is non-serialized,
        /// so it is not carried in saved data.
        /// </summary>
        public int battleHP {
            get { return _battleHP; }
            set { _battleHP = value; }
        }
        [SerializeField]
        private RankingData _ranking;
        public RankingData ranking {
            get
            {
                if (_ranking == null)
                    _ranking = new RankingData();
                return _ranking;
            }
            set { _ranking = value; }
        }
        [SerializeField]
        private int _loyalty;
        public int loyalty {
            get { return _loyalty = Math.Min(HDDataSetDef.MAXLOYALTY, Math.Max(HDDataSetDef.MINLOYALTY, _loyalty)); }
            set { _loyalty = value; }
        }
        [SerializeField]
        private int _valor;
        public int valor {
            get { return _valor = Math.Min(HDDataSetDef.MAXVALOR, Math.Max(HDDataSetDef.MINVALOR, _valor)); }
            set { _valor = value; }
        }
        [SerializeField]
        private string _tribe;
        public string tribe {
            // Returned through NTCheckStr against STRTRIBE and never written back, unlike the
            // clamping getters above. SpecialCalc reads this value as the defending side's tribe.
            get { return MyStringExtensions.NTCheckStr(_tribe, HDDataSetDef.STRTRIBE); }
            set { _tribe = value; }
        }
        [SerializeField]
        private string _special;
        public string special {
            get { return MyStringExtensions.NTCheckStr(_special, HDDataSetDef.STRSPECIAL); }
            set { _special = value; }
        }
        [SerializeField]
        private int _assess;
        public int assess {
            get { return _assess; }
            set { _assess = value; }
        }

        [SerializeField]
        private float _magnitude;
        public float magnitude {
            get { return _magnitude; }
            set { _magnitude = value; }
        }
        [SerializeField]
        private List<string> _script;
        public List<string> script {
            get {
                // Null entries are replaced with HDDataSetDef.NULL in place. A missing list is
                // recreated at its default length. attack, winComm and image1 follow the same
                // rule.
                if (_script != null)
                {
                    for (int ii = 0; ii < _script.Count; ii++)
                        _script[ii] = (null != _script[ii]) ? _script[ii] : HDDataSetDef.NULL;
                }
                else
                {
                    _script = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_SCRIPT, HDDataSetDef.NULL);
                }
                return _script;
            }
            set { _script = value; }
        }
        [SerializeField]
        private List<string> _attack;
        public List<string> attack {
            get
            {
                if (_attack != null)
                {
                    for (int ii = 0; ii < _attack.Count; ii++)
                        _attack[ii] = (null != _attack[ii]) ? _attack[ii] : HDDataSetDef.NULL;
                }
                else
                {
                    _attack = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_ATTACK, HDDataSetDef.NULL);
                }
                return _attack;
            }
            set { _attack = value; }
        }
        [SerializeField]
        private List<string> _winComm;
        public List<string> winComm {
            get
            {
                if (_winComm != null)
                {
                    for (int ii = 0; ii < _winComm.Count; ii++)
                        _winComm[ii] = (null != _winComm[ii]) ? _winComm[ii] : HDDataSetDef.NULL;
                }
                else
                {
                    _winComm = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_WINCOMM, HDDataSetDef.NULL);
                }
                return _winComm;
            }
            set { _winComm = value; }
        }
        [SerializeField]
        private string _comment;
        public string comment {
            get { return _comment = (_comment != null) ? _comment : HDDataSetDef.NULL; }
            set { _comment = value; }
        }
        [SerializeField]
        private List<string> _image1;
        public List<string> image1 {
            get
            {
                if (_image1 != null)
                {
                    for (int ii = 0; ii < _image1.Count; ii++)
                        _image1[ii] = (null != _image1[ii]) ? _image1[ii] : HDDataSetDef.NULL;
                }
                else
                {
                    _image1 = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_IMAGE1, HDDataSetDef.NULL);
                }
                return _image1;
            }
            set { _image1 = value; }
        }
        [SerializeField]
        private List<SkillData> _skillEquip;
        public List<SkillData> skillEquip {
            // Only a null list is replaced, while an empty one is kept. SetSkillEquip writes two
            // slots per equipment (slot*2 + attach position), so the list must hold twice as many
            // entries as equip.
            get { return _skillEquip = (_skillEquip != null) ? _skillEquip : HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATA_SKILLEQUIP); }
            set { _skillEquip = value; }
        }
        [SerializeField]
        private List<EquipData> _equip;
        public List<EquipData> equip {
            get
            {
                // A null list becomes the default-sized list. The constructor from master data
                // then writes equipID into slots 0 and 1.
                if (_equip == null)
                {
                    _equip = HDDataSetDef.SetInitialize<EquipData>(HDDataSetDef.UNITDATA_EQUIP);
                }
                else if (_equip.Count == 1)
                {
                    // A one-slot list is padded to two, because code in this class indexes
                    // equipment slots 0 and 1 directly.
                    _equip.Add(new EquipData());
                }
                return _equip;
            }
            set
            {
                _equip = value;
            }
        }
        [SerializeField]
        private List<SkillData> _skillTitle;
        public List<SkillData> skillTitle {
            // Unlike skillEquip, an empty list is also replaced by the default list. This keeps
            // skillTitle[idx] addressable when titles are set or removed.
            get { return _skillTitle = (_skillTitle != null && _skillTitle.Count != 0) ? _skillTitle : HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATA_SKILLTITLE); }
            set { _skillTitle = value; }
        }
        [SerializeField]
        private List<TitleData> _title;
        public List<TitleData> title {
            // An empty list is also replaced by the default. AddTitleSpecial and ChangeDivine read
            // title slots 0 and 1, and IsTitles reads the first two entries.
            get { return _title = (_title != null && _title.Count != 0) ? _title : HDDataSetDef.SetInitialize<TitleData>(HDDataSetDef.UNITDATA_TITLE); }
            set { _title = value; }
        }
        [SerializeField]
        private List<SkillData> _trick;
        public List<SkillData> trick {
            get { return _trick = (_trick != null) ? _trick : HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATA_TRICK); }
            set { _trick = value; }
        }
        [SerializeField]
        private List<TacticsData> _tactics;
        public List<TacticsData> tactics {
            get { return _tactics = (_tactics != null) ? _tactics : HDDataSetDef.SetInitialize<TacticsData>(HDDataSetDef.UNITDATA_TACTICS); }
            set { _tactics = value; }
        }
        [SerializeField]
        private int _tacticsIndex;
        public int tacticsIndex {
            get { return _tacticsIndex; }
            set { _tacticsIndex = value; }
        }
        [SerializeField]
        private SkillDataControl _skills;
        public SkillDataControl skills { 
            // Skill controller holding every registered skill. SetBaseSkill clears and refills it;
            // the battle helpers query its active counts by skill name or id.
            get {
                if (_skills == null)
                    _skills = new SkillDataControl();
                return _skills; 
            }
            set {
                _skills = value;
            }
        }
        [System.NonSerialized]
        private UnitDataBattle _battle;
        /// <summary>
        /// Per-battle scratch state: Calc* effect counters, panels, initiative and critical values.
        /// It is non-serialized and recreated on demand, and Set and Clone give the copy a fresh
        /// instance when the source has none.
        /// </summary>
        public UnitDataBattle battle { 
            get {
                if (_battle == null)
                    _battle = new UnitDataBattle();
                return _battle;
            }
            set
            {
                _battle = value;
            }
        }

        [SerializeField]
        private string _type;
        public string type {
            get { return MyStringExtensions.NTCheckStr(_type, HDDataSetDef.STRTYPE, false); }
            set { _type = value; }
        }
        [SerializeField]
        private int _standby;
        public int standby {
            // -1 is the unset value used by the default constructor. Employ treats any negative
            // value as not employed.
            get { return _standby; }
            set { _standby = value; }
        }

        public bool IsStandBy {
            // Tests only for non-zero. The default -1 therefore counts as standing by here, even
            // though Employ rejects it.
            get { return _standby != 0; }
        }

        [SerializeField]
        public bool isEnemy { get; private set; }
        [SerializeField]
        private bool _isResearch;
        public bool isResearch {
            get { return _isResearch; }
            set { _isResearch = value; }
        }
        /// <summary>
        /// 能力値増加部分：増分
        /// </summary>
        [SerializeField]
        private AbilityBase _strength;
        public AbilityBase strength {
            // Flat bonus added after the percentage scaling in the hp getter. It is filled by
            // SetStrength.
            get { return _strength; }
            set { _strength = value; }
        }
        /// <summary>
        /// 能力値増幅部分：乗数
        /// </summary>
        [SerializeField]
        private AbilityBase _strengthMagnitude;
        public AbilityBase strengthMagnitude {
            // Per-stat percentages where 100 means unchanged. The hp getter applies them as max *
            // value / 100 before adding strength.
            get { return _strengthMagnitude; }
            set { _strengthMagnitude = value; }
        }

        //*****************************************
        /*かぶり値*/
        
        public int POW { get { return status.pow; } }
        public int DEF { get { return status.def; } }
        public int SPD { get { return status.spd; } }
        public int WIS { get { return status.wis; } }
        /// <summary>
        /// HP is the current value. MAXHP goes through the hp getter and so recomputes the maximum
        /// on each read.
        /// </summary>
        public int HP { get { return hp.now; } }
        public int MAXHP { get { return hp.max; } }
        public bool DEATH { get { return hp.Death; } }
        /// <summary>
        /// Current HP times defence. Both factors change during battle, so the value is only a
        /// snapshot.
        /// </summary>
        public int UNITFORCE { get { return HP * DEF; } }
        /// <summary>
        /// Fraction of the way from the current level to the next. For example, exp 300 is level 6,
        /// CalcExp(6)=250 and CalcExp(7)=360, so (300-250)/110 ≈ 0.45.
        /// </summary>
        public float EXPLEVE { get { return ((float)exp - CalcExp(level)) / (CalcExp(level + 1) - CalcExp(level)); } }
        /// <summary>
        /// Level reached at the experience cap. For example, growth 3610 gives 361, sqrt 19, level
        /// 20.
        /// </summary>
        public int GetRankMaxLevel { get { return GetLevel(growth); } }//exp


        // ゲームデータの参照
        GameData gamedata { get{ return GameDatas.Instance.userData.gameData; } }
        /// <summary>
        /// Shortcuts into the singleton's current user data. Each read goes through
        /// GameDatas.Instance, so they always reflect the currently loaded save.
        /// </summary>
        public UnitDataControl unitdata { get { return GameDatas.Instance.userData.UnitData; } }
        public List<ItemDataSet> item { get { return GameDatas.Instance.userData.itemDatas; } }
        DivisionDataControl ddc { get { return GameDatas.Instance.userData.Divisions; } }
        List<TacticsDataSet> tacticsDatas { get { return GameDatas.Instance.userData.tacticsDatas; } }
        ForceData forceData { get { return GameDatas.Instance.userData.forceData; } }

        /// <summary>
        /// 雇用されているユニットか
        /// </summary>
        public bool Employ { get {
                // Employed means standby is not negative and barrack is 0 or 1; any other
                // combination returns false.
                if (standby <= -1
                || (barrack != 0
                && barrack != 1)) 
                {
                    return false;
                }
                return true; 
            } 
        }
        public bool Entry { get {
                // Entry requires an employed unit placed in a division. NoEntry requires an
                // employed unit whose division is exactly NONDIVISION. A unit that is not employed
                // is neither.
                if (!Employ
				|| (division <= HDDataSetDef.NONDIVISION)) 
				{
                    return false;
                }
                return true; 
            } 
        }
        public bool NoEntry { get {
                if (!Employ
				|| (division != HDDataSetDef.NONDIVISION)) 
				{
                    return false;
                }
                return true; 
            } 
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public UnitData()
        {
            // Defaults leave standby and barrack at -1, so a unit built this way is not Employ
            // until both are set.
            _unitDatas = new UnitDataSet();
            _index = HDDataSetDef.NONINDEX;
            _id = HDDataSetDef.NULL;
            _unique = HDDataSetDef.NULL;
            _type = HDDataSetDef.NULL;
            _barrack = -1;
            _division = HDDataSetDef.MINDIVISION;
            _location = HDDataSetDef.MINLOCATION;
            _category = HDDataSetDef.MINCATEGORY;
            _rank = HDDataSetDef.MINRANK;
            _level = HDDataSetDef.MINLEVEL;
            _exp = HDDataSetDef.MINEXP;
            _growth = HDDataSetDef.MINGROWTH;
            _cost = HDDataSetDef.MINCOST;
            _job = HDDataSetDef.MINJOB;
            _pay = HDDataSetDef.MINPAY;
            _divine = HDDataSetDef.SetInitialize<int>(HDDataSetDef.UNITDATA_DIVINE, HDDataSetDef.NONDIVINE);
            _status = new AbilityData();
            _hp = new HPMP();
            _battleHP = HDDataSetDef.INITBATTLEHP;
            _ranking = new RankingData();
            _loyalty = HDDataSetDef.INITLOYALTY;
            _valor = HDDataSetDef.MINVALOR;
            _tribe = HDDataSetDef.NULL;
            _special = HDDataSetDef.NULL;
            _assess = HDDataSetDef.NONINT;
            _magnitude = HDDataSetDef.NONFLOAT;
            _script = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_SCRIPT, HDDataSetDef.NULL);
            _attack = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_ATTACK, HDDataSetDef.NULL);
            _winComm = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_WINCOMM, HDDataSetDef.NULL);
            _comment = HDDataSetDef.NULL;
            _image1 = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_IMAGE1, HDDataSetDef.NULL);
            _skillEquip = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATA_SKILLEQUIP);
            _equip = HDDataSetDef.SetInitialize<EquipData>(HDDataSetDef.UNITDATA_EQUIP);
            _skillTitle = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATA_SKILLTITLE);
            _title = HDDataSetDef.SetInitialize<TitleData>(HDDataSetDef.UNITDATA_TITLE);
            _trick = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATA_TRICK);
            _tactics = HDDataSetDef.SetInitialize<TacticsData>(HDDataSetDef.UNITDATA_TACTICS);
            _tacticsIndex = 0;
            _skills = new SkillDataControl();
            _battle = new UnitDataBattle();
            _standby = -1;
            isEnemy = false;
            _isResearch = false;
            _strength = new AbilityBase();
            _strengthMagnitude = new AbilityBase();
            _tribemask = false;
            // Must run after _strength and _strengthMagnitude are allocated, because SetStrength
            // writes into both objects. Player values (dominion 0) are the default.
            SetStrength(0);
        }

        /// <summary>
        /// 新規コピー
        /// </summary>
        /// <param name='dat'>
        /// UnitData
        /// </param>
        public UnitData(UnitData dat)
        {
            // Set reads dat's private fields directly. dat therefore needs non-null _unitDatas,
            // _status, _hp, _ranking, _skills, _strength, _strengthMagnitude and list fields.
            Set(dat);
        }

        /// <summary>
        /// マスタデータから生成
        /// </summary>
        public UnitData(UnitDataSet dat)
        {
            // The master record is cloned so that later UpdateSet or master edits do not alias
            // this unit's snapshot.
            this._unitDatas = (UnitDataSet)dat.Clone();
            this._index = dat.index;
            this._id = dat.id;
            this._unique = dat.name;
            this._type = dat.type;
            this._barrack = dat.barrack;
            this._division = HDDataSetDef.MINDIVISION;
            this._location = HDDataSetDef.NONLOCATION;
            this._category = dat.category;
            this._rank = dat.rank;
            // growth is set to MAXEXP before SetExp. Otherwise the exp getter inside SetExp would
            // clamp against a zero or stale cap.
            this._growth = HDDataSetDef.MAXEXP;
            // CalcExp(1) is (1-1)^2*10 = 0, so the unit starts at the bottom of level 1.
            SetExp(1);
            this._cost = dat.cost;
            this._job = dat.job;
            this._pay = dat.pay;
            // Lists from master data are copied rather than shared, so title changes to divine or
            // edits to script entries do not write into the master record.
            this._divine = new List<int>(dat.divine);
            this._status = new AbilityData(dat.basic);
            this._hp = new HPMP();
            this._battleHP = HDDataSetDef.INITBATTLEHP;
            // Current and maximum HP both start at the master value. The hp getter recomputes the
            // maximum from the level on the next read.
            this._hp.Set(dat.basic.hp, dat.basic.hp);
            this._ranking = new RankingData();
            this._loyalty = HDDataSetDef.INITLOYALTY;
            this._valor = HDDataSetDef.MINVALOR;
            this._tribe = dat.tribe;
            this._special = dat.special;
            this._assess = HDDataSetDef.NONINT;
            this._magnitude = 1.0f;
            this._script = new List<string>(dat.script);
            this._attack = new List<string>(dat.attack);
            this._winComm = new List<string>(dat.winComm);
            this._comment = dat.comment;
            this._image1 = new List<string>(dat.image1);
            this._skillEquip = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATA_SKILLEQUIP);
            this._equip = HDDataSetDef.SetInitialize<EquipData>(HDDataSetDef.UNITDATA_EQUIP);
            // The default equipment list must have at least two slots, and dat.equipID at least
            // two entries. Each slot's equipID is the type that SetEquip(int,int) later requires
            // an item to match.
            this._equip[0].equipID = dat.equipID[0];
            this._equip[1].equipID = dat.equipID[1];
            this._skillTitle = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.UNITDATA_SKILLTITLE);
            this._title = HDDataSetDef.SetInitialize<TitleData>(HDDataSetDef.UNITDATA_TITLE);
            // Skills and tactics are cloned element by element, so per-unit power or id changes
            // never reach the master list.
            this._trick = new List<SkillData>();
            foreach (SkillData sd in dat.trick)
                this._trick.Add((SkillData)sd.Clone());
            this._tactics = new List<TacticsData>();
            foreach (TacticsData td in dat.tactics)
                this._tactics.Add((TacticsData)td.Clone());
            this._skills = new SkillDataControl();
            this._battle = new UnitDataBattle();
            // 0 puts the new unit on standby (IsStandBy false). Together with the master barrack
            // value this decides Employ.
            this._standby = 0;
            this.isEnemy = false;
            this._isResearch = false;
            _strength = new AbilityBase();
            _strengthMagnitude = new AbilityBase();
            _tribemask = false;
            SetStrength(0);

            // Runs last because it reads the title, equipment and trick fields set above. Dominion
            // -1 leaves divisions unresolved and dominion unset on every registered skill.
            SetBaseSkill(dat, -1);
        }


        /// <summary>
        /// 経験値からレベル変換
        /// </summary>
        public int GetLevel(int ex) { return (int)(Math.Sqrt(ex / 10) + 1); }

        /// <summary>
        /// ステータスリセット
        /// </summary>
        public void Set(UnitData dat)
        {
            // Copy is deep: lists are rebuilt and every element cloned, so later edits to either
            // unit do not reach the other. Some fields are read through their getters and arrive
            // normalized; others are copied raw.
            this._unitDatas = (UnitDataSet)dat._unitDatas.Clone();
            this._index = dat.index;
            this._id = dat.id;
            this._unique = dat.unique;
            this._barrack = dat._barrack;
            this._type = dat.type;
            this._division = dat.division;
            this._location = dat.location;
            this._category = dat.category;
            this._rank = dat.rank;
            // dat.level is derived from dat.exp, so _level receives the computed level rather than
            // dat's stored _level.
            this._level = dat.level;
            this._exp = dat.exp;
            this._growth = dat.growth;
            this._cost = dat.cost;
            this._job = dat.job;
            this._pay = dat.pay;
            this._divine = new List<int>(dat.divine);
            this._status = (AbilityData)dat._status.Clone();
            this._hp = (HPMP)dat._hp.Clone();
            this._battleHP = dat._battleHP;
            this._ranking = (RankingData)dat._ranking.Clone();
            this._loyalty = dat.loyalty;
            this._valor = dat.valor;
            this._tribe = dat.tribe;
            this._special = dat.special;
            this._assess = dat.assess;
            this._magnitude = dat.magnitude;
            this._script = new List<string>(dat._script);
            this._attack = new List<string>(dat._attack);
            this._winComm = new List<string>(dat._winComm);
            this._comment = dat.comment;
            this._image1 = new List<string>(dat._image1);
            this._skillEquip = new List<SkillData>();
            foreach (SkillData sd in dat._skillEquip)
                this._skillEquip.Add((SkillData)sd.Clone());
            this._equip = new List<EquipData>();
            foreach (EquipData ed in dat._equip)
                this._equip.Add((EquipData)ed.Clone());
            this._skillTitle = new List<SkillData>();
            foreach (SkillData sd in dat._skillTitle)
                this._skillTitle.Add((SkillData)sd.Clone());
            this._title = new List<TitleData>();
            foreach (TitleData ad in dat._title)
                this._title.Add((TitleData)ad.Clone());
            this._trick = new List<SkillData>();
            foreach (SkillData sd in dat._trick)
                this._trick.Add((SkillData)sd.Clone());
            this._tactics = new List<TacticsData>();
            foreach (TacticsData td in dat._tactics)
                this._tactics.Add((TacticsData)td.Clone());
            this._tacticsIndex = dat.tacticsIndex;
            this._skills = (SkillDataControl)dat._skills.Clone();
            // The battle object is non-serialized and may be null on the source, so a fresh
            // instance is made in that case.
            this._battle = null == dat._battle ? new UnitDataBattle() : (UnitDataBattle)dat._battle.Clone();
            this._standby = dat._standby;
            this.isEnemy = dat.isEnemy;
            this._isResearch = dat._isResearch;
            _strength = (AbilityBase)dat._strength.Clone();
            _strengthMagnitude = (AbilityBase)dat._strengthMagnitude.Clone();
            _tribemask = dat._tribemask;
        }

        /// <summary>
        /// 外付けのステータスだけコピー
        /// </summary>
        public void SetSwitch(UnitData dat)
        {
            // Moves the per-unit progress of dat onto this unit: placement, rank, experience, HP,
            // ranking, loyalty, valor, equipment and titles. This unit keeps its own master data
            // and base stats.
            _barrack = dat._barrack;
            // The source's barrack rises by 2, which takes a value of 0 or 1 out of the range
            // Employ accepts.
            dat._barrack = dat._barrack + 2;
            _division = dat.division;
            _location = dat.location;
            _rank = dat.rank;
            // exp is copied before growth, but both are raw fields. The exp getter clamps against
            // the new growth only on the next read.
            _exp = dat.exp;
            _growth = dat.growth;
            _hp.now = dat._hp.now;
            _ranking = (RankingData)dat._ranking.Clone();
            _loyalty = dat.loyalty;
            _valor = dat.valor;
            _magnitude = dat.magnitude;
            // Equipment is moved rather than copied. RemoveEquipAll strips dat and decrements each
            // item's equips count, and SetEquip re-equips here and increments it again. An item
            // whose equipType does not match this unit's slot stays unequipped.
            List<int> lst = dat.RemoveEquipAll();
            for (int ii = 0; ii < lst.Count; ii++)
            {
                if (lst[ii] > HDDataSetDef.NONINDEX)
                    SetEquip(ii, lst[ii]);
            }
            // Titles are copied raw. The SetBaseSkill call below re-registers their skills through
            // SetSkillTitleAll, which runs without a prior delete because the skill list has just
            // been cleared.
            _skillTitle = new List<SkillData>();
            foreach (SkillData sd in dat._skillTitle)
                _skillTitle.Add((SkillData)sd.Clone());
            _title = new List<TitleData>();
            foreach (TitleData ad in dat._title)
                _title.Add((TitleData)ad.Clone());
            _standby = dat._standby;
            isEnemy = dat.isEnemy;
            _isResearch = dat._isResearch;
            _strength = (AbilityBase)dat._strength.Clone();
            _strengthMagnitude = (AbilityBase)dat._strengthMagnitude.Clone();

            // Rebuilds every skill from this unit's own master record plus the transferred titles
            // and equipment.
            SetBaseSkill(unitDatas, -1);
        }

        /// <summary>
        /// 新規コピー
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies value fields and shares references. Every reference field is
            // then replaced with its own copy so the clone is independent.
            UnitData pThis = (UnitData)base.MemberwiseClone();
            pThis._unitDatas = (UnitDataSet)this._unitDatas.Clone();
            // Goes through the divine getter, so the clone gets clamped entries, or a default list
            // when the field was null.
            pThis._divine = new List<int>(divine);
            pThis._status = (AbilityData)this._status.Clone();
            pThis._hp = (HPMP)this._hp.Clone();
            pThis._ranking = (RankingData)this._ranking.Clone();
            pThis._script = new List<string>(this._script);
            pThis._attack = new List<string>(this._attack);
            pThis._winComm = new List<string>(this._winComm);
            pThis._image1 = new List<string>(this._image1);
            pThis._skillEquip = new List<SkillData>();
            foreach (SkillData sd in this._skillEquip)
                pThis._skillEquip.Add((SkillData)sd.Clone());
            pThis._equip = new List<EquipData>();
            foreach (EquipData ed in this._equip)
                pThis._equip.Add((EquipData)ed.Clone());
            pThis._skillTitle = new List<SkillData>();
            foreach (SkillData sd in this._skillTitle)
                pThis._skillTitle.Add((SkillData)sd.Clone());
            pThis._title = new List<TitleData>();
            foreach (TitleData ad in this._title)
                pThis._title.Add((TitleData)ad.Clone());
            pThis._trick = new List<SkillData>();
            foreach (SkillData sd in this._trick)
                pThis._trick.Add((SkillData)sd.Clone());
            pThis._tactics = new List<TacticsData>();
            foreach (TacticsData td in this._tactics)
                pThis._tactics.Add((TacticsData)td.Clone());
            pThis._skills = (SkillDataControl)this._skills.Clone();
            // A missing battle object on the source becomes a fresh instance rather than a null on
            // the copy.
            pThis._battle = null == this._battle ? new UnitDataBattle() : (UnitDataBattle)this._battle.Clone();
            pThis._strength = (AbilityBase)_strength.Clone();
            pThis._strengthMagnitude = (AbilityBase)_strengthMagnitude.Clone();
            return pThis;
        }
        /// <summary>
        /// マスタデータから更新
        /// </summary>
        public void UpdateSet(UnitDataSet dat)
        {
            // Refreshes the fields that come from master data while keeping this unit's
            // experience, loyalty, valor, equipment and titles.
            _unitDatas = (UnitDataSet)dat.Clone();
            _type = dat.type;
            _category = dat.category;
            // 職階変更
            if (_rank != dat.rank)
            {
                // Keeps the grade within the tier while adopting the master's tier base. For
                // example, _rank 4 (grade 1) with dat.rank 6 becomes 7, then growth is recomputed
                // for the new rank.
                _rank = dat.rank + (_rank % 3);
                GetMaxLevel();
            }
            _cost = dat.cost;
            _job = dat.job;
            _pay = dat.pay;
            _divine = new List<int>(dat.divine);
            // Base stats are reset to the master values. Skill-derived changes reappear only when
            // GetStatus or GetStatusRefresh run again.
            _status = new AbilityData(dat.basic);
            _tribe = dat.tribe;
            _special = dat.special;
            _script = new List<string>(dat.script);
            _attack = new List<string>(dat.attack);
            _winComm = new List<string>(dat.winComm);
            _comment = dat.comment;
            _image1 = new List<string>(dat.image1);
            // Trick and tactics lists are replaced, but skills registered from the old trick list
            // stay in the skill controller until SetBaseSkill runs.
            _trick = new List<SkillData>();
            foreach (SkillData sd in dat.trick)
                this._trick.Add((SkillData)sd.Clone());
            _tactics = new List<TacticsData>();
            foreach (TacticsData td in dat.tactics)
                this._tactics.Add((TacticsData)td.Clone());
        }

        public void DebugLog()
        {
            for (int ii = 0; ii < script.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < attack.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < winComm.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < image1.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < skillEquip.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < equip.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < skillTitle.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < title.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < trick.Count; ii++)
            {
            }
            
            for (int ii = 0; ii < tactics.Count; ii++)
            {
            }
            
            if (skills != null)
            {
                if (skills.skills != null)
                {
                    if (skills.skills.skill != null)
                    {
                        for (int ii = 0; ii < skills.skills.skill.Count; ii++)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 職階リセット
        /// </summary>
        public void SetUnitRankReset()
        {
            // Returns to the master rank and recomputes the experience cap before experience,
            // loyalty and valor return to their minimum or initial values.
            rank = unitDatas.rank;
            GetMaxLevel();
            exp = HDDataSetDef.MINEXP;
            loyalty = HDDataSetDef.INITLOYALTY;
            valor = HDDataSetDef.MINVALOR;
            // Removing the titles also deletes their skills and restores special and divine from
            // the master record.
            DelSkillTitleAll();
        }

        /// <summary>
        /// 職階をあげるのに必要なコスト
        /// </summary>
        public int GetUnitRankUpCost()
        {
            // Cost in valor; -1 means the grade is already 2 and no further step is possible.
            return CheckRankUpCost();
        }

        /// <summary>
        /// 職階セット
        /// </summary>
        public void SetUnitRankUp()
        {
            SetRankUp();
        }
        /// <summary>
        /// 職階が変わるかどうか
        /// </summary>
        public bool IsUnitRankUp()
        {
            // Grades 0 and 1 can still rise; grade 2 is the top of its tier.
            return GetRankGradeNow() < 2;
        }



        /// <summary>
        /// ステータスを増やす
        /// </summary>
        /// <param name='dominions'>
        /// プレイヤー(0)敵(1)
        /// </param>
        public void SetStrength(int dominions) {
            // Dominion 0 uses the fixed player constants. Any other value builds enemy values from
            // the two difficulty settings.
            if (dominions == 0)
            {
                strength.Set(HDDataSetDef.STRENGTHPLAYER);
                _strengthMagnitude.Set((int)(HDDataSetDef.STRENGTHMAGNITUDEPLAYER * 100.0));
            }
            else
            {
                // Each difficulty row holds five consecutive entries, index difficulty*5 + k for k
                // = 0..4. The flat bonuses from both tables are added per position.
                strength.Set(
                HDDataSetDef.STRENGTHENEMY[gamedata.difficulty * 5] + HDDataSetDef.STRENGTHENEMY2[gamedata.difficulty2 * 5], 
                HDDataSetDef.STRENGTHENEMY[gamedata.difficulty * 5 + 1] + HDDataSetDef.STRENGTHENEMY2[gamedata.difficulty2 * 5 + 1],
                HDDataSetDef.STRENGTHENEMY[gamedata.difficulty * 5 + 2] + HDDataSetDef.STRENGTHENEMY2[gamedata.difficulty2 * 5 + 2],
                HDDataSetDef.STRENGTHENEMY[gamedata.difficulty * 5 + 3] + HDDataSetDef.STRENGTHENEMY2[gamedata.difficulty2 * 5 + 3],
                HDDataSetDef.STRENGTHENEMY[gamedata.difficulty * 5 + 4] + HDDataSetDef.STRENGTHENEMY2[gamedata.difficulty2 * 5 + 4]
                );
                // Multipliers from both tables are multiplied and turned into integer percentages
                // by ×100 and truncation. For example, 1.5 × 2.0 gives 300.
                _strengthMagnitude.Set(
                (int)(HDDataSetDef.STRENGTHMAGNITUDENEMY[gamedata.difficulty * 5] * HDDataSetDef.STRENGTHMAGNITUDENEMY2[gamedata.difficulty2 * 5] * 100.0), 
                (int)(HDDataSetDef.STRENGTHMAGNITUDENEMY[gamedata.difficulty * 5 + 1] * HDDataSetDef.STRENGTHMAGNITUDENEMY2[gamedata.difficulty2 * 5 + 1] * 100.0),
                (int)(HDDataSetDef.STRENGTHMAGNITUDENEMY[gamedata.difficulty * 5 + 2] * HDDataSetDef.STRENGTHMAGNITUDENEMY2[gamedata.difficulty2 * 5 + 2] * 100.0),
                (int)(HDDataSetDef.STRENGTHMAGNITUDENEMY[gamedata.difficulty * 5 + 3] * HDDataSetDef.STRENGTHMAGNITUDENEMY2[gamedata.difficulty2 * 5 + 3] * 100.0),
                (int)(HDDataSetDef.STRENGTHMAGNITUDENEMY[gamedata.difficulty * 5 + 4] * HDDataSetDef.STRENGTHMAGNITUDENEMY2[gamedata.difficulty2 * 5 + 4] * 100.0)
                );
            }
        }


        /// <summary>
        /// バトルスタートHPにセット
        /// </summary>
        public void SetBattleHP()
        {
            // Captures the current HP as the battle maximum. From then on the hp getter uses it in
            // place of the level formula until ClearBattleHP.
            battleHP = hp.now;
        }

        /// <summary>
        /// バトルスタートHPリセット
        /// </summary>
        public void ClearBattleHP()
        {
            // Restores the sentinel, so the hp getter goes back to deriving the maximum from
            // level.
            battleHP = HDDataSetDef.INITBATTLEHP;
        }

        /// <summary>
        /// 敵軍セット
        /// </summary>
        public void SetEnemy()
        {
            isEnemy = true;
        }

        /// <summary>
        /// 回復にかかるゴールドを計算する
        /// </summary>
        /// <param name='per'>
        /// 最大HPに対する割合
        /// </param>
        public int GetHealthCost(float per)
        {
            // Healing that truncates to zero HP is free. For example, a gap of 1 at per 0.5 gives
            // (int)0.5 = 0. A gap of 40 at per 0.5 with cost 3 gives 60 gold.
            if ((int)((double)hp.DiffMaxNow * per) == 0)
                return 0;
            return (int)((double)hp.DiffMaxNow * per * cost);
        }
        /// <summary>
        /// 回復にかかるゴールドを計算する
        /// </summary>
        /// <param name='per'>
        /// 最大HPに対する割合
        /// </param>
        public int GetHealthCost2(float per)
        {
            // Identical to GetHealthCost. The second name exists alongside it on the same object.
            return GetHealthCost(per);
        }

        /// <summary>
        /// ユニットを回復させる
        /// </summary>
        /// <param name='per'>
        /// 最大HPに対する割合
        /// </param>
        public void Heal(float per)
        {
            // Delegates to the HPMP object from the hp getter, so the maximum is recomputed first.
            hp.Heal(per);
        }
        /// <summary>
        /// ユニットを回復させる
        /// </summary>
        /// <param name='per'>
        /// 最大HPに対する割合
        /// </param>
        public void Heal2(float per)
        {
            Heal(per);
        }
        /// <summary>
        /// ユニットを回復させる
        /// </summary>
        /// <param name='add'>
        /// 回復量
        /// </param>
        public void Heal(int add)
        {
            hp.Heal(add);
        }

        /// <summary>
        /// 給料計算
        /// </summary>
        public int Payment(int battleValue)
        {
            // Rarity of equipment slots 0 and 1. An empty slot, or an item not found, leaves 0.
            int[] rare = new int[2];
            for (int ii = 0; ii < equip.Count; ii++)
            {
                // The item is looked up by its index field, not by list position. Equipment that
                // is not found contributes 0 rarity.
                ItemDataSet ids = GameDatas.Instance.userData.itemDatas.Find(delegate(ItemDataSet item)
                    {
                        return item.index == equip[ii].index;
                    });
                if (null != ids)
                    rare[ii] = ids.rare;
            }

            //給与 (基本コスト*レベル+(装備品の希少性)^2+(装備品の希少性)^2+10)*(1250-好感度)/1000*(100-戦果)/100
            Float fpay = (float)((cost * level) + (rare[0] * rare[0]) + (rare[1] * rare[1]) + 10) * (1250 - loyalty) * 0.001f * (100 - battleValue) / 100.0f;
            // Halved when skill R002 is active. For example, cost 5, level 10, rarities 2 and 3
            // give 73; loyalty 250 gives a factor of 1.0; battleValue 20 gives 58.4; R002 halves
            // that to 29.2.
            fpay = skills.skills.GetSkillIdActiveCount("R002") > 0 ? (float)fpay * 0.5f : fpay;
            // Flags[134] is a percentage surcharge on top. For example, 10 turns 29.2 into 32.12.
            fpay = (float)((100 + GameDatas.Instance.userData.Flags[134]) * (float)fpay / 100.0f);

            // Truncated toward zero, so fractional pay is dropped.
            return (int)fpay;
        }

        /// <summary>
        /// 部隊の好感度を計算する
        /// </summary>
        public int CalcLoyalty(int result)
        {
            // Result codes map to fixed loyalty changes. Any code not listed leaves the change at
            // 0.
            int loyal = 0;
            int r006 = 0;
            switch (result)
            {
                case -1: // 大勝利してしまった。。
                    loyal = 10;
                    // Skill R006 adds 10 more loyalty on the -1 result only.
                    if (skills.skills.GetSkillIdActiveCount("R006") > 0)
                        r006 = 10;
                    break;
                case -2:
                    loyal = 4;
                    break;
                case 1: //不味い。。
                    loyal = -15;
                    break;
                case 3:  //ヤバイ！！
                    loyal = -5;
                    break;
                case 0: // OK!
                    loyal = 2;
                    break;
            }
			// The setter does not clamp. The loyalty getter clamps into [MINLOYALTY, MAXLOYALTY]
			// on the next read.
			loyalty = loyalty + loyal + r006;
            // The return value excludes the R006 bonus, so callers see the base change even when
            // the unit gained 10 more.
            return loyal;
        }

        /// <summary>
        /// 武勲を計算する
        /// </summary>
        public int CalcFeatsOfArms(int result, int cost)
        {
            // The parameter cost shadows the unit's cost property, so the battle cost passed in is
            // what is used.
            int milit = 0;
            GameData gameData = GameDatas.Instance.userData.gameData;
            
            switch (result)
            {
                case -1: // 大勝利
                    // For example, cost 16, difficulty 1 and difficulty2 2 give (int)(4+1+2) = 7.
                    milit = (int)(Math.Sqrt(cost) + gameData.difficulty + gameData.difficulty2);
                    break;
                case -2: //勝った
                    milit = gameData.difficulty;
                    break;
                case 2:
                    milit = 1;
                    break;
                case -3:
                    milit = 0;
                    break;
                case 1:
                    milit = 0;
                    break;
                case 3:
                    milit = 0;
                    break;
                default:
                    // Unlisted results, including 0, award 2. CalcLoyalty instead gives 0 for
                    // unlisted codes.
                    milit = 2;
                    break;
            }
			// Added unclamped; the valor getter clamps on read. SetRankUp later spends this value.
			valor = valor + milit;
            return milit;
        }

        /// <summary>
        /// スキルをリストにして返す Skill Name
        /// </summary>
        private List<string> GetSkillAllSkillData(List<SkillData> sdlst, int listCount)
        {
            // Flat list of listCount strings, two per non-empty skill: the name, then the power.
            // Unused slots stay HDDataSetDef.NULL.
            List<string> ret = HDDataSetDef.SetInitialize<string>(listCount, HDDataSetDef.NULL);
            // Empty slots are skipped, so later skills move up and the output is packed from the
            // front.
            IEnumerable<SkillData> skilllst = sdlst.FindAll(delegate(SkillData skilldata) { return skilldata.id != HDDataSetDef.NULL; });
            int i = 0;
            foreach (SkillData sd in skilllst)
            {
                // A passive definition's name takes precedence over the skill's own name when
                // ExValue has one for the id.
                ret[i] = sd.name;
                PassiveDataSet pds = ExValue.GetPassiveDataSet(sd.id);
                if (pds != null)
                    ret[i] = pds.name;
                ret[i + 1] = sd.power <= 0 ? (i*2+1 < ret.Count ? ret[i * 2+1] : string.Empty) : sd.power.ToString();
                // Advancing by 2 means at most listCount/2 non-empty skills fit. More would index
                // past the list.
                i += 2;
            }
            return ret;
        }
        /// <summary>
        /// スキルをリストにして返す SkillData
        /// </summary>
        private List<string[]> GetSkillAllSkillData3(List<SkillData> sdlst, int listCount)
        {
            // One string[3] per skill — name, power and passive comment — with at most listCount
            // entries.
            List<string[]> ret = new List<string[]>();
            IEnumerable<SkillData> skilllst = sdlst.FindAll(delegate(SkillData skilldata) { return skilldata.id != HDDataSetDef.NULL; });
            int i = 0;
            foreach (SkillData sd in skilllst.ToList())
            {
                if (i >= listCount)
                    break;
                string[] rets = new string[3];
                rets[0] = sd.name;
                PassiveDataSet pds = ExValue.GetPassiveDataSet(sd.id);
                if (pds != null)
                {
                    rets[0] = pds.name;
                    // The comment is set only when a passive definition exists; otherwise rets[2]
                    // stays null.
                    rets[2] = pds.comment;
                }
                // A power of zero or less shows as an empty string.
                rets[1] = sd.power <= 0 ? string.Empty : sd.power.ToString();
                ret.Add(rets);
                i++;
            }
            // Padded with all-null arrays, so every section has exactly listCount entries and
            // fixed offsets.
            for (int ii = i; ii < listCount; ii++)
                ret.Add(new string[3]);
            return ret;
        }

        /// <summary>
        /// スキルをリストにして返す Tactics
        /// </summary>
        private List<string> GetSkillAllTactics(List<TacticsData> tdlst, int listCount)
        {
            // Flat list of listCount strings, three per tactic: level text, name and power.
            List<string> ret = HDDataSetDef.SetInitialize<string>(listCount, HDDataSetDef.NULL);
            IEnumerable<TacticsData> tactics = tdlst.FindAll(delegate(TacticsData tacticsdata) { return tacticsdata.id != HDDataSetDef.NULL; });
            int i = 0;
            foreach (TacticsData td in tactics)
            {
                TacticsDataSet tactdat = tacticsDatas.Find(delegate(TacticsDataSet tacticsdata) { return tacticsdata.id == td.id; });
                // Tactics whose required level is above the unit's level are skipped entirely and
                // take no slots.
                if (tactdat != null && tactdat.level <= level)
                {
                    ret[i] = tactdat.GetLevel.ToString();
                    ret[i + 1] = tactdat.name;
                    // A power of zero or less keeps the existing HDDataSetDef.NULL placeholder.
                    ret[i + 2] = tactdat.power <= 0 ? ret[i + 2] : tactdat.power.ToString();
                    i += 3;
                }
            }
            return ret;
        }
        /// <summary>
        /// スキルをリストにして返す Tactics
        /// </summary>
        private List<string[]> GetSkillAllTactics3(List<TacticsData> tdlst, int listCount)
        {
            // One string[5] per tactic: level, name, power, cost and comment.
            List<string[]> ret = new List<string[]>();
            IEnumerable<TacticsData> tactics = tdlst.FindAll(delegate(TacticsData tacticsdata) { return tacticsdata.id != HDDataSetDef.NULL; });
            int i = 0;
            foreach (TacticsData td in tactics.ToList())
            {
                if (i >= listCount)
                    break;
                string[] rets = new string[5];
                TacticsDataSet tactdat = tacticsDatas.Find(delegate(TacticsDataSet tacticsdata) { return tacticsdata.id == td.id; });
                // A tactic that is not found or not yet unlocked still takes a slot, as an
                // all-null array. The flat version instead skips it.
                if (tactdat != null && tactdat.level <= level)
                {
                    rets[0] = tactdat.GetLevel.ToString();
                    rets[1] = tactdat.name;
                    rets[2] = tactdat.power <= 0 ? rets[2] : tactdat.power.ToString();
                    rets[3] = tactdat.cost.ToString();
                    rets[4] = tactdat.comment;
                }
                ret.Add(rets);
                i++;
            }

            // Padded with all-null arrays up to listCount.
            for (int ii = i; ii < listCount; ii++)
                ret.Add(new string[5]);

            return ret;
        }
        public List<string> GetSkillAllTactics4(List<TacticsData> tdlst, int listCount)
        {
            // As GetSkillAllTactics, but four strings per unlocked tactic, the fourth being its
            // icon. The list has listCount*4 entries.
            List<string> ret = HDDataSetDef.SetInitialize<string>(listCount * 4, HDDataSetDef.NULL);
            IEnumerable<TacticsData> tactics = tdlst.FindAll(delegate(TacticsData tacticsdata) { return tacticsdata.id != HDDataSetDef.NULL; });
            int i = 0;
            foreach (TacticsData td in tactics)
            {
                TacticsDataSet tactdat = tacticsDatas.Find(delegate(TacticsDataSet tacticsdata) { return tacticsdata.id == td.id; });
                if (tactdat != null && tactdat.level <= level)
                {
                    ret[i] = tactdat.GetLevel.ToString();
                    ret[i + 1] = tactdat.name;
                    ret[i + 2] = tactdat.power <= 0 ? ret[i + 2] : tactdat.power.ToString();
                    ret[i + 3] = tactdat.icon;
                    i += 4;
                }
            }
            return ret;
        }
        public List<TacticsDataSet> GetSkillAllTacticsT(List<TacticsData> tdlst, int listCount)
        {
            // Returns the definition for each non-empty tactic slot, or null when it is not found
            // or not unlocked. Padded with nulls to exactly listCount.
            List<TacticsDataSet> ret = new List<TacticsDataSet>();
            IEnumerable<TacticsData> tactics = tdlst.FindAll(delegate(TacticsData tacticsdata) { return tacticsdata.id != HDDataSetDef.NULL; });
            int i = 0;
            foreach (TacticsData td in tactics.ToList())
            {
                if (i >= listCount)
                    break;
                TacticsDataSet tactdat = null;
                if (null != td)
                {
                    tactdat = tacticsDatas.Find(delegate(TacticsDataSet tacticsdata) { return tacticsdata.id == td.id; });
                    // Locked by level: the slot is kept but holds null.
                    if (tactdat != null && tactdat.level > level)
                    {
                        tactdat = null;
                    }
                }
                ret.Add(tactdat);
                i++;
            }
            for (int ii = i; ii < listCount; ii++)
                ret.Add(null);
            return ret;
        }


        public TacticsDataSet GetSkillAllTactics2(string id)
        {
            // Single lookup by id with the same level gate: null when the id is not found or the
            // unit's level is below the tactic's level.
            TacticsDataSet tactdat = tacticsDatas.Find(delegate(TacticsDataSet tacticsdata) { return tacticsdata.id == id; });
            if (null != tactdat && tactdat.level <= level)
                return tactdat;
            return null;
        }

        /// <summary>
        /// スキルをリストにして返す
        /// Skill
        /// SkillEquip
        /// skillTitle
        /// SkillTrick
        /// Tactics
        /// Tactics(Title)
        /// </summary>
        public List<string> GetSkillAll()
        {
            // Concatenates fixed-size sections in the order base, leader, title, equipment, trick,
            // tactics. Each section starts at a fixed offset in the result.
            List<string> ret = GetSkillAllSkillData(unitDatas.skillBase, HDDataSetDef.UNITDATASET_SKILLBASE * 2);
            ret.AddRange(GetSkillAllSkillData(unitDatas.leader, HDDataSetDef.UNITDATASET_LEADER * 2));
            ret.AddRange(GetSkillAllSkillData(skillTitle, HDDataSetDef.UNITDATASET_SKILLETITLE * 2));
            ret.AddRange(GetSkillAllSkillData(skillEquip, HDDataSetDef.UNITDATASET_SKILLEQUIP * 2));
            ret.AddRange(GetSkillAllSkillData(trick, HDDataSetDef.UNITDATASET_TRICK * 2));
            // The tactics section uses three strings per slot, where the skill sections use two.
            ret.AddRange(GetSkillAllTactics(tactics, HDDataSetDef.UNITDATASET_TACTICS * 3));
            return ret;
        }
        /// <summary>
        /// スキルをリストにして返す
        /// Skill
        /// SkillEquip
        /// skillTitle
        /// SkillTrick
        /// Tactics
        /// Tactics(Title)
        /// </summary>
        public List<string[]> GetSkillAll3()
        {
            // Same order as GetSkillAll, but one array per slot. Every section is padded to its
            // slot count, so section offsets are the plain slot counts.
            List<string[]> ret = GetSkillAllSkillData3(unitDatas.skillBase, HDDataSetDef.UNITDATASET_SKILLBASE);
            ret.AddRange(GetSkillAllSkillData3(unitDatas.leader, HDDataSetDef.UNITDATASET_LEADER));
            ret.AddRange(GetSkillAllSkillData3(skillTitle, HDDataSetDef.UNITDATASET_SKILLETITLE));
            ret.AddRange(GetSkillAllSkillData3(skillEquip, HDDataSetDef.UNITDATASET_SKILLEQUIP));
            ret.AddRange(GetSkillAllSkillData3(trick, HDDataSetDef.UNITDATASET_TRICK));
            ret.AddRange(GetSkillAllTactics3(tactics, HDDataSetDef.UNITDATASET_TACTICS));
            return ret;
        }

        /// <summary>
        /// 全召喚術をリストにして返す
        /// Tactics
        /// Tactics(Title)
        /// </summary>
        public List<string> GetSkillAllTactics()
        {
            // Only the tactics section, in the flat three-per-slot form.
            return GetSkillAllTactics(tactics, HDDataSetDef.UNITDATASET_TACTICS * 3);
        }

        /// <summary>
        /// 経験値換算
        /// </summary>
        private int CalcExp(int lv)
        {
            // Inverse of GetLevel: the least experience for a level. For example, lv 6 gives 25*10
            // = 250 and lv 1 gives 0.
            return ((lv - 1) * (lv - 1)) * 10;
        }
        /// <summary>
        /// Lvリセット
        /// </summary>
        public int SetExp(int lv)
        {
            // Goes through the exp setter and getter, so the returned value is already clamped
            // against growth.
            return exp = CalcExp(lv);
        }


        /// <summary>
        /// バトルスキルその他初期化
        /// </summary>
        public void BTL_InitBattleRoundStart()
        {
            // The battle state is reset before the HP backup, so the new round starts from the
            // current HP.
            battle.Init();
            BTL_BackUpHPNow();
        }

        /// <summary>
        /// バトル開始HP保存
        /// </summary>
        public void BTL_BackUpHPNow()
        {
            // Stores current HP, not maximum HP.
            battle.backUpHP = HP;
        }
        /// <summary>
        /// 計算式保存変数初期化（L・M・N）
        /// </summary>
        public void BTL_InitCalcL1M1N1()
        {
            // Clears the L, M and N calculation slots plus H105 before each calculation pass. The
            // K array is reset at the end.
            battle.CalcL1 = 0;
            battle.CalcL031 = 0;
            battle.CalcL032 = 0;
            battle.CalcL033 = 0;
            battle.CalcL034 = 0;
            battle.CalcM1 = 0;
            battle.CalcM031 = 0;
            battle.CalcM032 = 0;
            battle.CalcM033 = 0;
            battle.CalcM034 = 0;
            battle.CalcN1 = 0;
            battle.CalcN031 = 0;
            battle.CalcN032 = 0;
            battle.CalcN033 = 0;
            battle.CalcN034 = 0;
            battle.CalcM050 = 0;
            battle.CalcM051 = 0;
            battle.CalcM052 = 0;
            battle.CalcM060 = 0;
            battle.CalcM061 = 0;
            battle.CalcM062 = 0;
            battle.CalcM063 = 0;

            // Clearing H105 also returns GetCurseCorrection to 100.
            battle.CalcH105 = 0;
            BTL_InitCalcK();
        }
        /// <summary>
        /// 計算式保存配列初期化（K）
        /// </summary>
        public void BTL_InitCalcK()
        {
            // One slot per STRSPECIAL entry. SpecialCalc indexes this array with the same range.
            battle.CalcK1 = HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRSPECIAL.Count, 0);
        }
        /// <summary>
        /// 計算式保存変数初期化（C）
        /// </summary>
        public void BTL_InitCalcC()
        {
            battle.CalcC001 = 0;
        }
        /// <summary>
        /// 計算式保存変数初期化（E）
        /// </summary>
        public void BTL_InitCalcE()
        {
            battle.CalcE001 = 0;
            battle.CalcE002 = 0;
            battle.CalcE003 = 0;
            battle.CalcE004 = 0;
        }
        /// <summary>
        /// 持続回復保存変数初期化
        /// </summary>
        public void BTL_InitRecovery()
        {
            battle.Recoverys = 0;
        }
        /// <summary>
        /// 持続ターンダメージ保存変数
        /// </summary>
        public void BTL_InitContinuationDamages()
        {
            battle.BattleDamages = 0;
        }

        /// <summary>
        /// クリティカル期待値計算
        /// </summary>
        private int BTL_GetCriticalExpect(UnitData def)
        {
            // The critical chance cap is 50%, or 75% while the 必殺増加 skill is active.
            battle.criticalMaxLimit = skills.skills.GetSkillNameActiveCount("必殺増加") <= 0 ? 50 : 75;
            // For example, SPD 49 against a defender with SPD 16 gives 5 + 7*3 - 4 = 22.
            battle.criticalExpect = (int)(5 + ((Double)SPD).Sqrt * 3 - ((Double)def.SPD).Sqrt);
            // Clamped into [5, cap] and stored for BTL_CheckCritical and BTL_CriticalDamageUp.
            int ret = Math.Min(battle.criticalMaxLimit, Math.Max(5, battle.criticalExpect));
            battle.criticalExpect = ret;
            return ret;
        }
        /// <summary>
        /// クリティカル判定
        /// </summary>
        private bool BTL_CheckCritical(UnitData def)
        {
            BTL_GetCriticalExpect(def);
            int arm = 0;
            // The defender's J025 counts only when the attacker has neither J025 nor I018 active.
            if (def.battle.CalcJ025 > 0 && battle.CalcJ025 == 0 && battle.CalcI018 == 0)
            {
                arm = def.battle.CalcJ025;
            }
            // Attacker I008 raises the chance; defender J021 and J025 lower it. For example, 22 +
            // 5 - 3 = 24.
            int expect = battle.criticalExpect + battle.CalcI008 - (def.battle.CalcJ021 + arm);
            // Random.Range(0,100) yields 0..99, so an expectation of 24 succeeds on 24 of 100
            // rolls after the same [5, cap] clamp.
            return UnityEngine.Random.Range(0, 100) < Math.Min(battle.criticalMaxLimit, Math.Max(5, expect));
        }
        /// <summary>
        /// 指定割合の防御力を取得
        /// </summary>
        public int BTL_GetBattleDef(int per)
        {
            // Integer percentage of current defence. For example, DEF 90 at 75 gives 67.
            return DEF * per / 100;
        }
        /// <summary>
        /// クリティカルダメージ増減値を取得
        /// </summary>
        public int BTL_CriticalDamageUp(UnitData def)
        {
            // On a critical hit the bonus is at least 50%. A miss sets the bonus to 0.
            if (BTL_CheckCritical(def))
            {
                int cp = 0;
                if (skills.skills.GetSkillNameActiveCount("致命必殺") > 0)
                {
                    // 致命必殺 lowers the defender's stored defence to 75% of its current value. DEF
                    // reads status.def, so the result depends on any earlier reduction.
                    def.status.def = def.BTL_GetBattleDef(75);
                    // I011 minus the defender's J022, floored at 0.
                    cp = battle.CalcI011 - def.battle.CalcJ022 >= 0 ? battle.CalcI011 - def.battle.CalcJ022 : 0;
                }
                // For example, expectation 22 with cp 10 gives 32, raised to the 50 floor.
                battle.criticalDamageUP = (battle.criticalExpect + cp) >= 50 ? (battle.criticalExpect + cp) : 50;
            }
            else
            {
                battle.criticalDamageUP = 0;
                def.status.def = def.DEF;
            }
            return battle.criticalDamageUP;
        }

        /// <summary>
        /// カウンター判定
        /// </summary>
        public bool BTL_CheckParrying(int I016 = 0)
        {
            // Parry chance is J009 plus I010 minus a penalty for the attacker's I016.
            int expect = (battle.CalcJ009 + battle.CalcI010);
            // For example, I016 2 gives a penalty of (2+1)*5 = 15; 0 gives none.
            int mlt = I016 > 0 ? (I016 + 1) * 5 : 0;
            return (expect - mlt > UnityEngine.Random.Range(0, 100));
        }

        /// <summary>
        /// 回避判定
        /// </summary>
        public bool BTL_CheckEvade(DivisionData div, UnitData att, int corval)
        {
            // Only attacks with 遠隔攻撃 or 次元斬撃 can be evaded. Striking first (H104 of 2 or more), an
            // active H106, or 遠隔無効 without 次元斬撃 also rule out evasion.
            int skref = att.skills.skills.GetSkillNameActiveCount("遠隔攻撃");
            int skzig = att.skills.skills.GetSkillNameActiveCount("次元斬撃");
            if (skref + skzig == 0)
                return false;
            // 先攻判定
            if (2 <= battle.CalcH104)
                return false;
            // 近接攻撃無効ターン中
            if (1 <= battle.CalcH106)
                return false;
            // 遠隔攻撃無効中
            if (div.GetActiveSkills(new string[] { "遠隔無効" }) >= 1 && skzig == 0)
                return false;
            // Same penalty shape as parrying, taken from the attacker's I017.
            int mlt = att.battle.CalcI017 > 0 ? (att.battle.CalcI017 + 1) * 5 : 0;
            // J010 plus the caller's correction, minus the attacker's I005 and penalty, compared
            // against a 0..99 roll.
            return (battle.CalcJ010 + corval - att.battle.CalcI005 - mlt) > UnityEngine.Random.Range(0, 100);
        }

        /// <summary>
        /// 攻撃側のI012・I010による防御力の減少
        /// </summary>
        public void BTL_CheckI010I012(UnitData att, ref List<string> panel)
        {
            // The second assignment reads DEF after the first has lowered it, so the two
            // reductions multiply. For example, DEF 100 with I012 20 and I010 10 gives 80, then
            // 72.
            status.def = DEF * ((int)(100 - att.battle.CalcI012)) / 100;
            status.def = DEF * ((int)(100 - att.battle.CalcI010)) / 100;

            // The I012 code is added once only, even when this runs several times for the same
            // panel.
            if (att.battle.CalcI012 > 0)
            {
                //パネルに表示させるための処理
                if (panel.FindIndex(delegate(string skid) { return skid == "I012"; }) == -1)
                    panel.Add("I012");
            }
        }

        // ******************************************
        /// <summary>
        /// ダメージ値取得
        /// </summary>
        public Double BTL_GetDamage(DivisionData defdd, UnitData defud)
        {
            // The defending division's wall reduces damage through its square root.
            Double dfd = defdd.wall;
            // The I015 effect restores at most 80% of missing HP for the damage calculation.
            Double hpPer = battle.CalcI015 <= 80 ? (double)battle.CalcI015 : 80;
            // For example, MAXHP 100, HP 64 and I015 50 give 100 - 36*0.5 = 82.
            Double hp = (Double)MAXHP - (Double)(MAXHP - HP) * (1 - hpPer / 100);
            // For example, POW 20, effective HP 64, defender DEF 10 and wall 16 give 45*8 /
            // (1+10+4) = 24.
            return ((2 * POW + 5) * hp.Sqrt / (1 + defud.DEF + dfd.Sqrt));
        }
        public Double BTL_GetAttackDamage(DivisionData defdd, UnitData defud)
        {
            Double d = BTL_GetDamage(defdd, defud);
            return d;
        }
        public Double BTL_GetAttackDamageCounter(DivisionData attdd, UnitData defud)
        {
            // The counter is the defender's own damage against this unit, with the attacker's
            // division as wall, cut to a third.
            Double d = defud.BTL_GetDamage(attdd, this) / 3;
            return d;
        }

        /// <summary>
        /// クリティカルでダメージ増やす
        /// </summary>
        public Double BTL_GetCriticalDamage(Double dmg)
        {
            // The critical bonus is a percentage. For example, 50 turns 24 into 36.
            if (battle.criticalDamageUP > 0)
                return dmg + dmg * battle.criticalDamageUP / 100;
            return dmg;
        }

        /// <summary>
        /// 特攻倍率
        /// </summary>
        private int SpecialCalc(string tr, string sp, List<int> skills, List<int> tactics)
        {
            // Per-index lists for the attacker's special and the defender's tribe, as returned by
            // NTGetStrListIndex.
            List<int> sltarget = MyStringExtensions.NTGetStrListIndex(sp, HDDataSetDef.STRSPECIAL);
            List<int> slself = MyStringExtensions.NTGetStrListIndex(tr, HDDataSetDef.STRTRIBE);
            // One sum term per STRSPECIAL entry. The skills and tactics lists must be at least
            // that long, and index 20 of both sp and tactics is read, so they need at least 21
            // entries.
            List<int> slanswer = HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRSPECIAL.Count, 0);

            // 召喚術の高揚
            int bs = (tactics[20] != 100) ? tactics[20] : 0;
            for (int i = 0; i < HDDataSetDef.STRSPECIAL.Count; i++)
            {
                int ts = tactics[i] != 100 ? tactics[i] : 0;
                // A tactics value of exactly 100 counts as 0. Entry 20 of both tactics and target
                // is a bonus added to every index. Each sum is then multiplied by the defender's
                // tribe entry.
                slanswer[i] = (sltarget[i] + skills[i] + ts + bs + sltarget[20]) * slself[i];
            }
            int ret = slanswer.Sum();
            return ret;
        }

        /// <summary>
        /// 特攻値（相性値）
        /// </summary>
        public int GetSpecialAttackMagnitude(DivisionData divFrom, UnitData defud)
        {
            // Attacker's special and K1 against the defender's tribe, with the attacking
            // division's K values.
            return SpecialCalc(defud.tribe, special, battle.CalcK1, divFrom.battle.CalcK);
        }

        /// <summary>
        /// 特攻適応ダメージ
        /// </summary>
        public Double BTL_GetTokkouDamage(DivisionData divFrom, UnitData defud, Double dmg, ref List<string> panelEnv, ref List<string> panelDef)
        {
            Double mu = 1f;
            int tkMgnd = GetSpecialAttackMagnitude(divFrom, defud);
            if (tkMgnd > 0)
            {
                // Each point of magnitude adds 100% damage, reduced by the defender's J008
                // percentage. For example, magnitude 1 with J008 50 gives ×1.5.
                mu = 1f + (Double)(tkMgnd * (100 - defud.battle.CalcJ008)) / 100f;
                // Panel entries carry a value after ';', here the multiplier with one decimal,
                // such as "V006;1.5".
                panelEnv.Add("V006;" + ((double)mu).ToString("0.0"));
                if (defud.battle.CalcJ008 > 0)
                    panelDef.Add("J008");
            }
            return dmg * mu;
        }

        /// <summary>
        /// 特攻適応ダメージ（反撃累積表示）
        /// </summary>
        public Double BTL_GetTokkouDamageCounter(DivisionData divFrom, UnitData defud, Double dmg, ref List<string> panelEnv, ref List<string> panelDef)
        {
            Double mu = 1f;
            // Same calculation as GetSpecialAttackMagnitude, done inline.
            int tkMgnd = SpecialCalc(defud.tribe, special, battle.CalcK1, divFrom.battle.CalcK);
            if (tkMgnd > 0)
            {
                mu = 1f + (Double)(tkMgnd * (100 - defud.battle.CalcJ008)) / 100f;
                panelEnv.Add("V006;" + ((double)mu).ToString("0.0"));
                if (defud.battle.CalcJ008 > 0)
                    panelDef.Add("J008");
            }
            // 反撃累積
            if (battle.CalcI009 > 0)
                panelEnv.Add("I009;" + battle.CalcI009.ToString());

            // I009 adds whole multiples. For example, multiplier 1.5 with I009 1 gives dmg × 2.5.
            return dmg * (mu + (Double)battle.CalcI009);
        }

        /// <summary>
        /// 「気合」　
        /// </summary>
        public Double BTL_GetZenryokuDamage(Double dmg, ref List<string> panel)
        {
            // I015 also adds its percentage of the damage already computed. For example, 50 turns
            // 24 into 36, on top of its effect in BTL_GetDamage.
            if (battle.CalcI015 > 0)
            {
                if (panel.FindIndex(delegate(string skid) { return skid == "I015"; }) == -1)
                    panel.Add("I015");
            }
            // 1度計算したダメージ * 気合の残りのパーセント = 気合のボーナスダメージ
            return dmg + (dmg * battle.CalcI015 / 100);
        }
        public Double BTL_GetMultiAttack(Double dmg, ref int count, ref List<string> panel)
        {
            if (battle.CalcI017 > 0)
            {
                if (panel.FindIndex(delegate(string skid) { return skid == "I017;" + (battle.CalcI017 + 1).ToString(); }) == -1)
                    panel.Add("I017;" + (battle.CalcI017 + 1).ToString());
            }
            // Each extra hit adds 35% to the total. For example, I017 2 gives ×1.7 and count 3.
            // count is left unchanged when I017 is 0.
            Double value = dmg * (1 + battle.CalcI017 * 0.35);
            if (battle.CalcI017 > 0)
                count = battle.CalcI017 + 1;
            return value;
        }
        public Double BTL_GetResistDamageCounter(Double dmg, ref List<string> panel)
        {
            if (battle.CalcI016 > 0)
                panel.Add("I016");
            // I016 is a percentage reduction. The panel code is added on every call, without the
            // duplicate check used elsewhere.
            return dmg - dmg * battle.CalcI016 / 100;
        }

        /// <summary>
        /// 士気ダメージ値取得
        /// </summary>
        public Double BTL_GetLoyaltyDamage()
        {
            // A fixed value from HDDataSetDef, independent of either unit's stats.
            return (Double)HDDataSetDef.DAMAGELOYALTY;
        }

        /// <summary>
        /// 異種族ダメージ
        /// </summary>
        public Double BTL_GetDiffBody(Double dmg, ref List<string> panel)
        {
			// mgneti is the percentage cut applied to dmg. Hantai starts as J016 and flg records
			// whether the J016 branch runs.
			int mgneti = 0;
            int Hantai = battle.CalcJ016;
            bool flg = Hantai > 0;
            Double deb = 0;
            bool shieldBreak = false;
            // 異種族攻撃が打ち止め
            if (battle.CalcJ015 > 0 && battle.CalcJ015 >= battle.CalcJ014)
            {
                // When J015 is at least J014, J015 is the cut and J016 keeps its full strength.
                mgneti = battle.CalcJ015;
                panel.Add("J015");
            }
            else if (battle.CalcJ014 > 0)
            {
                // J014 is reduced by J016. For example, 30 against 10 leaves a 20% cut and turns
                // the J016 branch off.
                if ((mgneti = battle.CalcJ014 - Hantai) >= 0)
                {
                    flg = false;
                    panel.Add("J014");
                }
                else
                {
                    // When J016 exceeds J014 the excess remains. For example, 10 against 30 leaves
                    // Hantai 20 and no cut.
                    Hantai = (int)Mathf.Abs(mgneti);
                    mgneti = 0;
                }
            }
            if (flg)
            {
                panel.Add("J016");
                // Within Hantai percent of rolls the damage is 0. Otherwise, when no cut is
                // active, damage rises by Hantai percent; for example, Hantai 20 gives dmg × 1.2.
                if (UnityEngine.Random.Range(0, 100) < Hantai)
                {
                    deb = 0;
                    shieldBreak = true;
                }
                else if (mgneti == 0)
                {
                    deb = dmg + dmg * Hantai / 100;
                    shieldBreak = true;
                }
            }
            // Every other case applies the cut. For example, J015 40 gives 60% of dmg.
            if (!shieldBreak)
                deb = dmg * (100 - mgneti) / 100;
            return deb;
        }

        /// <summary>
        /// 守護聖域兼じゃれつき
        /// </summary>
        public Double BTL_ExclusiveDefense(Double dmg, ref List<string> panel, ref List<string> panel2, bool flgP010)
        {
            // J011 halves the damage unless the P010 flag is set. With the flag the code goes to
            // panel2 and damage is unchanged.
            if (battle.CalcJ011 > 0 && !flgP010)
                panel.Add("J011");
            if (battle.CalcJ011 > 0 && flgP010)
                panel2.Add("P010");
            // 守護聖域発動中（じゃれつき以外）
            if (battle.CalcJ011 > 0 && !flgP010)
                return dmg / 2;

            return dmg;
        }

        /// <summary>
        /// 竜族守護
        /// </summary>
        public Double BTL_RyurinProtect(UnitData atk, Double ad, Double dd, ref List<string> panel)
        {
            // Applies only when the attacker lacks 次元斬撃, this unit has J017, the special check for
            // 竜 is false, and the attacker's K1[9] is 0.
            if (atk.skills.skills.GetSkillNameActiveCount("次元斬撃") == 0
                && battle.CalcJ017 > 0
                && !MyStringExtensions.NTCompareStr(atk.special, new string[] { "竜" })
                && atk.battle.CalcK1[9] == 0)
            {
                // Damage at or below J017 percent of dd is cancelled. For example, dd 100 with
                // J017 30 cancels 25 but lets 40 through.
                ad = dd * battle.CalcJ017 / 100 >= ad ? 0 : ad;
                if (ad == 0)
                    panel.Add("J017");
            }
            return ad;
        }

        /// <summary>
        /// スプライトアタック(攻撃側スキル)
        /// </summary>
        public void SpriteAttack(Double atk, int i, UnitData unitTo, DivisionData divFrom, DivisionData divTo, ref List<string> panel)
        {
            // Nothing happens for zero damage, no I014, a target tribe matching 器 or 超, or a
            // target with 勇猛果敢 or 思考停止.
            if ((atk <= 0) || (battle.CalcI014 <= 0)
                || MyStringExtensions.NTCompareStr(unitTo.tribe, new string[] { "器", "超" })
                || unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") != 0
                || unitTo.skills.skills.GetSkillNameActiveCount("思考停止") != 0)
            {
                return;
            }


            // Loyalty drops on every qualifying call. The getter clamps it on the next read.
            unitTo.loyalty = unitTo.loyalty - battle.CalcI014;

            //好感度を計算してから脱退数を計算する
            if (i == 0)
            {
                int reduce = 0;
                // Force moves only on the first call (i == 0) and never more than the target has.
                // For example, force 5 with I014 8 moves 5 and leaves the target division at 0.
                if (divTo.force < battle.CalcI014)
                {
                    reduce = divTo.force;
                    divTo.force = 0;
                }
                else
                {
                    reduce = battle.CalcI014;
                    divTo.force -= battle.CalcI014;
                }
                divFrom.force = divFrom.force + reduce;

                if (panel.FindIndex(delegate(string skid) { return skid == "I014"; }) == -1)
                    panel.Add("I014");
            }
        }

        /// <summary>
        /// ダメージ回復値
        /// </summary>
        public Double BTL_DamageHeal(UnitData defud, ref List<string> panel)
        {
            // The heal is a percentage of the attacker's own current HP.
            Double heal = 0;
            if (!MyStringExtensions.NTCompareStr(defud.tribe, new string[] { "死", "器" })
                && battle.CalcH013 > 0
                && defud.skills.skills.GetSkillNameActiveCount("異常耐性") == 0)
            {
                // For example, HP 200 with H013 10 heals 20. Nothing is healed when the defender's
                // tribe matches 死 or 器 or it has 異常耐性.
                heal = HP * battle.CalcH013 / 100;

                if (panel.FindIndex(delegate(string skid) { return skid == "H013"; }) == -1)
                    panel.Add("H013");
            }
            return heal;
        }


        /// <summary>
        /// クラス補正
        /// </summary>
        public Double BTL_JobCorrect(UnitData defud, Double dmg, ref List<string> panel)
        {
            Double nextdmg;
            // A six-job cycle: each job gets MAXJOBCORRECT against exactly one other, as follows.
            // ブレイダー beats デストロイヤー, ランサー beats ブレイダー, シューター beats ランサー, キャスター beats シューター, ガーダー
            // beats キャスター, and デストロイヤー beats ガーダー.
            switch ((HDDataSetDef.ENUMJOB)job)
            {
                case HDDataSetDef.ENUMJOB.ブレイダー:
                    nextdmg = defud.job == (int)HDDataSetDef.ENUMJOB.デストロイヤー ? HDDataSetDef.MAXJOBCORRECT : HDDataSetDef.NONJOBCORRECT;
                    break;
                case HDDataSetDef.ENUMJOB.ランサー:
                    nextdmg = defud.job == (int)HDDataSetDef.ENUMJOB.ブレイダー ? HDDataSetDef.MAXJOBCORRECT : HDDataSetDef.NONJOBCORRECT;
                    break;
                case HDDataSetDef.ENUMJOB.シューター:
                    nextdmg = defud.job == (int)HDDataSetDef.ENUMJOB.ランサー ? HDDataSetDef.MAXJOBCORRECT : HDDataSetDef.NONJOBCORRECT;
                    break;
                case HDDataSetDef.ENUMJOB.キャスター:
                    nextdmg = defud.job == (int)HDDataSetDef.ENUMJOB.シューター ? HDDataSetDef.MAXJOBCORRECT : HDDataSetDef.NONJOBCORRECT;
                    break;
                case HDDataSetDef.ENUMJOB.ガーダー:
                    nextdmg = defud.job == (int)HDDataSetDef.ENUMJOB.キャスター ? HDDataSetDef.MAXJOBCORRECT : HDDataSetDef.NONJOBCORRECT;
                    break;
                case HDDataSetDef.ENUMJOB.デストロイヤー:
                    nextdmg = defud.job == (int)HDDataSetDef.ENUMJOB.ガーダー ? HDDataSetDef.MAXJOBCORRECT : HDDataSetDef.NONJOBCORRECT;
                    break;
                default:
                    nextdmg = HDDataSetDef.NONJOBCORRECT;
                    break;
            }
            // V002 is shown only when the advantage applies; every other pairing uses
            // NONJOBCORRECT.
            if (nextdmg == HDDataSetDef.MAXJOBCORRECT)
                panel.Add("V002");
            return nextdmg * dmg;
        }

        public Double BTL_DestructDamage(UnitData defud, bool sw)
        {
            // I013 percent of own HP, reduced by the defender's J023024 percent. For example, HP
            // 200, I013 10 and J023024 50 give 10.
            Double a = 0;
            if (sw == false)
                a = (Double)HP * (Double)battle.CalcI013
                / 100 * ((Double)100 - (Double)defud.battle.CalcJ023024) / 100;
            else if (sw == true)
                a = (Double)HP * (Double)battle.CalcI013
                / 100 * ((Double)100 - (Double)defud.battle.CalcJ023024) / 100;

            return a;
        }

        /// <summary>
        /// ターン開始時ダメージ
        /// </summary>
        public Double BTL_StartDamage(UnitData defud, int skillpower)
        {
            // The coefficient moves half the POW−DEF gap away from 100 and is clamped into
            // [MINSTARTCOEFF, MAXSTARTCOEFF]. For example, POW 30 against DEF 10 gives 110; HP 100
            // with E003 10 then deals 11.
            int offsetPower = Math.Min(HDDataSetDef.MAXSTARTCOEFF, Math.Max(HDDataSetDef.MINSTARTCOEFF, 100 + (POW - defud.DEF) / 2));
            // POWとDEFの差分/2で補正
            return (Double)((double)HP * battle.CalcE003 / 100 * offsetPower / 100);
        }

        /// <summary>
        /// ターン終了時ダメージ
        /// </summary>
        public Double BTL_RoundContinueDamage(UnitData defud, int skillpower)
        {
            // Same shape as BTL_StartDamage, but driven by half the WIS difference between the
            // units.
            int offsetPower = Math.Min(HDDataSetDef.MAXSTARTCOEFF, Math.Max(HDDataSetDef.MINSTARTCOEFF, 100 + (WIS - defud.WIS) / 2));
            // WISで補正
            return (Double)((double)HP * battle.CalcE003 / 100 * offsetPower / 100);
        }

        /// <summary>
        /// ターン終了時回復
        /// </summary>
        public Double BTL_RoundContinueRecovery(int skillpower)
        {
            // The coefficient is 100 plus the full WIS, before clamping, so high WIS reaches the
            // cap quickly.
            int offsetPower = Math.Min(HDDataSetDef.MAXSTARTCOEFF, Math.Max(HDDataSetDef.MINSTARTCOEFF, 100 + WIS));
            // WISのみを補正にする
            return (Double)((double)HP * battle.CalcE003 / 100 * offsetPower / 100);
        }

        /// <summary>
        /// 兵力強化
        /// </summary>
        public List<int> BTL_ForceUp(UnitData defud, DivisionData defDiv)
        {
            // Three values: own gain, the defender's reduced gain, and a flank bonus. When I015 is
            // active, the own gain is finally multiplied by 1 + 0.5% per point, capped at ×3.
            List<int> ret = HDDataSetDef.SetInitialize<int>(3, 0);
            // For example, WIS 36 gives (int)(3 + 6 + 3) = 12.
            ret[0] = (int)((Math.Sqrt(WIS / 4.0) + (double)WIS / 6 + 3));
            // The defender's gain uses the same formula divided by 3. For example, WIS 36 gives 4.
            ret[1] = (int)((Math.Sqrt(defud.WIS / 4.0) + (double)defud.WIS / 6 + 3) / 3);
            List<int> deffense = defDiv.GetDeffenceSkillAll();
            // 側面攻撃 against a division whose first defence entry is 0 cancels the defender's gain
            // and grants half of I005 as the third value.
            if (skills.skills.GetSkillNameActiveCount("側面攻撃") > 0
                && deffense[0] == 0)
            {
                ret[1] = 0;
                ret[2] = battle.CalcI005 / 2;
            }
            
            // 気合
            if (battle.CalcI015 > 0)
                ret[0] = (int)((double)ret[0] * Math.Min(3, 1 + battle.CalcI015 * 0.005));
            return ret;
        }

        /// <summary>
        /// 攻撃時の全員参加
        /// </summary>
        public void SetAttackSkill(int dominion)
        {
            // The Z001 skill is registered for every unit. When it cannot be added, nothing else
            // is set up.
            SkillBase sb = skills.AddSkillsId("Z001");//全員しろ
            if (null == sb)
                return;
            DivisionData dom = null;
            // The division is resolved only when both the division and the dominion are
            // non-negative: the enemy list for non-zero dominion, the player list for 0. Otherwise
            // the division stays null.
            if (division > -1 && dominion > -1)
            {
                dom = dominion != 0 ? ddc.enemy.Find(delegate(DivisionData div) { return div.index == division; })
                    : ddc.player.Find(delegate(DivisionData div) { return div.index == division; });
            }
            List<UnitData> unitlist = new List<UnitData>();
            unitlist.Add(this);
            // The same division is passed as both sides, with this unit as the only member.
            sb.setBase(dom, dom, this, unitlist.ToArray(), SkillBase.MAXCOUNT);
            if (dominion > -1)
                sb.SetDominion(dominion);
            sb.SetMode(SkillBase.SkillMode.Skill);
            sb.SetTiming(SkillBase.SkillTiming.ラウンド);
        }

        /// <summary>
        ///  スキル処理の追加
        /// </summary>
        public SkillBase SetSkillData(SkillData sd, int dominion, int md, int tm)
        {
            // The name lookup is tried first. The id is used only when the name is
            // HDDataSetDef.NULL or the name lookup returns null.
            SkillBase sb = null;
            if (sd.name != HDDataSetDef.NULL)
                sb = skills.AddSkillsName(sd.name); // 指定名称の特技を取得
            if (sb == null && sd.id != HDDataSetDef.NULL)
                sb = skills.AddSkillsId(sd.id);     // 指定IDの特技を取得
            if (sb != null)
            {
                DivisionData dom = null;
                if (division > -1 && dominion > -1)
                {
                    dom = dominion != 0 ? ddc.enemy.Find(delegate(DivisionData div) { return div.index == division; })
                        : ddc.player.Find(delegate(DivisionData div) { return div.index == division; });
                }
                List<UnitData> unitlist = new List<UnitData>();
                unitlist.Add(this);
                // The skill's power from the SkillData is passed on here. SetAttackSkill instead
                // uses the default.
                sb.setBase(dom, dom, this, unitlist.ToArray(), SkillBase.MAXCOUNT, sd.power);
                if (dominion > -1)
                    sb.SetDominion(dominion);
                // Any of dominion, mode and timing given as -1 leaves the skill's own setting in
                // place.
                if (md > -1)
                    sb.SetMode((SkillBase.SkillMode)md);
                if (tm > -1)
                    sb.SetTiming((SkillBase.SkillTiming)tm);
            }
            return sb;
        }

        public void SetBaseSkillBase(List<SkillData> sdList, int dominion)
        {
            foreach (SkillData sd in sdList)
            {
                // Base skills and tricks are both registered in Base mode, so DelSkill cannot tell
                // them apart by mode.
                SetSkillData(sd, dominion, (int)SkillBase.SkillMode.Base, -1);
            }
        }
        public void SetBaseTrick(List<SkillData> sdList, int dominion)
        {
            foreach (SkillData sd in sdList)
            {
                SetSkillData(sd, dominion, (int)SkillBase.SkillMode.Base, -1);
            }
        }
        public void SetSkillEquip(int idx, EquipData ed)
        {
            // An empty slot registers nothing.
            if (ed.index <= HDDataSetDef.NONINDEX)
                return;
            // The item list is indexed by ed.index as a position. RemoveEquip and SetEquip instead
            // search by the index field, so the two must coincide.
            foreach (SkillData sd in item[ed.index].status)
            {
                SetSkillData(sd, -1, (int)SkillBase.SkillMode.Skill, -1);
            }
            for (int ii = 0; ii < item[ed.index].attach.Count; ii++)
            {
                if (item[ed.index].attach[ii].name != HDDataSetDef.NULL)
                {
                    // Attached skills go in as SkillEquip mode and are mirrored into skillEquip at
                    // slot*2 + attach position. For example, slot 1, attach 0 goes to
                    // skillEquip[2].
                    SetSkillData(item[ed.index].attach[ii], -1,
                        (int)SkillBase.SkillMode.SkillEquip, -1);
                    skillEquip[idx * 2 + ii] = item[ed.index].attach[ii];
                }
                else
                {
                    // An unnamed attachment clears its display slot.
                    skillEquip[idx * 2 + ii] = new SkillData();
                }
            }
        }
        public void SetSkillEquipAll()
        {
            for (int ii = 0; ii < equip.Count; ii++)
            {
                SetSkillEquip(ii, equip[ii]);
            }
        }
        public void DelSkillEquip(int itemidx)
        {
            // Mirrors SetSkillEquip. Skills are removed by id together with the key {unit index,
            // mode, power}, so the mode and power must match those used at registration.
            if (equip[itemidx].index <= HDDataSetDef.NONINDEX)
                return;
            foreach (SkillData sd in item[equip[itemidx].index].status)
            {
                skills.DelSkill(sd.id,
                    new int[] { index, (int)SkillBase.SkillMode.Skill, sd.power });
            }
            for (int ii = 0; ii < item[equip[itemidx].index].attach.Count; ii++)
            {
                skills.DelSkill(item[equip[itemidx].index].attach[ii].id, new int[]{ index, (int)SkillBase.SkillMode.SkillEquip,
                    item[equip[itemidx].index].attach[ii].power });
                // Every attach position is cleared, named or not.
                skillEquip[itemidx * 2 + ii] = new SkillData();
            }
        }
        public void DelSkillEquipAll()
        {
            for (int ii = 0; ii < equip.Count; ii++)
            {
                DelSkillEquip(ii);
            }
        }
        /// <summary>
        /// 称号を持っているかをチェックする
        /// </summary>
        public bool IsTitles()
        {
            // Looks at only the first two title slots and ignores the rest of the list.
            for (int ii = 0; ii < 2; ii++)
            {
                if (!string.IsNullOrEmpty(title[ii].name))
                    return true;
            }
            return false;
        }

        public void SetSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds)
        {
            // The default form first removes the skills of any title already in the slot.
            SetSkillTitleSkill(idx, titleIndex, tds, true);
        }
        /// <summary>
        /// 称号スキルを外したい時は、称号配列を値を除外して、正しいSkillを除外してから呼ぶ
        /// </summary>
        public void SetSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds, bool delFlg)
        {
            List<TitleDataSet> lst = GameDatas.Instance.userData.titelData;
            // An explicit definition wins; otherwise it is looked up by titleIndex among the
            // user's title definitions.
            TitleDataSet tdsbuff = tds != null ? tds : lst.Find(delegate(TitleDataSet tit) { return tit.index == titleIndex; });
            if (idx > -1 && tdsbuff != null)
            {
                // 既に登録されている称号を削除
                if (delFlg && title[idx].index > HDDataSetDef.NONINDEX && title[idx].name != HDDataSetDef.NULL)
                {
                    // Existing title skills are deleted first, so replacing a title does not leave
                    // the old skills registered.
                    DelSkillTitleSkill(idx, title[idx].index, null);
                }
                // 称号追加
                title[idx].index = tdsbuff.index;
                // Status skills are registered in Title mode and the attachment in TitleEquip
                // mode. DelSkillTitleSkill deletes with those same modes.
                title[idx].name = tdsbuff.name;
                foreach (SkillData sd in tdsbuff.status)
                {
                    SetSkillData(sd, -1, (int)SkillBase.SkillMode.Title, -1);
                }
                SetSkillData(tdsbuff.attach, -1, (int)SkillBase.SkillMode.TitleEquip, -1);
                // 自身にも表示
                skillTitle[idx].Set(tdsbuff.attach);
            }
            // special and divine are recomputed even when no title was assigned.
            AddTitleSpecial();
            ChangeDivine();
        }

        public void DelSkillTitleSkill(int idx, int titleIndex, TitleDataSet tds)
        {
            List<TitleDataSet> lst = GameDatas.Instance.userData.titelData;
            // Runs only when the slot holds a title. The slot's own index and name decide which
            // definition is removed.
            TitleDataSet tdsbuff = tds != null ? tds : lst.Find(delegate(TitleDataSet tit) { return tit.index == titleIndex; });
            // 称号削除
            if (idx > -1 && title[idx].index > HDDataSetDef.NONINDEX && title[idx].name != HDDataSetDef.NULL)
            {
                // The passed definition is used only when it matches the slot's index and name;
                // otherwise it is looked up again by the slot's index.
                tdsbuff = tdsbuff != null && tdsbuff.index == title[idx].index && tdsbuff.name == title[idx].name ? tdsbuff
                    : lst.Find(delegate(TitleDataSet tit) { return tit.index == title[idx].index; });
                // The slot is cleared before its skills are removed. The definition already found
                // above still supplies the skill ids.
                title[idx].index = HDDataSetDef.NONINDEX;
                title[idx].name = HDDataSetDef.NULL;
                foreach (SkillData sd in tdsbuff.status)
                {
                    skills.DelSkill(sd.id, new int[] { index, (int)SkillBase.SkillMode.Title, sd.power });
                }
                if (tdsbuff != null)
                    skills.DelSkill(tdsbuff.attach.id, new int[]{ index, (int)SkillBase.SkillMode.TitleEquip,
                        tdsbuff.attach.power });
                // Resets the mirrored display entry.
                skillTitle[idx].Init();
            }
            // special and divine always fall back to the remaining titles plus master data.
            AddTitleSpecial();
            ChangeDivine();
        }

        public void SetDelSkillTitleAll(int mode, int idx)
        {
            // Mode 1 deletes. Any other mode re-registers without deleting, which is meant for use
            // right after skills.Clear.
            if (mode == 1)
            {
                DelSkillTitleSkill(idx, title[idx].index, null);
            }
            else
            {
                SetSkillTitleSkill(idx, title[idx].index, null, false);
            }
        }
        public void SetSkillTitleAll()
        {
            // Called from SetBaseSkill after skills.Clear, so the non-deleting form avoids
            // removing skills that are already gone.
            for (int ii = 0; ii < title.Count; ii++)
                SetDelSkillTitleAll(0, ii);
        }
        public void DelSkillTitleAll()
        {
            for (int ii = 0; ii < title.Count; ii++)
                SetDelSkillTitleAll(1, ii);
        }

        public void AddTitleSpecial()
        {
            // One entry per title slot, filled only for titles that have a special.
            List<string> ss = HDDataSetDef.SetInitialize<string>(HDDataSetDef.UNITDATA_TITLE, HDDataSetDef.NULL);
            List<TitleDataSet> lst = GameDatas.Instance.userData.titelData;
            for (int ii = 0; ii < title.Count; ii++)
            {
                // The result must have room for every title slot, and slots 0 and 1 are the ones
                // used below.
                TitleDataSet tds = lst.Find(delegate(TitleDataSet tit) { return tit.index == title[ii].index; });
                if (tds != null && tds.special != HDDataSetDef.NULL)
                    ss[ii] = tds.special.NTCheckStr(HDDataSetDef.STRSPECIAL);
            }
            // 自身にも反映
            AddTitleSpecial(ss[0], ss[1]);
        }
        public void AddTitleSpecial(string s1, string s2)
        {
            // The title specials are appended to the master special string. Without titles the
            // master special alone remains.
            special = unitDatas.special + s1 + s2;
        }

        public void ChangeDivine()
        {
            // -1 marks a slot with no title; ChangeDivine(int,int) replaces it with the master
            // value.
            List<int> ss = HDDataSetDef.SetInitialize<int>(HDDataSetDef.UNITDATA_DIVINE, -1);
            List<TitleDataSet> lst = GameDatas.Instance.userData.titelData;
            for (int ii = 0; ii < title.Count; ii++)
            {
                TitleDataSet tds = lst.Find(delegate(TitleDataSet tit) { return tit.index == title[ii].index; });
                if (tds != null)
                    ss[ii] = tds.divine;
            }
            // 自身にも反映
            ChangeDivine(ss[0], ss[1]);
        }
        public void ChangeDivine(int d1, int d2)
        {
            // Each divine slot takes its title's value or falls back to the master slot at the
            // same position.
            if (d1 == -1)
                divine[0] = unitDatas.divine[0];
            else
                divine[0] = d1;
            if (d2 == -1)
                divine[1] = unitDatas.divine[1];
            else
                divine[1] = d2;
        }

        /// <summary>
        /// ステータスパネルに表示させる指定位置のスキル値を指定
        /// </summary>
        public void SetPanelValueAtt(int stidx, float val)
        {
            // Appends ";value" with one decimal to an existing panel entry, in the same form as
            // "V006;1.5".
            battle.panelAtt[stidx] += ";" + val.ToString("0.0");
        }


        /// <summary>
        /// ステータスパネルに表示させる指定位置のスキル値を指定
        /// </summary>
        public void SetPanelValueDef(int stidx, float val)
        {
            battle.panelDef[stidx] += ";" + val.ToString("0.0");
        }

        /// <summary>
        /// ステータスパネルに表示させる指定位置のスキル値を指定
        /// </summary>
        public void SetPanelValueEnv(int stidx, float val)
        {
            battle.panelEnv[stidx] += ";" + val.ToString("0.0");
        }

        public void SetCheckAttackSkill(
            List<bool> enableEffect, HDDataSetDef.ENUMCHECKATTACKSKILL chkatt)
        {
            // Rebuilt from scratch on every call. enableEffect must not be longer than
            // STRCHECKATTACKSKILL.
            battle.CheckAttackSkill = HDDataSetDef.SetInitialize<bool>(HDDataSetDef.STRCHECKATTACKSKILL.Count, false);
            for (int ii = 0; ii < enableEffect.Count; ii++)
            {
                battle.CheckAttackSkill[ii] = enableEffect[ii];
            }
            // A non-negative chkatt is forced on regardless of enableEffect.
            if ((int)chkatt > -1)
               battle.CheckAttackSkill[(int)chkatt] = true;
        }

        public List<TacticsData> GetTacticsData()
        {
            // Works on a copy, so the stored tactics list is not filtered.
            List<TacticsData> ret = tactics.ToList().FindAll(delegate (TacticsData a) { return a.id != HDDataSetDef.NULL; });

            return ret;
        }
        public SkillsControl SkillIntegrate()
        {
            SkillsControl skill = skills.skills.SkillIntegrate();

            // Sorts the integrated controller that SkillIntegrate returns, not the unit's own
            // skills.skills.
            skill.Sort();

            return skill;
        }

        public void InitBattle()
        {
            battle.Init();
        }
        //全ステータスリフレッシュ
        public List<int> GetStatusRefresh(int dominion)
        {
            // Base stats are reset before the skill calculation so it starts from master values
            // each time. This variant also rebuilds every skill first.
            SetStatusBasic();
            SetBaseSkill(unitDatas, dominion);
            skills.skills.StatusExecCalcBase(this);
            return GetStatusReturn();
        }

        public List<int> GetStatus()
        {
            // As GetStatusRefresh, but uses the skills already registered.
            SetStatusBasic();
            skills.skills.StatusExecCalcBase(this);
            return GetStatusReturn();
        }
        public List<int> GetStatusReturn()
        {
            // Fixed order: POW, DEF, SPD, WIS, MAXHP, HP.
            List<int> ret = new List<int>();
            ret.Add(POW);
            ret.Add(DEF);
            ret.Add(SPD);
            ret.Add(WIS);
            ret.Add(MAXHP);
            ret.Add(HP);
            return ret;
        }

        //全ステータス読み込み用
        public void SetBaseSkill(UnitDataSet udSet, int dominion)
        {
            // Everything is cleared first, so each call rebuilds the full skill set in a fixed
            // order.
            skills.Clear();//特技初期処理！！！
            SetAttackSkill(dominion);
            SetBaseSkillBase(udSet.skillBase, dominion);
            SetBaseTrick(udSet.trick, dominion);
            // Titles and equipment come from this unit, not from udSet. Leader skills are added
            // only by SetLeaderSkill.
            SetSkillTitleAll();
            SetSkillEquipAll();
            // The batch steps run after every skill is registered.
            skills.SetSkillBaseAll();
            skills.SetSkillTypeAll();
        }
        /// <summary>
        /// リーダー特技の設定
        /// </summary>
        public void SetLeaderSkill(int dominion)
        {
            // Leader skills are registered in Base mode and are not part of SetBaseSkill.
            foreach (SkillData sd in unitDatas.leader)
            {
                SetSkillData(sd, dominion, (int)SkillBase.SkillMode.Base, -1);
            }
        }

        /// <summary>
        /// 装備詰め替え
        /// </summary>
        public void SetEquip(int equipIndex, ItemDataSet ids)
        {
            // Replaces the slot directly. Unlike the int overload it does not check the type, does
            // not remove the old item's skills and does not touch equips counts.
            if (equip.Count > equipIndex) // データ入替
            {
                if (null != ids)
                {
                    EquipData ed = new EquipData();
                    ed.Set(ids);
                    equip[equipIndex] = ed;
                    SetSkillEquip(equipIndex, ed);
                }
            }
        }
        /// <summary>
        /// 装備変更時はユニットの装備と装備データのマッチと、SkillExecの処理が必要になる為注意
        /// </summary>
        public int SetEquip(int equipIndex, int itemIndex)
        {
            int itemdatabeforeidx = HDDataSetDef.NONINDEX;
            if (equip.Count > equipIndex) // データ入替
            {
                // Accepted only when the item exists, its equipType matches the slot's equipID,
                // and it has a free copy (max - equips > 0).
                ItemDataSet ids = item.Find(delegate(ItemDataSet ids1) { return ids1.index == itemIndex; });
                ItemDataSet mds = ids;
                if (null != ids && equip[equipIndex].equipID == mds.equipType.id && (mds.max - mds.equips) > 0)
                {
                    // 装備中の装備をはずす
                    itemdatabeforeidx = RemoveEquip(equipIndex);
                    EquipData ed = new EquipData();
                    ed.Set(mds);
                    equip[equipIndex] = ed;
                    SetSkillEquip(equipIndex, ed);
                    // One more copy of the item is counted as equipped. RemoveEquip decrements it.
                    ids.equips++;
                }
            }
            // The removed item's index when a swap happened, otherwise NONINDEX.
            return itemdatabeforeidx;
        }

        /// <summary>
        /// 装備を外して、外した装備のインデックスを返す
        /// </summary>
        public int RemoveEquip(int equipIndex)
        {
            int ret = -1;
            // An empty slot returns -1.
            if (equip[equipIndex] != null && equip[equipIndex].index > -1)
            {
                // The index is returned even when the item is not found, in which case the slot is
                // left as it was.
                ret = equip[equipIndex].index;
                ItemDataSet ids = item.Find(delegate(ItemDataSet ids1) { return ids1.index == ret; });
                if (null != ids)
                {
                    DelSkillEquip(equipIndex);
                    equip[equipIndex] = new EquipData();
                    // The emptied slot keeps the master equipment type, so later SetEquip calls
                    // still check against it.
                    equip[equipIndex].equipID = unitDatas.equipID[equipIndex];
                    ids.equips--;
                }
            }
            return ret;
        }

        /// <summary>
        /// 全装備を外して、外した装備のインデックスを返す
        /// </summary> 
        public List<int> RemoveEquipAll()
        {
            // Two entries, matching the two equipment slots. Empty slots stay NONINDEX.
            List<int> ret = HDDataSetDef.SetInitialize<int>(2, HDDataSetDef.NONINDEX);
            for (int ii = 0; ii < equip.Count; ii++)
            {
                int r;
                if ((r = RemoveEquip(ii)) > -1)
                {
                    ret[ii] = r;
                }
            }
            return ret;
        }

        /// <summary>
        /// ステータス・特技 リセット
        /// </summary>
        public void SetStatusBasic()
        {
            // Only the four combat stats are reset. HP is derived separately by the hp getter.
            status.pow = unitDatas.basic.pow;
            status.def = unitDatas.basic.def;
            status.spd = unitDatas.basic.spd;
            status.wis = unitDatas.basic.wis;
        }

        /// <summary>
        /// ステータス・特技 リフレッシュ
        /// </summary>
        public void SetStatusAll()
        {
            // Recalculates stats from the skills already registered.
            skills.skills.StatusExecCalc(this);
        }

        /// <summary>
        /// バトルステータス・特技 リフレッシュ
        /// </summary>
        public void SetBattleStatus2(DivisionData divFrom, DivisionData divTo)
        {
            skills.skills.Status2ExecCalc(divFrom, divTo, this);
        }
        /// <summary>
        /// バトルステータス・特技 リフレッシュ
        /// </summary>
        public void SetBattleStatusAll(DivisionData divFrom, DivisionData divTo)
        {
            skills.skills.BattleStatusExecCalc(divFrom, divTo, this);
        }

        /// <summary>
        /// 地形効果
        /// </summary>
        public int GetGeographEffect(bool j019)
        {
            // Terrain effect for this unit's tribe, looked up by the game data.
            return gamedata.GetGeographEffect(tribe, j019);
        }

        /// <summary>
        /// 曜日補正
        /// </summary>
        public int GetWeekCorrection()
        {
            // The weekly correction uses the divine slots that titles may have replaced.
            return gamedata.weekTime.GetWeekCorrection(divine);
        }

        public int GetCurseCorrection()
        {
            // A percentage: 90 while H105 is active, otherwise 100.
            if (battle.CalcH105 > 0)
                return 100 - 10;
            return 100;
        }

        public bool CheckFriendlyAttack()
        {
            // Needs H106 of 2 or more. BTL_CheckEvade already reacts to 1. The result is also
            // stored on the battle state.
            bool ret = battle.CalcH106 >= 2;
            battle.friendly = ret;
            return ret;
        }

        /// <summary>
        /// イニシアチブ値を設定
        /// </summary>
        public void SetInitiative()
        {
            // Speed plus two rolls in [0, spd+5). For example, spd 10 gives an initiative of 10 to
            // 38.
            battle.initiative = status.spd + UnityEngine.Random.Range(0, status.spd + 5) + UnityEngine.Random.Range(0, status.spd + 5);
        }

        public void SetExecActiveAll()
        {
            skills.skills.SetExecActiveAll();
        }

        /// <summary>
        /// 初期役職のスキル固定
        /// </summary>
        public void LockExecActiveBase(int cnt)
        {
            // Locks the first cnt base skills. Empty ids are skipped, and the loop stops at the
            // first base skill that is not active.
            for (int ii = 0; ii < cnt && ii < unitDatas.skillBase.Count; ii++)
            {
                if (unitDatas.skillBase[ii].id != HDDataSetDef.NULL)
                {
                    SkillBase sb = skills.skills.GetSkillIdActive(unitDatas.skillBase[ii].id);
                    if (sb == null)
                        break;
                    sb.LockExecActive();
                }
            }
        }

        public void SetStandby(int no)
        {
            standby = no;
        }

        /// <summary>
        /// Rank encodes tier and grade: rank / 3 is the tier and rank % 3 the grade 0–2. For
        /// example, rank 7 is tier 2, grade 1.
        /// </summary>
        public int GetRankGradeNow()
        {
            // 階級は0-2
            return rank % 3;
        }

        public int CheckRankUpCost()
        {
            // For example, rank 4 (tier 1, grade 1) costs 100 + (4*50)*2 = 500 and rank 0 costs
            // 350. Grade 2 gives -1.
            return GetRankGradeNow() < 2 ? (100 + ((5 - rank / 3) * 50) * (GetRankGradeNow() + 1)) : -1;
        }
        public bool SetRankUp()
        {
            bool ret = false;
            int ru = CheckRankUpCost();
            // Spends valor, raises rank by one and recomputes the experience cap. It never moves
            // past grade 2, because the cost is then -1.
            if (ru > -1 && valor >= ru)
            {
                valor -= ru;
                rank++;
                GetMaxLevel();
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 成長上限取得
        /// 上限レベルは100＋（職階3段毎に10）＋（階級毎に25）
        /// </summary>
        /// <returns>growth 成長値</returns>
        public int GetMaxLevel()
        {
            // Flags[149] equal to 1 fixes the cap at 3610, which GetLevel turns into level 20.
            if (GameDatas.Instance.userData.Flags[149] == 1)
            {
                return growth = 3610;
            }
            // For example, rank 4 gives 100 + 10 + 25 = 135, so growth is 134^2*10 = 179560.
            int maxLvl = 100 + (rank/3) * 10 + (rank % 3) * 25;
            return growth = ((maxLvl - 1) * (maxLvl - 1)) * 10;

        }

        /// <summary>
        /// battle作り直し
        /// </summary>
        public void CreateBattle()
        {
            // Discards all per-battle state, including Calc* counters and panels.
            _battle = new UnitDataBattle();
        }

        /// <summary>
        /// 倍率の代入。
        /// </summary>
        public void SetMagnitude(float m)
        {
            // magnitude is only stored here; nothing else in this class reads it.
            magnitude = m;
        }

    }

}

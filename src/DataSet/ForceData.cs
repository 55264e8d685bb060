using System;
using System.Collections.Generic;
using UnityEngine;

namespace DataSet {
    /// <summary>
    /// Serializable state of one force, kept in private fields with public properties in front.
    /// Most getters repair what they read: they clamp numbers to HDDataSetDef ranges, or replace
    /// nulls with defaults. They write the repaired value back into the field, so a read also
    /// corrects the stored data. The setters store whatever they are given.
    /// </summary>
    [Serializable]
    public class ForceData : ICloneable {
        #region メンバ変数定義
        [SerializeField]
        private int _index;
        [SerializeField]
        private string _name;
        [SerializeField]
        private List<string> _ensign;
        [SerializeField]
        private List<int> _medals;
        [SerializeField]
        private List<int> _ingot;
        [SerializeField]
        private int _exp;
        [SerializeField]
        private List<int> _budget;
        [SerializeField]
        private List<int> _payment;
        [SerializeField]
        private List<ResultInfo> _result;
        [SerializeField]
        private List<MissionInfo> _missions;
        [SerializeField]
        private DomesticData _domestic;
        [SerializeField]
        private List<ResourceData> _resource;

        [SerializeField]
        public int killing { get; set; }
        [SerializeField]
        public List<int> resultNow { get; set; }
        public int labExp { get; set; }
        public List<int> labLevels { get; set; }
        public List<bool> labOpens { get; set; }
        #endregion

        #region プロパティ
        public int index {
            // Clamps to the range NONINDEX to MAXINDEX and stores the result, so an out-of-range
            // value loaded from data is fixed the first time it is read.
            get => _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index));
            set { _index = value; }
        }

        public string name {
            // A null name becomes HDDataSetDef.NULL, and that value is stored.
            get => _name = (_name != null) ? _name : HDDataSetDef.NULL;
            set { _name = value; }
        }

        public List<string> ensign {
            // A list that already exists keeps its length, and only its null entries are replaced.
            // A null list is rebuilt at the default size. The same list object is returned, so
            // callers edit the stored data directly.
            get {
                if (_ensign != null) {
                    for (int i = 0; i < _ensign.Count; i++) {
                        _ensign[i] = (_ensign[i] != null) ? _ensign[i] : HDDataSetDef.NULL;
                    }
                } else {
                    _ensign = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_ENSIGN, HDDataSetDef.NULL);
                }
                return _ensign;
            }
            set { _ensign = value; }
        }

        public List<int> medals {
            // Each entry is clamped in place to the range DISMEDALS to MAXMEDALS. IsMedals reads
            // through this getter, so it tests the clamped values.
            get {
                if (_medals != null) {
                    for (int i = 0; i < _medals.Count; i++) {
                        _medals[i] = Math.Min(HDDataSetDef.MAXMEDALS, Math.Max(HDDataSetDef.DISMEDALS, _medals[i]));
                    }
                } else {
                    _medals = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_MEDALS, HDDataSetDef.DISMEDALS);
                }
                return _medals;
            }
            set { _medals = value; }
        }

        public List<int> ingot {
            get {
                if (_ingot != null) {
                    for (int i = 0; i < _ingot.Count; i++) {
                        _ingot[i] = Math.Min(HDDataSetDef.MAXINGOT, Math.Max(HDDataSetDef.DISINGOT, _ingot[i]));
                    }
                } else {
                    _ingot = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_INGOT, HDDataSetDef.DISINGOT);
                }
                return _ingot;
            }
            set { _ingot = value; }
        }

        public int exp {
            // The bounds are cast to int before clamping, and the clamped value is stored.
            get => _exp = Math.Min((int)HDDataSetDef.MAXEXP, Math.Max((int)HDDataSetDef.MINEXP, _exp));
            set { _exp = value; }
        }

        public List<int> budget {
            get {
                if (_budget != null) {
                    for (int i = 0; i < _budget.Count; i++) {
                        _budget[i] = Math.Min((int)HDDataSetDef.MAXBUDGET, Math.Max((int)HDDataSetDef.MINBUDGET, _budget[i]));
                    }
                } else {
                    _budget = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_BUDGET, (int)HDDataSetDef.MINBUDGET);
                }
                return _budget;
            }
            set { _budget = value; }
        }

        public List<int> payment {
            get {
                if (_payment != null) {
                    for (int i = 0; i < _payment.Count; i++) {
                        _payment[i] = Math.Min((int)HDDataSetDef.MAXPAYMENT, Math.Max((int)HDDataSetDef.MINPAYMENT, _payment[i]));
                    }
                } else {
                    _payment = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_PAYMENT, HDDataSetDef.MINPAYMENT);
                }
                return _payment;
            }
            set { _payment = value; }
        }

        public List<ResultInfo> result {
            // The list is created on first read if it is null. Its elements are not checked.
            get => _result = (_result != null) ? _result : HDDataSetDef.SetInitialize<ResultInfo>(HDDataSetDef.ForceData_RESULT);
            set { _result = value; }
        }

        public List<MissionInfo> missions {
            // Unlike the other list properties, this one creates no default. The constructor is
            // what supplies an empty list.
            get => _missions;
            set { _missions = value; }
        }

        public DomesticData domestic {
            // A missing DomesticData is created once and stored, so every later read returns the
            // same instance. There is no setter.
            get { var _d = _domestic ?? new DomesticData(); var res = _d; _domestic = _d; return res; }
        }

        public List<ResourceData> resource {
            // Every read calls MaxLimit on slot 3, so the list must have at least four entries or
            // this getter throws.
            get { _resource = (_resource != null) ? _resource : HDDataSetDef.SetInitialize<ResourceData>(HDDataSetDef.ForceData_RESOURCE); _resource[3].MaxLimit(); return _resource; }
            set { _resource = value; }
        }

        /// <summary>
        /// This value is not held by the instance. It comes from the GameDatas singleton, so Set
        /// and Clone do not copy it.
        /// </summary>
        public FieldMapSaveSet fieldMap => GameDatas.Instance.userData.fieldMap;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// Fills every field with the same defaults the getters would create. resultNow gets 5
        /// zeros, and each of the two lab lists gets 250 entries.
        /// </summary>
        public ForceData() {
            _index = HDDataSetDef.NONINDEX;
            _name = HDDataSetDef.NULL;
            _ensign = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_ENSIGN, HDDataSetDef.NULL);
            _medals = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_MEDALS, HDDataSetDef.DISMEDALS);
            _ingot = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_INGOT, HDDataSetDef.DISINGOT);
            _exp = HDDataSetDef.MINEXP;
            _budget = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_BUDGET, HDDataSetDef.MINBUDGET);
            _payment = HDDataSetDef.SetInitialize(HDDataSetDef.ForceData_PAYMENT, HDDataSetDef.MINPAYMENT);
            killing = 0;
            resultNow = HDDataSetDef.SetInitialize(5, 0);
            labExp = HDDataSetDef.MINLABEXP;
            labLevels = HDDataSetDef.SetInitialize(250, 0);
            labOpens = HDDataSetDef.SetInitialize(250, false);
            _result = HDDataSetDef.SetInitialize<ResultInfo>(HDDataSetDef.ForceData_RESULT);
            _missions = new List<MissionInfo>();
            _domestic = new DomesticData();
            _resource = HDDataSetDef.SetInitialize<ResourceData>(HDDataSetDef.ForceData_RESOURCE);
            _resource[3].MaxLimit();
        }

        public ForceData(ForceData dat) {
            // Copies through Set, so the new instance shares no lists or elements with dat.
            Set(dat);
        }

        public void Set(ForceData dat) {
            // Scalars and the simple lists are read through dat's getters, so they are clamped or
            // repaired in dat before being copied.
            _index = dat.index;
            _name = dat.name;
            _ensign = new List<string>(dat.ensign);
            _medals = new List<int>(dat.medals);
            _ingot = new List<int>(dat.ingot);
            _exp = dat.exp;
            _budget = new List<int>(dat.budget);
            _payment = new List<int>(dat.payment);
            labExp = dat.labExp;
            killing = dat.killing;
            // new List throws on null, so dat's resultNow, labLevels and labOpens must be
            // non-null.
            resultNow = new List<int>(dat.resultNow);
            labLevels = new List<int>(dat.labLevels);
            labOpens = new List<bool>(dat.labOpens);
            _result = new List<ResultInfo>();
            // _result, _missions and _resource are read as raw fields, which skips the lazy
            // defaults, so they must be non-null in dat. Their elements are cloned one by one.
            foreach(ResultInfo r in dat._result) {
                _result.Add((ResultInfo)r.Clone());
            }
            _missions = new List<MissionInfo>();
            foreach (MissionInfo m in dat._missions) {
                _missions.Add((MissionInfo)m.Clone());
            }
            // Read through the getter, so a null domestic in dat is first replaced with a new
            // DomesticData and that is cloned.
            _domestic = (DomesticData)dat.domestic.Clone();
            _resource = new List<ResourceData>();
            foreach(ResourceData res in dat._resource) {
                _resource.Add((ResourceData)res.Clone());
            }
        }
        #endregion

        public object Clone() {
            // MemberwiseClone copies the scalars. Each reference field is then replaced by a fresh
            // copy. Raw fields are read, so values are copied as stored, without clamping.
            ForceData res = (ForceData)MemberwiseClone();
            res._ensign = new List<string>(_ensign);
            res._medals = new List<int>(_medals);
            res._ingot = new List<int>(_ingot);
            res._budget = new List<int>(_budget);
            res._payment = new List<int>(_payment);
            // resultNow is the only field here with a null guard. Every other list must be
            // non-null.
            if (resultNow != null) {
                res.resultNow = new List<int>(resultNow);
            }
            res.labLevels = new List<int>(labLevels);
            res.labOpens = new List<bool>(labOpens);
            res._result = new List<ResultInfo>();
            foreach (ResultInfo r in _result) {
                res._result.Add((ResultInfo)r.Clone());
            }
            res._missions = new List<MissionInfo>();
            foreach (MissionInfo m in _missions) {
                res._missions.Add((MissionInfo)m.Clone());
            }
            res._domestic = (DomesticData)_domestic.Clone();
            res._resource = new List<ResourceData>();
            foreach (ResourceData r in _resource) {
                res._resource.Add((ResourceData)r.Clone());
            }
            return res;
        }

        public int GetLabLevel() {
            // Integer division by 10 comes before the square root, which is truncated, and one is
            // added. For example, labExp 95 gives 9, sqrt 3, level 4. labExp 0 gives level 1, and
            // 1000 gives 11.
            return (int)Math.Sqrt((float)(labExp / 10)) + 1;
        }

        public bool IsMedals(int n) {
            // True when slot n holds a value of zero or more. An n outside the list throws.
            return (medals[n] >= 0);
        }

        public void GetResourceAdd() {
            // For each material index i, resource[i] computes its add from the matching city's
            // rank and coefficient. Both resource and domestic.city need at least as many entries
            // as STRMATERIAL.
            for (int i = 0; i < HDDataSetDef.STRMATERIAL.Count; i++) {
                resource[i].GetAdd(domestic.city[i].rank, domestic.city[i].baseCountValueCof,i);
            }
        }

        public void TurnEnd() {
            // add must be refreshed before it is applied, or the previous turn's value would be
            // added. Only slots 0 to 3 are applied.
            GetResourceAdd();
            resource[0].now += resource[0].add;
            resource[1].now += resource[1].add;
            resource[2].now += resource[2].add;
            resource[3].now += resource[3].add;
        }

        public void InitLab() {
            // Resets the lab lists and refills medals with 41 entries of -1 through the setter.
            // labExp is left as it is.
            labLevels = HDDataSetDef.SetInitialize(250, 0);
            labOpens = HDDataSetDef.SetInitialize(250, false);
            medals = HDDataSetDef.SetInitialize(41, -1);
        }

        public void InitResource() {
            for(int i = 0; i < resource.Count; i++) {
                if (i == 3) {
                    // In slot 3, MaxLimit runs before InitLimit. Each resource read also passes
                    // through the getter, which calls MaxLimit on slot 3 again.
                    resource[3].MaxLimit();
                }
                resource[i].InitLimit();
            }
        }
    }
}

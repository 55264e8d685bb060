/*
 * Holds one battleship's record: index, name, level, experience, cost, stats, HP, skills and its
 * UnitDataSet. Each property getter repairs its field on read, clamping numbers into their
 * HDDataSetDef range or replacing a null reference with a new default, then stores the repaired
 * value. Set and Clone both give the copy its own nested objects and skill list. Heal and Full
 * forward to the HPMP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DataSet
{
    [Serializable]
    public class BattleShipData : ICloneable
    {//戦艦データ(BattleShipStatus)
        [SerializeField] UnitDataSet _unitDatas;
        public UnitDataSet unitDatas
        {
            // Creates the set on first access, so an instance whose set is missing still returns
            // one.
            get { if (_unitDatas == null) _unitDatas = new UnitDataSet(); return _unitDatas; }
            set { _unitDatas = value; }
        }
        [SerializeField] int _index; public int index { get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); } set { _index = value; } }
        [SerializeField] int _units; public int units { get { return _units = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _units)); } set { _units = value; } }
        [SerializeField] string _name; public string name { get { return _name = _name != null ? _name : HDDataSetDef.NULL; } set { _name = value; } }
        [SerializeField] int _dominion; [SerializeField] public int dominion { get { return _dominion = Math.Min(HDDataSetDef.MAXDOMINION, Math.Max(HDDataSetDef.MINDOMINION, _dominion)); } set { _dominion = value; } }
        /// <summary>
        /// Without [SerializeField], this private field is not saved by Unity's serializer.
        /// </summary>
        int _position; public int position { get { return _position = Math.Min(HDDataSetDef.MAXPOSITION, Math.Max(HDDataSetDef.NONPOSITION, _position)); } set { _position = value; } }
        [SerializeField] int _level; public int level { get { return _level = Math.Min(HDDataSetDef.MAXLEVEL, Math.Max(HDDataSetDef.MINLEVEL, _level)); } set { _level = value; } }
        [SerializeField] int _exp; public int exp { get { return _exp = Math.Min(HDDataSetDef.MAXEXP, Math.Max(HDDataSetDef.MINEXP, _exp)); } set { _exp = value; } }
        [SerializeField] int _cost; public int cost { get { return _cost = Math.Min(HDDataSetDef.MAXCOST, Math.Max(HDDataSetDef.MINCOST, _cost)); } set { _cost = value; } }
        [SerializeField] AbilityData _status; public AbilityData status { get { return _status = _status != null ? _status : new AbilityData(); } set { _status = value; } }
        [SerializeField] HPMP _hp; public HPMP hp { get { return _hp = _hp != null ? _hp : new HPMP(); } set { _hp = value; } }
        [SerializeField] List<SkillData> _shipSkill; public List<SkillData> shipSkill { get { return _shipSkill = _shipSkill != null ? _shipSkill : HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.BATTLESHIPDATA_SHIPSKILL); } set { _shipSkill = value; } }
        public BattleShipData()
        {
            _unitDatas = new UnitDataSet();
            _index = HDDataSetDef.NONINDEX;
            _units = HDDataSetDef.NONINDEX;
            _name = HDDataSetDef.NULL;
            _dominion = HDDataSetDef.MINDOMINION;
            // Starts at MINPOSITION, while the getter's lower bound is NONPOSITION.
            _position = HDDataSetDef.MINPOSITION;
            _level = HDDataSetDef.MINLEVEL;
            _exp = HDDataSetDef.MINEXP;
            _cost = HDDataSetDef.MINCOST;
            _status = new AbilityData();
            _hp = new HPMP();
            _shipSkill = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.BATTLESHIPDATA_SHIPSKILL);
        }
        public BattleShipData(BattleShipData dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Reads dat's nested fields directly rather than through the lazy getters, so dat's
        /// unitDatas, status, hp and shipSkill must be non-null. Each of them is cloned so the two
        /// ships hold separate instances. Scalars are read through the getters and are therefore
        /// clamped.
        /// </summary>
        public void Set(BattleShipData dat)
        {
            _unitDatas = (UnitDataSet)dat._unitDatas.Clone();
            _index = dat.index;
            _units = dat.units;
            _name = dat.name;
            _dominion = dat.dominion;
            _position = dat.position;
            _level = dat.level;
            _exp = dat.exp;
            _cost = dat.cost;
            _status = (AbilityData)dat._status.Clone();
            _hp = (HPMP)dat._hp.Clone();
            _shipSkill = new List<SkillData>();
            foreach (SkillData skill in dat._shipSkill)
            {
                _shipSkill.Add((SkillData)skill.Clone());
            }
        }

        /// <summary>
        /// MemberwiseClone copies the scalars unclamped, including position; the nested objects and
        /// each skill are then cloned one by one so the copy holds its own instances.
        /// </summary>
        public object Clone()
        {
            BattleShipData clone = (BattleShipData)MemberwiseClone();
            clone._unitDatas =(UnitDataSet)_unitDatas.Clone();
            clone._status = (AbilityData)_status.Clone();
            clone._hp = (HPMP)_hp.Clone();
            clone._shipSkill = new List<SkillData>();
            foreach (SkillData skill in _shipSkill)
            {
                clone._shipSkill.Add((SkillData)skill.Clone());
            }
            return clone;
        }

        /// <summary>
        /// Passes per to HPMP.Heal and returns its result; the lazy hp getter supplies an HPMP if
        /// none is set.
        /// </summary>
        public int Heal(float per)
        {
            return hp.Heal(per);
        }
        public void Full()
        {
            hp.Full();
        }
    }
}

/*
 * Holds one division's editable settings: a list index, a unique string, leader, target, member
 * list, strategy, state and tactics. Most numeric getters clamp their field into an HDDataSetDef
 * range and store the clamped value back, so a bad serialized value is corrected the first time it
 * is read. Set copies from a DivisionData and takes fresh copies of its divs array and tactics,
 * and Clone makes the same kind of independent copy of this object.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DataSet
{
    [Serializable]
    public class DivisionDataTemp : ICloneable
    {
        [SerializeField]
        private int _listIndex;

        [SerializeField]
        private string _unique;

        [SerializeField]
        private int _leader;

        [SerializeField]
        private int _target;

        [SerializeField]
        private int[] _divs;

        [SerializeField]
        private int _strategy;

        [SerializeField]
        private int _state;

        [SerializeField]
        private TacticalData _tactics;

        public int listIndex
        {
            get { return _listIndex; }
            set { _listIndex = value; }
        }

        public string unique
        {
            get
            {
                // A null field becomes HDDataSetDef.NULL, and every ASCII '=' becomes the
                // full-width '＝'. Both results are written back, so later reads return the same
                // string.
                _unique = _unique ?? HDDataSetDef.NULL;
                _unique = _unique.Replace('=', '＝');
                return _unique;
            }
            set { _unique = value; }
        }

        public int leader
        {
            // Clamps to [NONLEADER, MAXLEADER] and saves the result. Target, strategy and state
            // use the same pattern with their own bounds.
            get { return _leader = Math.Min(HDDataSetDef.MAXLEADER, Math.Max(HDDataSetDef.NONLEADER, _leader)); }
            set { _leader = value; }
        }

        public int target
        {
            get { return _target = Math.Min(HDDataSetDef.MAXTARGET, Math.Max(HDDataSetDef.MINTARGET, _target)); }
            set { _target = value; }
        }

        public int[] divs
        {
            // If the array is missing, it is rebuilt with DIVISIONDATA_DIVS entries set to
            // NONINDEX, which matches the constructor default.
            get { return _divs = _divs ?? HDDataSetDef.SetInitialize(HDDataSetDef.DIVISIONDATA_DIVS, HDDataSetDef.NONINDEX).ToArray(); }
            set { _divs = value; }
        }

        public int strategy
        {
            get { return _strategy = Math.Min(HDDataSetDef.MAXSTRATEGY, Math.Max(HDDataSetDef.MINSTRATEGY, _strategy)); }
            set { _strategy = value; }
        }

        public int state
        {
            get { return _state = Math.Min(HDDataSetDef.MAXSTATE, Math.Max(HDDataSetDef.MINSTATE, _state)); }
            set { _state = value; }
        }

        public TacticalData tactics
        {
            get
            {
                if(_tactics == null) { _tactics = new TacticalData(); }
                return _tactics;
            }
            set { _tactics = value; }
        }

        //*---------コンストラクタ---------*//

        public DivisionDataTemp()
        {
            _unique = HDDataSetDef.NULL;
            _leader = HDDataSetDef.NONLEADER;
            _target = HDDataSetDef.MINTARGET;
            _divs = HDDataSetDef.SetInitialize(HDDataSetDef.DIVISIONDATA_DIVS, HDDataSetDef.NONINDEX).ToArray();
            _strategy = HDDataSetDef.MINSTRATEGY;
            _state = HDDataSetDef.MINSTATE;
            _tactics = new TacticalData();
        }

        public DivisionDataTemp(DivisionData dat)
        {
            Set(dat);
        }

        /// <summary>
        /// listIndex is not copied, so it keeps its previous value. When called from the copying
        /// constructor, that value is 0.
        /// </summary>
        public void Set(DivisionData dat)
        {
            _unique = dat.unique;
            _leader = dat.leader;
            _target = dat.target;
            _divs = (int[])dat.divs.Clone();
            _strategy = dat.strategy;
            _state = dat.state;
            _tactics = (TacticalData)dat.tactics.Clone();
        }

        public object Clone()
        {
            // MemberwiseClone would share the array and the tactics object, so both are replaced
            // with their own copies. Strings are immutable and can stay shared.
            DivisionDataTemp dat = (DivisionDataTemp)MemberwiseClone();
            dat._divs = (int[])_divs.Clone();
            dat._tactics = (TacticalData)_tactics.Clone();
            return dat;
        }
    }
}

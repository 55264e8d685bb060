/*
 * Describes one domestic skill: index, id, name, a release flag and its list of SkillData effects.
 * Getters normalize on read and write the result back to the field: they clamp the index and
 * replace null strings with HDDataSetDef.NULL. Set and Clone both rebuild the effects list from
 * cloned entries, so the copy and the source never share a SkillData.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataSet
{
    [Serializable]
    public class DomesticSkillDataSet : ICloneable
    {
        [UnityEngine.SerializeField]
        private int _index;

        [UnityEngine.SerializeField]
        private string _id;

        [UnityEngine.SerializeField]
        private string _name;

        [UnityEngine.SerializeField]
        private bool _release;

        [UnityEngine.SerializeField]
        private List<SkillData> _effects;

        public int index
        {
            // Clamps into [NONINDEX, MAXINDEX] and stores the result, so an out-of-range
            // serialized value is corrected on first read.
            get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); }
            set { _index = value; }
        }

        public string id
        {
            get { return _id = _id ?? HDDataSetDef.NULL; }
            set { _id = value; }
        }

        public string name
        {
            get { return _name = _name ?? HDDataSetDef.NULL; }
            set { _name = value; }
        }

        public bool release
        {
            get { return _release; }
            set { _release = value; }
        }

        public List<SkillData> effects
        {
            // A null list is replaced by the DOMESTICSKILLDATASET_EFFECTS default entries, the
            // same default the constructor uses.
            get { return _effects = _effects ?? HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.DOMESTICSKILLDATASET_EFFECTS); }
            set { _effects = value; }
        }

        //*---------コンストラクタ---------*//

        public DomesticSkillDataSet()
        {
            _index = HDDataSetDef.NONINDEX;
            _id = HDDataSetDef.NULL;
            _name = HDDataSetDef.NULL;
            _release = false;
            _effects = HDDataSetDef.SetInitialize<SkillData>(HDDataSetDef.DOMESTICSKILLDATASET_EFFECTS);
        }

        public DomesticSkillDataSet(DomesticSkillDataSet dat)
        {
            Set(dat);
        }

        public void Set(DomesticSkillDataSet dat)
        {
            // Reads go through the source's getters, so the copy receives values that are already
            // clamped and null-replaced.
            _index = dat.index;
            _id = dat.id;
            _name = dat.name;
            _release = dat.release;
            _effects = new List<SkillData>();
            foreach(SkillData i in dat._effects)
            {
                _effects.Add((SkillData)i.Clone());
            }
        }

        public object Clone()
        {
            DomesticSkillDataSet dat = (DomesticSkillDataSet)MemberwiseClone();
            dat._effects = new List<SkillData>();
            foreach(SkillData i in _effects)
            {
                dat._effects.Add((SkillData)i.Clone());
            }
            return dat;
        }
    }
}

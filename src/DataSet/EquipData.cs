/*
 * Holds an equipment entry: index, id, name, an equip type id and the possible text. It can be
 * filled from another EquipData or from an ItemDataSet. When filled from an ItemDataSet, the
 * item's equipType supplies both equipID and possible. Getters clamp the numbers, replace null
 * strings with HDDataSetDef.NULL, and save the result into the field.
 */
using LitJson;
using System;
using System.Linq;

namespace DataSet
{
    [Serializable]
    public class EquipData : ICloneable
    {
        [UnityEngine.SerializeField]
        private int _index;

        [UnityEngine.SerializeField]
        private string _id;

        [UnityEngine.SerializeField]
        private string _name;

        [UnityEngine.SerializeField]
        private int _equipID;

        [UnityEngine.SerializeField]
        private string _possible;

        public int index
        {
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

        public int equipID
        {
            // Clamped to [NONID, MAXID]. An id copied from an ItemDataSet was already clamped to
            // the EquipType range and is clamped again here.
            get { return _equipID = Math.Min(HDDataSetDef.MAXID, Math.Max(HDDataSetDef.NONID, _equipID)); }
            set { _equipID = value; }
        }
        public string possible
        {
            get { return _possible = _possible ?? HDDataSetDef.NULL; }
            set { _possible = value; }
        }

        //*---------コンストラクタ---------*//

        public EquipData()
        {
            _index = HDDataSetDef.NONINDEX;
            _id = HDDataSetDef.NULL;
            _name = HDDataSetDef.NULL;
            _equipID = HDDataSetDef.NONID;
            _possible = HDDataSetDef.NULL;
        }

        public EquipData(EquipData dat)
        {
            Set(dat);
        }

        public void Set(EquipData dat)
        {
            _index = dat.index;
            _id = dat.id;
            _name = dat.name;
            _equipID = dat.equipID;
            _possible = dat.possible;
        }

        public void Set(ItemDataSet dat)
        {
            _index = dat.index;
            _id = dat.id;
            _name = dat.name;
            // possible takes the type's name, which EquipType looks up from its id, so it stays in
            // step with equipID.
            _equipID = dat.equipType.id;
            _possible = dat.equipType.name;
        }

        public object Clone()
        {
            // All fields are ints or strings, so the shallow copy is independent.
            return MemberwiseClone();
        }
    }
}

/*
 * Pairs an equipment type id with its display name. The id is clamped into [MINEQUIPTYPEID,
 * MAXEQUIPTYPEID], and the name is read from the STREQUIPTYPENAME table.
 */
using LitJson;
using System;

namespace DataSet
{
    [Serializable]
    public class EquipType : ICloneable
    {
        [UnityEngine.SerializeField]
        private int _id;

        [UnityEngine.SerializeField]
        private string _name;

        public int id
        {
            get { return _id = Math.Min(HDDataSetDef.MAXEQUIPTYPEID, Math.Max(HDDataSetDef.MINEQUIPTYPEID, _id)); }
            set { _id = value; }
        }

        public string name
        {
            // Any value that was set is overwritten on read by the table entry for the clamped id.
            // The table therefore needs an entry for every id in that range.
            get { return _name = HDDataSetDef.STREQUIPTYPENAME[id]; }
            set { _name = value; }
        }

        //*---------コンストラクタ---------*//

        public EquipType()
        {
            _id = HDDataSetDef.MINEQUIPTYPEID;
            _name = HDDataSetDef.NULL;
        }

        public EquipType(EquipType dat)
        {
            Set(dat);
        }

        public void Set(EquipType dat)
        {
            _id = dat.id;
            _name = dat.name;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

/*
 * Holds one divination character's id, name, level and item list as Unity-serialized fields, with
 * getters that repair values on read and store the repaired value back: null strings become
 * HDDataSetDef.NULL, the level is clamped to MINLEVEL..MAXLEVEL, and items to NONINDEX..MAXINDEX.
 * Set and Clone give each copy its own item list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// Class of serializable Divination data.
    /// </summary>
    [System.Serializable]
    public class DiviData : System.ICloneable
    {
        /// <summary>
        /// Divination character identification value.
        /// </summary>
        [SerializeField] private string _id;
        /// <summary>
        /// Divination character name.
        /// </summary>
        [SerializeField] private string _name;
        /// <summary>
        /// Divination character level value.
        /// </summary>
        [SerializeField] private int _level;
        /// <summary>
        /// Divination list of items.
        /// </summary>
        [SerializeField] private List<int> _items;

        public string id
        {
            get { return _id = _id != null ? _id : HDDataSetDef.NULL; }
            set { _id = value; }
        }
        public string name
        {
            get { return _name = _name != null ? _name : HDDataSetDef.NULL; }
            set { _name = value; }
        }
        public int level
        {
            // Writing the clamp back means an out-of-range serialized level is corrected in the
            // field the first time it is read.
            get { return _level = System.Math.Min(HDDataSetDef.MAXLEVEL, System.Math.Max(HDDataSetDef.MINLEVEL, _level)); }
            set { _level = value; }
        }
        public List<int> items
        {
            get
            {
                // Each element is clamped in place, so callers get back the same list object; a
                // null list is replaced by one built by SetInitialize from DIVIDATA_ITEMS and
                // NONINDEX.
                if (_items != null) { for (int i = 0; i < _items.Count; i++) { _items[i] = System.Math.Min(HDDataSetDef.MAXINDEX, System.Math.Max(HDDataSetDef.NONINDEX, _items[i])); } }
                else { _items = HDDataSetDef.SetInitialize(HDDataSetDef.DIVIDATA_ITEMS, HDDataSetDef.NONINDEX); }
                return _items;
            }
            set { _items = value; }
        }

        public DiviData()
        {
            _id = HDDataSetDef.NULL;
            _name = HDDataSetDef.NULL;
            _level = HDDataSetDef.MINLEVEL;
            _items = HDDataSetDef.SetInitialize(HDDataSetDef.DIVIDATA_ITEMS, HDDataSetDef.NONINDEX);
        }
        public DiviData(DiviData dat)
        {
            Set(dat);
        }

        public void Set(DiviData dat)
        {
            // Set reads through the properties, so copied values arrive already repaired; dat must
            // not be null.
            _id = dat.id;
            _name = dat.name;
            _level = dat.level;
            _items = new List<int>(dat.items);
        }

        public object Clone()
        {
            var instance = (DiviData)MemberwiseClone();
            // MemberwiseClone shares the list reference, so a new list keeps the clone's items
            // independent.
            instance._items = new List<int>(_items);
            return instance;
        }
    }
}

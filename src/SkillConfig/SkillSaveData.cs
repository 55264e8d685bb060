/*
 * Holds a flat, serializable copy of one SkillBase's numbers, with its enum values stored as ints,
 * plus an unserialized reference to the source object. SetDataObject fills it from a live skill,
 * while Set and Clone copy another entry.
 */
using System;
using UnityEngine;
using Ionic.Zlib;


namespace SkillConfig
{
	[Serializable]
    public class SkillSaveData : System.ICloneable
    {
        /// <summary>
        /// Not serialized, so it is null after loading; the data getter then stores and returns a
        /// new empty object, so data never returns null.
        /// </summary>
        [NonSerialized]
        private object _data;
        [SerializeField]
        public int power;
        [SerializeField]
        public int count;
        [SerializeField]
        public int dominion;
        [SerializeField]
        public int index;
        [SerializeField]
        public bool execActive;
        [SerializeField]
        public int type;
        [SerializeField]
        public int mode;
        [SerializeField]
        public int timing;

        // アクセサ
		public object data { get { return _data = (this._data != null)? this._data :  new object(); }
				private set { this._data = value; } }
		public int Power { get { return this.power; } }
		public int Count { get { return this.count; } }
		public int Dominion { get { return this.dominion; } }
		public int Index { get { return this.index; } }

		/// <summary>
		/// Defaults: dominion and index are -1, execActive is true, and the rest are zero.
		/// </summary>
		public SkillSaveData()
		{
			this._data     = new object();
			this.power     = 0;
			this.count     = 0;
			this.dominion  = -1;
			this.index     = -1;
			this.execActive= true;
			this.type      = 0;
			this.mode      = 0;
			this.timing    = 0;
		}
		public SkillSaveData(object o)
		{
			SetDataObject(o);
		}
		public SkillSaveData(SkillSaveData dat)
		{
			this.Set(dat);
		}

		/// <summary>
		/// Copies through the data getter, so a null source data becomes one new empty object
		/// shared by both entries.
		/// </summary>
		public void Set(SkillSaveData dat)
		{
			this._data      = dat.data;
			this.power      = dat.power;
			this.count      = dat.count;
			this.dominion   = dat.dominion;
			this.index      = dat.index;
			this.execActive = dat.execActive;
			this.type       = dat.type;
			this.mode       = dat.mode;
			this.timing     = dat.timing;
		}

		/// <summary>
		/// o must be a SkillBase, or the casts throw.
		/// </summary>
		public void SetDataObject(object o)
		{
			this.data       = o;
			this.power      = ((SkillBase)o).power;
			this.count      = ((SkillBase)o).count;
			this.dominion   = ((SkillBase)o).dominion;
			this.index      = ((SkillBase)o).index;
			this.execActive = ((SkillBase)o).execActive;
			this.type       = (Int32)((SkillBase)o).type;
			this.mode       = (Int32)((SkillBase)o).mode;
			this.timing     = (Int32)((SkillBase)o).timing;
		}

        [System.Runtime.Serialization.OnDeserializedAttribute]
        internal void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
        }

		/// <summary>
		/// Shallow copy: the clone shares the same data reference.
		/// </summary>
		public object Clone()
		{
			return (SkillSaveData)this.MemberwiseClone();
		}
    }



}

/*
 * Adds a clamped hp stat to the four AbilityData stats, with helpers to copy, fill, add to and
 * divide the whole set. Reading hp clamps the stored field into [MINHP, MAXHP] and writes the
 * clamped value back, while writing hp stores the raw value.
 */
using System;
using UnityEngine;

namespace DataSet
{
    [Serializable]
    public class AbilityBase : AbilityData, ICloneable
    {
        [SerializeField] int _hp;
        public int hp
        {
            get { return _hp = Math.Min(HDDataSetDef.MAXHP, Math.Max(HDDataSetDef.MINHP, _hp)); }
            set { _hp = value; }
        }

        public AbilityBase() : base()
        {
            _pow = HDDataSetDef.MINPOW;
            _def = HDDataSetDef.MINPOW;
            _spd = HDDataSetDef.MINPOW;
            _wis = HDDataSetDef.MINPOW;
            _hp = HDDataSetDef.MINHP;
        }
        public AbilityBase(AbilityBase dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Copies through the getters, so the result holds clamped values even if dat stored
        /// out-of-range ones.
        /// </summary>
        public void Set(AbilityBase dat)
        {
            _pow = dat.pow;
            _def = dat.def;
            _spd = dat.spd;
            _wis = dat.wis;
            _hp = dat.hp;
        }
        /// <summary>
        /// Stores val unclamped in all five fields, so an out-of-range val stays until the next
        /// read clamps it.
        /// </summary>
        public void Set(int val)
        {
            _pow = val;
            _def = val;
            _spd = val;
            _wis = val;
            _hp = val;
        }

        public void Set(int pw, int df, int sp, int ws, int h)
        {
            _pow = pw;
            _def = df;
            _spd = sp;
            _wis = ws;
            _hp = h;
        }

        public void AddAll(int p, int d, int s, int w, int h)
        {
            Add(p, d, s, w);
            AddHp(h);
        }

        /// <summary>
        /// hp += val reads the clamped hp, adds, and stores the raw sum; at MAXHP, adding 10 stores
        /// MAXHP + 10, which the next read clamps back.
        /// </summary>
        public void AddHp(int val)
        {
            hp += val;
        }


        /// <summary>
        /// Integer division on the raw fields truncates toward zero, so 7 / 2 gives 3; a val of 0
        /// throws DivideByZeroException.
        /// </summary>
        public void DivAll(int val)
        {
            _pow /= val;
            _def /= val;
            _spd /= val;
            _wis /= val;
            _hp /= val;
        }

        public override object Clone()
        {
            return (AbilityBase)MemberwiseClone();           
        }
    }
}

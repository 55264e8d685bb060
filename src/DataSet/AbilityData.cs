/*
 * Holds four combat stats (pow, def, spd, wis), each clamped on read to [MINPOW, MAXPOW], with
 * helpers to copy, add, scale and floor them. Every getter writes its clamped value back into the
 * field, while setters store the raw value. Helpers that go through the properties, such as pow +=
 * val, therefore start from a clamped value and leave a raw result that the next read clamps.
 * AbilityBase extends this class with hp and overrides Clone.
 */
using System;
using UnityEngine;

namespace DataSet
{
    [Serializable]
    public class AbilityData : ICloneable
    {//能力値ベース
        [SerializeField] protected int _pow;
        public int pow
        {
            get { return _pow = Math.Min(HDDataSetDef.MAXPOW, Math.Max(HDDataSetDef.MINPOW, _pow)); }
            set { _pow = value; }
        }
        [SerializeField] protected int _def;
        public int def
        {
            get { return _def = Math.Min(HDDataSetDef.MAXPOW, Math.Max(HDDataSetDef.MINPOW, _def)); }
            set { _def = value; }
        }
        [SerializeField] protected int _spd;
        public int spd
        {
            get { return _spd = Math.Min(HDDataSetDef.MAXPOW, Math.Max(HDDataSetDef.MINPOW, _spd)); }
            set { _spd = value; }
        }
        [SerializeField] protected int _wis;
        public int wis
        {
            get { return _wis = Math.Min(HDDataSetDef.MAXPOW, Math.Max(HDDataSetDef.MINPOW, _wis)); }
            set { _wis = value; }
        }

        public AbilityData()
        {
            _pow = HDDataSetDef.MINPOW;
            _def = HDDataSetDef.MINPOW;
            _spd = HDDataSetDef.MINPOW;
            _wis = HDDataSetDef.MINPOW;
        }
        public AbilityData(AbilityData dat)
        {
            Set(dat);
        }
        public AbilityData(AbilityBase dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Reads the source through its getters, so the copied values are always clamped.
        /// </summary>
        public void Set(AbilityData dat)
        {
            _pow = dat.pow;
            _def = dat.def;
            _spd = dat.spd;
            _wis = dat.wis;
        }
        public void Set(AbilityBase dat)
        {
            _pow = dat.pow;
            _def = dat.def;
            _spd = dat.spd;
            _wis = dat.wis;
        }

        /// <summary>
        /// MemberwiseClone is enough here because all state is int fields; the method is virtual so
        /// AbilityBase can override it.
        /// </summary>
        public virtual object Clone()
        {
            return (AbilityData)MemberwiseClone();           
        }

        public void Add(AbilityData dat)
        {
            AddPow(dat.pow);
            AddDef(dat.def);
            AddSpd(dat.spd);
            AddWis(dat.wis);
        }

        public void Add(int pw, int df, int sd, int ws)
        {
            AddPow(pw);
            AddDef(df);
            AddSpd(sd);
            AddWis(ws);
        }

        public void AddAll(int val)
        {
            AddPow(val);
            AddDef(val);
            AddSpd(val);
            AddWis(val);
        }

        public void AddPow(int val)
        {
            pow += val;
        }

        public void AddDef(int val)
        {
            def += val;
        }

        public void AddSpd(int val)
        {
            spd += val;
        }

        public void AddWis(int val)
        {
            wis += val;
        }


        /// <summary>
        /// The int cast truncates each product toward zero, so pow 10 with val 1.25 gives 12.
        /// </summary>
        public void MulAll(double val)
        {
            pow = (int)(pow * val);
            def = (int)(def * val);
            spd = (int)(spd * val);
            wis = (int)(wis * val);
        }

        public void MulPer(int pw, int df, int sp, int ws)
        {
            MulPerPow(pw);
            MulPerDef(df);
            MulPerSpd(sp);
            MulPerWis(ws);
        }

        /// <summary>
        /// Unlike MulPer, this ends with Limit1All, so no stat is stored below 1.
        /// </summary>
        public void MulPerAll(int per)
        {
            MulPerPow(per);
            MulPerDef(per);
            MulPerSpd(per);
            MulPerWis(per);
            Limit1All();
        }

        /// <summary>
        /// per is a percentage: pow 150 at per 120 gives 180, while pow 3 at per 33 gives (int)0.99
        /// = 0, which the next read clamps to MINPOW.
        /// </summary>
        public void MulPerPow(int per)
        {
            pow = (int)(pow * per / 100d);
        }

        public void MulPerDef(int per)
        {
            def = (int)(def * per / 100d);
        }
        public void MulPerSpd(int per)
        {
            spd = (int)(spd * per / 100d);
        }
        public void MulPerWis(int per)
        {
            wis = (int)(wis * per / 100d);
        }
        public void EncMag(float mag)
        {
            pow = (int)(pow * mag);
            def = (int)(def * mag);
            spd = (int)(spd * mag);
            wis = (int)(wis * mag);
        }

        /// <summary>
        /// Integer halving turns 5 into 2; Limit1All then floors each stat at 1.
        /// </summary>
        public void HalfAll()
        {
            pow /= 2;
            def /= 2;
            spd /= 2;
            wis /= 2;
            Limit1All();
        }

        /// <summary>
        /// Each comparison reads the clamped getter, so a stat changes here only when MINPOW is
        /// below 1.
        /// </summary>
        public void Limit1All()
        {
            pow = pow < 1 ? 1 : pow;
            def = def < 1 ? 1 : def;
            spd = spd < 1 ? 1 : spd;
            wis = wis < 1 ? 1 : wis;
        }

        /// <summary>
        /// Stores 0 raw; when MINPOW is above zero, the next read of any stat returns MINPOW.
        /// </summary>
        public void Clear()
        {
            pow = 0;
            def = 0;
            spd = 0;
            wis = 0;
        }
    }
}

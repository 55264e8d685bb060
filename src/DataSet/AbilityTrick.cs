/*
 * Plain bonus record for pow, def, spd, wis and hp, held in public fields with no clamping, so
 * values may be zero or negative. Unlike the other stat classes here it has no Clone, so copies
 * are made with the copy constructor or Set.
 */
using System;
using UnityEngine;

namespace DataSet
{
    [Serializable]
    public class AbilityTrick
    {
        [SerializeField] public int pow;
        [SerializeField] public int def;
        [SerializeField] public int spd;
        [SerializeField] public int wis;
        [SerializeField] public int hp;
        public AbilityTrick()
        {
            pow = 0;
            def = 0;
            spd = 0;
            wis = 0;
            hp = 0;
        }
        public AbilityTrick(AbilityTrick dat)
        {
            Set(dat);
        }
        public void Set(AbilityTrick dat)
        {
            pow = dat.pow;
            def = dat.def;
            spd = dat.spd;
            wis = dat.wis;
            hp = dat.hp;
        }
        /// <summary>
        /// Adds only the four stats and leaves hp as is, as Add(int, int, int, int) and AddAll(int)
        /// also do.
        /// </summary>
        public void Add(AbilityTrick dat)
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
        /// The only adder here that also changes hp.
        /// </summary>
        public void AddAll(int p, int d, int s, int w, int h)
        {
            pow += p;
            def += d;
            spd += s;
            wis += w;
            hp += h;
        }
        /// <summary>
        /// Integer division of all five values truncates toward zero, so -7 / 2 gives -3; a val of
        /// 0 throws DivideByZeroException.
        /// </summary>
        public void DivAll(int val)
        {
            pow /= val;
            def /= val;
            spd /= val;
            wis /= val;
            hp /= val;
        }
    }
}

/*
 * Describes one medal cost of a laboratory: a clamped category plus base and growth values, which
 * ConsMedal turns into a medal count for the level that LaboratoryDataSet.ConsMedal passes in.
 */
using System.Linq;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// 研究室で使うメダルの情報
    /// </summary>
    [Serializable]
    public class MedalData : ICloneable
    {
        [SerializeField] int _category;
        /// <summary>
        /// メダル種別
        /// </summary>
        public int category
        {
            // Reads clamp to NONMEDALDATACATEGORY..MAXMEDALDATACATEGORY and store the result back.
            get { return _category = Math.Min(HDDataSetDef.MAXMEDALDATACATEGORY, Math.Max(HDDataSetDef.NONMEDALDATACATEGORY, _category)); }
            set { _category = value; }
        }
        [SerializeField] int _basis;
        /// <summary>
        /// 消費メダル基礎
        /// </summary>
        public int basis
        {
            get { return _basis; }
            set { _basis = value; }
        }
        [SerializeField] int _growth;
        /// <summary>
        /// 消費メダル成長
        /// </summary>
        public int growth
        {
            get { return _growth; }
            set { _growth = value; }
        }

        public MedalData()
        {
            _category = HDDataSetDef.NONMEDALDATACATEGORY;
            _basis = HDDataSetDef.NONINT;
            _growth = HDDataSetDef.NONINT;
        }

        public MedalData(MedalData dat)
        {
            this.Set(dat);
        }

        public void Set(MedalData dat)
        {
            this._category = dat.category;
            this._basis = dat.basis;
            this._growth = dat.growth;
        }

        public object Clone()
        {
            // All fields are ints, so MemberwiseClone already gives an independent copy.
            return (MedalData)MemberwiseClone();
        }

        /// <summary>
        /// レベルに対応した必要メダル数
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int ConsMedal(int level)
        {
            // Growth counts in tenths, with integer division after the product: basis 2, growth 5
            // and level 6 give 2 + 30/10 = 5.
            return this.basis + level * this.growth / 10;
        }
    }
}

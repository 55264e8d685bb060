/*
 * Keeps domestic city info for each category, plus base counts taken from the field map.
 * UpdateDatas brings the counts in: it copies totals and override counts from a FieldMapSaveSet.
 * It then fills each city's baseCount and baseCountValue, using the city's position in the list as
 * the category index. total is not stored; it is read live from the user data held by
 * GameDatas.Instance. Set and Clone copy every city and both count arrays rather than sharing
 * them.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSet;

namespace DataSet
{
    [Serializable]
    public class DomesticData : ICloneable
    {
        [SerializeField]
        public int[] total
        {
            get
            {
                if(_fieldMap != null)
                {
                    // When no field map is loaded, this returns four zeros, so callers can index 0
                    // to 3 without a null check.
                    return _fieldMap.GetMapBaseCount(0);
                }
                return new int[4];
            }
        }

        [SerializeField]
        private List<BaseInfo> _city;

        public int[] mapCount { get; private set; }

        public int[] mapOverrideCount { get; private set; }

        public List<BaseInfo> city
        {
            get
            {
                List<BaseInfo> city = _city ?? HDDataSetDef.SetInitialize<BaseInfo>(HDDataSetDef.DOMESTICDATA_CITY);
                return (_city = city);
            }
        }

        private FieldMapSaveSet _fieldMap
        {
            get { return GameDatas.Instance.userData.fieldMap; }
        }

        //*---------コンストラクタ---------*//

        public DomesticData()
        {
            _city = HDDataSetDef.SetInitialize<BaseInfo>(HDDataSetDef.DOMESTICDATA_CITY);
            for(int i = 0; i < city.Count; ++i)
            {
                // Each city's category is its list position. UpdateDatas relies on this when it
                // queries counts by i.
                _city[i].category = i;
            }
            mapCount = new int[4];
            mapOverrideCount = new int[4];
        }

        public DomesticData(DomesticData dat)
        {
            Set(dat);
        }

        public void Set(DomesticData dat)
        {
            _city = new List<BaseInfo>();
            foreach(BaseInfo i in dat._city)
            {
                _city.Add((BaseInfo)i.Clone());
            }
            mapCount = (int[])dat.mapCount.Clone();
            mapOverrideCount = (int[])dat.mapOverrideCount.Clone();
        }

        public object Clone()
        {
            DomesticData dat = (DomesticData)MemberwiseClone();
            dat._city = new List<BaseInfo>();
            foreach(BaseInfo i in _city)
            {
                dat._city.Add((BaseInfo)i.Clone());
            }
            dat.mapCount = (int[])mapCount.Clone();
            dat.mapOverrideCount = (int[])mapOverrideCount.Clone();
            return dat;
        }

        public void UpdateDatas(FieldMapSaveSet fm)
        {
            mapCount = fm.GetMapBaseCount(0);
            mapOverrideCount = fm.GetMapBaseOverrideCount();

            // City i receives the counts for category i, so the list order must match the field
            // map's categories.
            for(int i = 0; i < _city.Count; i++)
            {
                BaseInfo city = _city[i];
                city.baseCount = fm.GetMapBaseCount(0, i);
                city.baseCountValue = fm.GetMapBaseValueCount(0, i);
            }
        }

        public void ClearMapDatas()
        {
            // Only the four override counts are zeroed. mapCount and each city's counts keep their
            // last values until the next UpdateDatas.
            for(int i = 0; i < 4; i++)
            {
                mapOverrideCount[i] = 0;
            }
        }
    }
}

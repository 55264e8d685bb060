/*
 * Describes one base: its category, its rank, its coefficient and type lists, and values derived
 * from them. The derived values (Production, baseCountValueCof and their sum adds) index
 * HDDataSetDef tables by the current difficulty read from GameDatas.Instance. They therefore
 * change with the game's difficulty and need that singleton to be set up first. Category and list
 * entries are clamped on read, while rank is clamped on write.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace DataSet
{
    [Serializable]
    public class BaseInfo : ICloneable
    {//拠点情報
        [SerializeField] int _category;//拠点種類ID
        public int category
        {
            get { return _category = Math.Min(HDDataSetDef.MAXBASEINFOCATEGORY, Math.Max(HDDataSetDef.MINBASEINFOCATEGORY, _category)); }
            set { _category = value; }
        }
        [SerializeField] int _rank;//規模（色によるぞ）
        public int rank
        {
            get { return _rank; }
            set { _rank = Math.Min(HDDataSetDef.MAXBASEINFORANK, Math.Max(HDDataSetDef.MINBASEINFORANK, value)); }
        }
        [SerializeField] int _rankLimit;//規模の最大値
        public int rankLimit
        {
            // The stored value is ignored: every read replaces it with the RANKLIMIT entry for the
            // current difficulty.
            get { return _rankLimit = HDDataSetDef.RANKLIMIT[GameDatas.Instance.userData.gameData.difficulty]; }
            set { _rankLimit = value; }
        }
        public int adds { get { return baseCountValueCof + Production; } }//資材+生産量ベース
        public int baseCount { get; set; }//拠点数
        public int baseCountValue { get; set; }//拠点規模
        public int baseCountValueCof//補正
        {
            get
            {                //補正
                // The tables are read as rows of six, one row per difficulty, indexed by the raw
                // _category; difficulty 2 with category 3 reads index 15.
                int diff = GameDatas.Instance.userData.gameData.difficulty;
                diff *= 6;
                diff += _category;
                double cof = HDDataSetDef.DIFFICULTYCOEFF[diff];
                return (int)(baseCountValue * cof);
            }
        }
        public int Production//生産力
        {
            get
            {
                int diff = GameDatas.Instance.userData.gameData.difficulty;
                diff *= 6;
                diff += _category;
                int rco = HDDataSetDef.RANKBOUNUSCOEFF[diff];
                double dco = HDDataSetDef.DIFFICULTYCOEFF[diff];
                int bonus = HDDataSetDef.BASEADD[diff];
                // The result is rank times the row's rank coefficient plus the row's fixed bonus,
                // so rank 4 with coefficient 5 and bonus 10 gives 30.
                return rank * rco + bonus;
            }
        }
        [SerializeField] List<float> _coefficient;
        public List<float> coefficient
        {
            // On each read, clamps every entry in place, or builds the default list if the field
            // is null.
            get { if (_coefficient != null) for (int i = 0; i < _coefficient.Count; i++) _coefficient[i] = Mathf.Min(HDDataSetDef.MAXBASEINFOCOEFFICIENT, Mathf.Max(HDDataSetDef.MINBASEINFOCOEFFICIENT, _coefficient[i])); else _coefficient = HDDataSetDef.SetInitialize(HDDataSetDef.BASEINFO_COEFFICIENT, HDDataSetDef.MINBASEINFOCOEFFICIENT); return _coefficient; }
            set { _coefficient = value; }
        }
        [SerializeField] List<int> _type;
        public List<int> type//五行
        {
            get { if (_type != null) for (int i = 0; i < _type.Count; i++) _type[i] = Math.Min(HDDataSetDef.MAXBASEINFOTYPE, Math.Max(HDDataSetDef.MINBASEINFOTYPE, _type[i])); else _type = HDDataSetDef.SetInitialize(HDDataSetDef.BASEINFO_TYPE, HDDataSetDef.MINBASEINFOTYPE); return _type; }
            set { _type = value; }
        }
        public int next { get { return rank * HDDataSetDef.BASEINFO_COEFFICIENTPAY; } }//次回上納
        FieldMapSaveSet fieldMap { get { if (GameDatas.Instance.userData.fieldMap != null) return GameDatas.Instance.userData.fieldMap; return null; } }
        public int resource { get { return baseCountValueCof; } }//使用資材量
        public BaseInfo()
        {
            _category = HDDataSetDef.MINBASEINFOCATEGORY;
            _rank = HDDataSetDef.MINBASEINFORANK;
            _rankLimit = HDDataSetDef.MINBASEINFORANKLIMIT;
            _coefficient = HDDataSetDef.SetInitialize(HDDataSetDef.BASEINFO_COEFFICIENT, HDDataSetDef.MINBASEINFOCOEFFICIENT);
            _type = HDDataSetDef.SetInitialize(HDDataSetDef.BASEINFO_TYPE, HDDataSetDef.MINBASEINFOTYPE);
        }
        public BaseInfo(BaseInfo dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Copies only category, rank, rankLimit and the two lists, the lists into new instances so
        /// later edits don't reach dat; baseCount and baseCountValue keep their defaults. dat's
        /// lists must be non-null, because new List throws ArgumentNullException on null.
        /// </summary>
        public void Set(BaseInfo dat)
        {
            _category = dat.category;
            _rank = dat.rank;
            _rankLimit = dat.rankLimit;
            _coefficient = new List<float>(dat._coefficient);
            _type = new List<int>(dat._type);
        }
        /// <summary>
        /// MemberwiseClone copies every value field, including baseCount and baseCountValue; both
        /// lists are then replaced with copies so the clone owns its own.
        /// </summary>
        public object Clone()
        {
            BaseInfo clone = (BaseInfo)MemberwiseClone();
            clone._coefficient = new List<float>(_coefficient);
            clone._type = new List<int>(_type);
            return clone;

        }
    }
}

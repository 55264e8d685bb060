/*
 * Holds one map base: its localized name, owner, defenses, production and up to ten troop slots in
 * _corps, where -1 marks an empty slot. Troop helpers add, count and clear slot entries and check
 * whether any live, active enemy division remains. GetWalls and geograph fold in global user state
 * such as difficulty, domestic city rank and day or night. Set copies another base's serialized
 * fields, UpdateSet refreshes only definition fields, and the MissionMapDataSet overload loads
 * mission state; Clone gives independent name, troop and material storage.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace DataSet
{
    /// <summary>
    /// マップ拠点情報
    /// </summary>
    [Serializable]
    public class MapBaseDataSet : ICloneable
    {
        /// <summary>
        /// 拠点種別
        /// </summary>
        public enum typeNames
        {
            屋外 = 0,
            都市 = 1,
            神殿 = 2,
            軍事拠点 = 3,
        }

        [SerializeField] int _id;
        /// <summary>
        /// id
        /// </summary>
        public int id
        {
            get { return _id; }
        }
        [SerializeField] List<string> _name;
        /// <summary>
        /// 名前
        /// </summary>
        public string name
        {
            // Picks the name entry for the current text mode; the constructor fills three entries.
            get { return this._name[CoreSystem.TextResource.IndexMode]; }
        }
        /// <summary>
        /// 所属国
        /// </summary>
        public int admin { get; private set; }
        [SerializeField] bool _visible;
        /// <summary>
        /// 表示可否
        /// </summary>
        public bool visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        [SerializeField] bool _head;
        /// <summary>
        /// 国の首都か
        /// </summary>
        public bool head
        {
            get { return _head; }
        }
        [SerializeField] int _wall;
        /// <summary>
        /// 防御力
        /// </summary>
        public int wall
        {
            get { return _wall; }
        }
        [SerializeField] int _occupation;
        /// <summary>
        /// 占領度
        /// </summary>
        public int occupation
        {
            get { return _occupation; }
        }
        [SerializeField] int _condition;
        /// <summary>
        /// 状態(0:占領中,1:奪還中,2:支配下,3:侵攻中,4:制圧中,99:モブ攻撃中)
        /// </summary>
        public int condition
        {
            get { return _condition; }
        }
        [SerializeField] int[] _corps;
        /// <summary>
        /// 存在部隊（最大10部隊）
        /// </summary>
        public int[] corps
        {
            get { return _corps; }
            set { _corps = value; }
        }
        [SerializeField] int _exp;
        /// <summary>
        /// 賦与経験値
        /// </summary>
        public int exp
        {
            get { return _exp; }
        }
        [SerializeField] int _cure;
        /// <summary>
        /// 回復力
        /// </summary>
        public int cure
        {
            get { return _cure; }
        }
        [SerializeField] int _force;
        /// <summary>
        /// モブの部隊LV平均
        /// </summary>
        public int force { get { return this._force; } }
        [SerializeField] int _dominion;
        /// <summary>
        /// 属国情報(0:なし,1:プレイヤー)
        /// </summary>
        public int dominion
        {
            get { return _dominion; }
            set { _dominion = value; }
        }
        [SerializeField] int _geograph;
        /// <summary>
        /// 地形情報
        /// </summary>
        public int geograph
        {
            get
            {
                // At night the stored terrain index is offset by 100, so terrain 3 reads as 103
                // and picks a separate terrain entry.
                return GameDatas.Instance.userData.gameData.Day ? this._geograph : this._geograph + 100;
            }
        }
        /// <summary>
        /// 地形情報
        /// </summary>
        [NonSerialized]
        [System.Obsolete("geographDataSet使う")]
        public GeographDataSet geographData;
        /// <summary>
        /// 地形情報
        /// </summary>
        public GeographDataSet geographDataSet
        {
            get
            {
                // Uses the day/night-adjusted geograph, so fieldMap.geographData must hold entries
                // at the offset indices; it returns null while that list is not loaded.
                if (GameDatas.Instance.userData.fieldMap.geographData != null)
                    return GameDatas.Instance.userData.fieldMap.geographData[this.geograph];
                else
                    return null;
            }
        }

        [SerializeField] int[] _material;
        /// <summary>
        /// 生産物（穀物,資材,資源,資金）(-1:なし)
        /// </summary>
        public int[] material
        {
            get { return _material; }
        }
        [SerializeField] int _structure;
        /// <summary>
        /// 建築物
        /// </summary>
        public int structure
        {
            get { return _structure; }
        }
        /// <summary>
        /// メモ
        /// </summary>
        public string memo { get; private set; }

        /// <summary>
        ///  読み込んだ情報から変換すればいい
        /// </summary>
        public string typename
        {
            // type holds the enum value, and typename converts both ways through
            // ComponentsBase.GetEnumEx, so assigning a name updates type.
            get { return ComponentsBase.GetEnumEx<typeNames>(this.type).ToString(); }
            set { this.type = (int)ComponentsBase.GetEnumEx<typeNames>(value); }
        }
        /// <summary>
        /// 変換後の情報
        /// </summary>
        public int type;
        /// <summary>
        /// 拠点戦闘中の対象拠点情報
        /// </summary>
        [NonSerialized]
        public List<MapBaseDataSet> targets;

        public MapBaseDataSet()
        {
            _id = -1;
            _name = HDDataSetDef.SetInitialize<string>(3, string.Empty);
            admin = 0;
            _visible = true;
            _head = false;
            _wall = 0;
            _occupation = -1;
            _condition = 1;
            // Ten slots, all set to -1, the empty marker the troop helpers test for.
            _corps = HDDataSetDef.SetInitializeArray<int>(10, -1);
            _dominion = 0;
            _geograph = 0;
            _structure = 0;
            _material = new int[] { 0, 0, 0, 0, };
            memo = string.Empty;
            targets = new List<MapBaseDataSet>();
        }

        public MapBaseDataSet(MapBaseDataSet d)
        {
            this.Set(d);
        }

        public void Set(MapBaseDataSet d)
        {
            // type and targets are not copied. The name list and both arrays are copied, so
            // neither base shares them.
            this._id = d._id;
            this._name = new List<string>(d._name);
            this.admin = d.admin;
            this._visible = d._visible;
            this._head = d._head;
            this._wall = d._wall;
            this._occupation = d._occupation;
            this._condition = d._condition;
            this._corps = (int[])d.corps.Clone();
            this._dominion = d._dominion;
            this._geograph = d._geograph;
            this._structure = d._structure;
            _material = (int[])d.material.Clone();
            this.memo = d.memo;
        }
        public void SetGeograph(List<GeographDataSet> d)
        {
            // Fills the obsolete field from the raw _geograph, without the night offset that
            // geograph applies.
            this.geographData = d[this._geograph];
        }
        /// <summary>
        /// Loads mission state only: name, admin, visible, geograph and structure stay as they
        /// were, and targets starts empty.
        /// </summary>
        public void Set(MissionMapDataSet d)
        {
            this._id = d.id;
            this._head = d.head;
            this._wall = d.wall;
            this._corps = (int[])d.corps.Clone();
            this._dominion = d.dominion;
            this._material = (int[])d.material.Clone();
            this._occupation = d.occupation;
            this._condition = d.condition;
            this.memo = d.memo;
            this.targets = new List<MapBaseDataSet>();
        }

        /// <summary>
        /// Refreshes definition fields but keeps visible, head, condition, corps and dominion as
        /// they are on this base.
        /// </summary>
        public void UpdateSet(MapBaseDataSet d)
        {
            this._id = d._id;
            this._name = new List<string>(d._name);
            this.admin = d.admin;
            this._wall = d._wall;
            this._occupation = d._occupation;
            this._geograph = d._geograph;
            this._structure = d._structure;
            _material = (int[])d.material.Clone();
            this.memo = d.memo;
        }

        /// <summary>
        /// 何部隊存在するか
        /// </summary>
        /// <returns></returns>
        public int GetCorpsCount()
        {
            // Counts slots holding an index of 0 or more.
            return System.Array.FindAll(_corps, index => index > -1).Length;
        }


        public object Clone()
        {
            // MemberwiseClone shares targets with the source; _name and the troop and material
            // arrays are copied.
            var self = (MapBaseDataSet)this.MemberwiseClone();
            self._name = new List<string>(this._name);
            self._corps = (int[])this._corps.Clone();
            self._material = (int[])this._material.Clone();
            return self;
        }

        /// <summary>
        /// 全ての部隊がいなくなっている
        /// </summary>
        public void ResetCrops()
        {
            // Clears the first ten slots, the size the constructor allocates.
            for (int i = 0; i < 10; ++i)
            {
                _corps[i] = -1;
            }
        }
        /// <summary>
        /// 部隊が増えた
        /// </summary>
        /// <param name="ix"></param>
        public void AddCrops(int ix)
        {
            // An index already present is not added twice.
            for (int i = 0; i < _corps.Length; i++)
            {
                if (_corps[i] == ix)
                {
                    return;
                }
            }

            for (int i = 0; i < _corps.Length; ++i)
            {
                // Takes the first empty slot, and a call with all slots full changes nothing.
                // Example: corps {4, -1, ...} with ix 7 becomes {4, 7, ...}.
                if (_corps[i] == -1)
                {
                    _corps[i] = ix;
                    return;
                }
            }
        }
        /// <summary>
        /// 属国状態はどうか
        /// </summary>
        /// <returns></returns>
        public bool IsDominionToEnamy()
        {
            // True as soon as any slot is not -1, whatever the state of that division.
            foreach (var corp in _corps)
            {
                if (corp != -1)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsDominionPlayerToEnamy()
        {
            return this.dominion == 1 && IsDominionToEnamy();
        }

        public int GetWalls(userDataSet u)
        {
            // For a player dominion the bonus is the rank of domestic city 5 times 10. Otherwise
            // it is difficulty plus difficulty2 plus flag 84, times 10. Example: wall 50,
            // difficulty 2, difficulty2 1 and flag 0 give 80.
            if (this.dominion == 1)
            {
                return this.wall + u.forceData.domestic.city[5].rank * 10;
            }

            return this.wall + (u.gameData.difficulty + u.gameData.difficulty2 + u.Flags[84]) * 10;
        }

        /// <summary>
        /// 敵勢力がいないか
        /// </summary>
        /// <returns></returns>
        public bool CheckEnemyDeathEventBattle()
        {
            for (int i = 0; i < _corps.Length; ++i)
            {
                if (_corps[i] != -1)
                {
                    // A slot whose division is not found in the enemy list counts as gone.
                    DivisionData div = GameDatas.Instance.userData.Divisions.enemy.Find(a => a.index == _corps[i]);
                    // One division that is both not all dead and active is enough to report
                    // enemies remaining.
                    if (div != null && !div.CheckAllDeath() && div.CheckActive)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}

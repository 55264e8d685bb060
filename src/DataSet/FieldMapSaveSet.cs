/*
 * Holds the saved state of a strategy map: the list of base records, terrain records reloaded from
 * data files, and three id lists marking which bases the current mission uses, which the player
 * may attack and which form the player's connected territory. Base data arrives through InitRead
 * or deserialization, SetMapBase then overlays mission data, records the mission's base ids and
 * fills the caller's division list, and SetTargets links bases to each other in both directions.
 * Most queries walk _overrideMap and look each id up in mapBase, so both must be filled first.
 * Dominion 1 is treated as the player throughout, 0 as unoccupied and any other value as enemy.
 * TurninPlayerToBase derives the attack lists from those links, and the enemy movement and capture
 * methods change base dominion and queue cut-in messages.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using CoreSystem;

namespace DataSet
{
    /******************************************************************************
     * FieldMapSaveSet
     * マップデータを格納するセーブデータ
     * 
     * **/
    [Serializable]
    public class FieldMapSaveSet : ICloneable
    {

        /******************************************************************************
         * fields
         * **/
        /// <summary>選択されている物語</summary>
        public int selectID;
        /// <summary>選択されているBGM</summary>
        public string selectBgm;
        /// <summary>マップ名</summary>
        public string name;
        /// <summary>
        /// The per-base state that is saved; it stays null until InitRead, deserialization or Set
        /// fills it, and nearly every method below reads it without a null check.
        /// </summary>
        public List<MapBaseDataSet> mapBase;
        /// <summary>
        /// Terrain data is excluded from saving and is read again from data files in
        /// OnDeserializingMethod and InitRead.
        /// </summary>
        [NonSerialized]
        public List<GeographDataSet> geographData;
        ///<summary>削除不可</summary>
        [SerializeField]
        List<int> _overrideMap;
        ///<summary>クリックで攻撃可能拠点 </summary>
        [SerializeField]
        List<int> _attackMap;
        ///<summary>プレイヤー支配地と隣接部隊を持つ拠点</summary>
        [SerializeField]
        List<int> _playerConnectsMap;

        /// <summary>
        /// Filled only by TurninPlayerToBase and emptied by ClearAttackMap, so it reflects the map
        /// as of the last TurninPlayerToBase call.
        /// </summary>
        public List<int> attackMap { get { return this._attackMap; } }

        /// <summary>
        /// Ids of the player bases reached by GetHeadFromToBase, refreshed together with attackMap
        /// in TurninPlayerToBase.
        /// </summary>
        public List<int> playerConnectsMap { get { return this._playerConnectsMap; } }
        /// <summary>
        /// True once TurninPlayerToBase has found at least one base the player can attack.
        /// </summary>
        public bool IsAttackMap { get { return this._attackMap.Count > 0; } }

        /// <summary>
        /// Counts names rather than bases: each player-held base adds its name only when
        /// NTSearchStrList reports no match among the names already gathered, so bases that the
        /// check matches by name count once.
        /// </summary>
        public int playerCount
        {
            get
            {
                List<string> names = new List<string>();

                foreach (MapBaseDataSet ms in mapBase)
                {
                    if (ms.dominion == 1 && !MyStringExtensions.NTSearchStrList(ms.name, names))
                    {
                        names.Add(ms.name);
                    }
                }

                return names.Count;
            }
        }

        /// <summary>
        /// インスタンス化
        /// </summary>
        public FieldMapSaveSet()
        {
            // -1 marks that no base is selected yet; InitStartToBase replaces it with the starting
            // base id.
            selectID = -1;
            selectBgm = string.Empty;
            name = string.Empty;

            // Only the three id lists are created here; mapBase and geographData stay null until
            // InitRead or deserialization runs.
            this._overrideMap = new List<int>();
            this._attackMap = new List<int>();
            this._playerConnectsMap = new List<int>();
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="data"></param>
        public FieldMapSaveSet(FieldMapSaveSet data)
        {
            // Set clones each base record, so this copy can change bases without touching the
            // source.
            this.Set(data);
        }

        /// <summary>
        /// データロード
        /// </summary>
        public void InitRead()
        {
            // Both lists come from the default data set, so any earlier base state held here is
            // replaced.
            this.geographData = BinaryLoad.ReadDataSet<GeographDataSet>();
            this.mapBase = BinaryLoad.ReadDataSet<MapBaseDataSet>();
        }

        /// <summary>
        /// Runs after the saved fields are restored; it rebuilds the non-serialized terrain list
        /// and merges the saved bases with freshly read base data.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized()]
        internal void OnDeserializingMethod(System.Runtime.Serialization.StreamingContext context)
        {
            this.geographData = BinaryLoad.ReadDataSet<GeographDataSet>();

            // Saved data that lacks one of these lists comes back as null, and later calls such as
            // Clear and foreach need an empty list instead.
            this._overrideMap = this._overrideMap ?? new List<int>();
            this._attackMap = this._attackMap ?? new List<int>();
            this._playerConnectsMap = this._playerConnectsMap ?? new List<int>();

            // The merge pairs entries by position, not by id: a saved entry at index i takes data
            // from read entry i through UpdateSet, and read entries beyond the saved count are
            // appended. With 5 saved and 7 read, entries 0 to 4 are updated and 5 and 6 are added.
            List<MapBaseDataSet> mapRead = BinaryLoad.ReadDataSet<MapBaseDataSet>();

            for (int i = 0; i < mapRead.Count; i++)
            {
                if (i < mapBase.Count)
                {
                    mapBase[i].UpdateSet(mapRead[i]);
                }
                else
                {
                    mapBase.Add(mapRead[i]);
                }
            }
        }


        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="data">コピー対象</param>
        public void Set(FieldMapSaveSet data)
        {
            this.selectID = data.selectID;
            this.selectBgm = data.selectBgm;
            this.name = data.name;

            // The terrain list is shared by reference with the source, while the base records
            // below are cloned one by one, so only base changes stay separate.
            this.geographData = data.geographData;
            // The null-conditional keeps a null source mapBase as null instead of throwing.
            this.mapBase = data.mapBase?.ConvertAll(m => (MapBaseDataSet)m.Clone());
            // The id lists are copied into new lists so clearing or adding on one object leaves
            // the other unchanged.
            this._overrideMap = new List<int>(data._overrideMap);
            this._attackMap = new List<int>(data._attackMap);
            this._playerConnectsMap = new List<int>(data._playerConnectsMap);
        }

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies references, so the clone shares mapBase, geographData and all
            // id lists with this object; use Set or the copy constructor for separate lists.
            return (FieldMapSaveSet)this.MemberwiseClone();
        }

        /// <summary>
        /// 初期の部隊配給
        /// </summary>
        /// <param name="str">初期拠点データのファイル名</param>
        /// <param name="s">マップ番号</param>
        /// <param name="ov">難易度</param>
        /// <param name="dr">部隊データリスト</param>
        public void SetMapBase(string str, int s, string ov, List<DivisionData> dr)
        {
            // Both the mission id list and the caller's division list start empty, so repeated
            // calls do not pile up entries from an earlier mission.
            _overrideMap.Clear();
            dr.Clear();

            // Division templates are read from a file named after the map number; for s = 3 the
            // name is "DivisionDataSet_3".
            List<DivisionDataSet> divisionData = BinaryLoad.ReadDataSet<DivisionDataSet>("DivisionDataSet_" + s.ToString());

            // The mission file name is str plus "_0", with the difficulty text appended when
            // present; str "Stage" with ov "H" reads "Stage_0H", and with an empty ov it reads
            // "Stage_0".
            string name = str + "_0";
            if (!string.IsNullOrEmpty(ov))
            {
                name += ov;
            }

            List<MissionMapDataSet> mapData = BinaryLoad.ReadDataSet<MissionMapDataSet>(name);
            //マップ拠点のオーバーライド
            foreach (MissionMapDataSet mset in mapData)
            {
                // Mission entries whose id has no matching base are skipped entirely and never
                // enter _overrideMap.
                MapBaseDataSet ms = this.mapBase.Find(a => a.id == mset.id);
                if (ms != null)
                { 
                    ms.Set(mset);
                    // Only ids recorded here count as part of the mission for the later queries
                    // that walk _overrideMap.
                    _overrideMap.Add(mset.id);//オーバーライドするマップIDのリスト
                    //オーバーライドされた拠点の部隊を部隊リストに登録する 
                    foreach (int cp in ms.corps) //拠点に登録されている部隊
                    {
                        // -1 marks an empty corps slot.
                        if (cp != -1)
                        {
                            //部隊リストから部隊を取ってきて拠点のデータを加えて部隊リストに登録
                            DivisionDataSet ds = divisionData.Find(a => a.index == cp);
                            // A corps number with no matching template index adds no division.
                            if (ds != null)
                            {
                                DivisionData dt = new DivisionData(ds);
                                // listIndex records the division's position in dr, so the first
                                // division added gets 0, the next 1, and so on.
                                dt.listIndex = dr.Count;
                                // The division starts at the base whose corps slot listed it.
                                dt.position = ms.id;
                                dr.Add(dt);
                            }
                        }
                    }
       
                }
            }

            // Runs after the overrides because Set on a base can replace its data, and the terrain
            // link is reattached from geographData afterwards.
            this.RestorData();
        }

        /// <summary>
        /// マップベースデータの取得
        /// </summary>
        /// <param name="n">マップベースデータのID</param>
        /// <returns>マップベースデータ</returns>
        public MapBaseDataSet GetMapBase(int n)
        {
            // Returns null when no base has the id; when ids repeat, the first match in list order
            // is used.
            MapBaseDataSet ms = this.mapBase.Find(a => a.id == n);
            return ms;
        }

        /// <summary>
        /// ジオグラフデータの取得
        /// </summary>
        /// <param name="n">拠点ID</param>
        /// <returns>ジオグラフデータ</returns>
        public GeographDataSet GetGeographData(int n)
        {
            GeographDataSet gs = null;
            MapBaseDataSet ms = this.mapBase.Find(a => a.id == n);
            // ms.geograph is an index into geographData, so a base that points past the end of the
            // list yields null instead of an out-of-range error.
            if ( ms != null && this.geographData.Count > ms.geograph) //情報なし回避 
            {
                gs = this.geographData[ms.geograph];
            }

            return gs;
        }

        /// <summary>
        /// ジオグラフデータの復元
        /// </summary>
        public void RestorData()
        {
            // Returns early while mapBase is still null, which is the case before any load.
            if (this.mapBase == null)
            {
                return;
            }

            foreach (MapBaseDataSet mset in mapBase)
            {
                // Every base receives the whole terrain list and resolves its own entry from it.
                mset.SetGeograph(geographData);
            }
        }

        /// <summary>
        /// オーバーライドされていない空き拠点を取得
        /// </summary>
        /// <param name="dominion">支配権</param>
        /// <returns>空きのあるマップベースデータのインデックス</returns>
        public List<int> GetVacancy(int dominion)
        {
            // The returned values are positions in mapBase, not base ids, and bases are checked
            // whether or not they are in _overrideMap.
            List<int> dl = new List<int>();

            for (int i = 0; i < this.mapBase.Count; i++)
            {
                if (mapBase[i].dominion == dominion)
                {
                    for (int j = 0; j < this.mapBase[i].corps.Length; j++)
                    {
                        // One free slot (-1) is enough; break keeps each base index in the list
                        // once.
                        if (this.mapBase[i].corps[j] == -1)
                        {
                            dl.Add(i);
                            break;
                        }
                    }
                }
            }

            return dl;
        }



        /// <summary>
        /// オーバーライドされた有効な拠点のリストを取得
        /// </summary>
        /// <param name="mp">マップベースデータのリスト</param>
        /// <returns>マップベースデータのリスト</returns>
        public List<MapBaseDataSet> GetActiveMapBase(List<MapBaseDataSet> mp)
        {
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();

            // Walks the mission ids and keeps those whose base has condition 0; the mp argument is
            // not read, and results follow _overrideMap order.
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet bs = mapBase.Find(a => a.id == i && a.condition == 0);
                if (bs != null)
                {
                    ms.Add(bs);
                }
            }

            return ms;
        }

        /// <summary>
        /// オーバーライドされた有効な拠点のリストを取得
        /// </summary>
        /// <returns>マップベースデータのリスト</returns>
        public List<MapBaseDataSet> GetActiveMapBase()
        {
            // Same walk as the overload above but without the condition filter, so every mission
            // base that exists in mapBase is returned.
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet bs = mapBase.Find(a => a.id == i);
                if (bs != null)
                {
                    ms.Add(bs);
                }
            }

            return ms;
        }

        /// <summary>
        /// オーバーライドされ、プレイヤーが支配編拠点の数
        /// </summary>
        /// <returns>オーバーライドされ、プレイヤーが支配する拠点の数</returns>
        public int[] GetMapBaseOverrideCount()
        {
            // Counts over mission bases with condition 0. The slots are [player, enemy,
            // unoccupied, total]; dominions 1, 1, 0, 2 give [2, 1, 1, 4].
            List<MapBaseDataSet> msb = this.GetActiveMapBase(this.mapBase);
            int[] ns = new int[4];

            foreach (MapBaseDataSet m in msb)
            {
                if (m.dominion == 0) //未占領
                {
                    ns[2]++;
                }
                else if (m.dominion == 1)//自軍
                {
                    ns[0]++;
                }
                else  //敵軍
                {
                    ns[1]++;
                }
                ns[3]++; //すべてのポイント
            }

            return ns;
        }


        /// <summary>
        /// 条件に合致するマップベースデータのリスト
        /// </summary>
        /// <param name="n">条件</param>
        /// <returns>条件に合致するマップベースデータのリスト</returns>
        public int[] GetMapBaseCount(int n)
        {
            // Counts over all bases with condition n, ignoring _overrideMap, and uses a different
            // slot order from GetMapBaseOverrideCount: [unoccupied, player, enemy, total], so
            // dominions 1, 1, 0, 2 give [1, 2, 1, 4].
            List<MapBaseDataSet> msb = this.mapBase.FindAll(a => a.condition == n);

            int[] ns = new int[4];
            foreach (MapBaseDataSet m in msb)
            {
                if (m.dominion == 0) //未占領
                {
                    ns[0]++;
                }
                else if (m.dominion == 1)//自軍
                {
                    ns[1]++;
                }
                else  //敵軍
                {
                    ns[2]++;
                }
                ns[3]++; //すべてのポイント
            }

            return ns;
        }


        /// <summary>
        /// 支配権を持つ特定の条件のマップベースデータのリスト
        /// </summary>
        /// <param name="n">条件</param>
        /// <returns>支配権フラグ</returns>
        public int GetMapBaseCount(int n, int i)
        {
            // Counts player-held bases with condition 0 whose admin equals i; the first argument
            // does not enter the count.
            int ms = 0;
            foreach (MapBaseDataSet m in this.mapBase)
            {
                if (m.dominion == 1 && m.admin == i && m.condition == 0)
                {
                    ms++;
                }

            }

            return ms;
        }



        /// <summary>
        /// 支配権を持つ特定の条件の回収可能なリソースの合計値
        /// </summary>
        /// <param name="n">条件</param>
        /// <returns>回収可能なリソースの合計値</returns>
        public int GetMapBaseValueCount(int n, int i)
        {
            // Sums one resource over player-held bases with condition n: i from 0 to 3 selects
            // that material slot, 4 adds cure, 5 adds exp, and any higher i adds nothing and
            // returns 0.
            int ms = 0;
            foreach (MapBaseDataSet m in this.mapBase)
            {
                if (m.dominion == 1 && m.condition == n)
                {
                    if (i < 4)
                    {
                        ms += m.material[i];
                    }
                    else
                    {
                        switch (i)
                        {
                            case 4:
                                ms += m.cure;
                                break;
                            case 5:
                                ms += m.exp;
                                break;
                            default:
                                break;
                        }
                    }

                }

            }

            return ms;
        }


        /// <summary>
        /// プレイヤーが攻撃可能な敵の拠点
        /// </summary>
        /// <returns>マップベースデータのリスト</returns>
        public List<MapBaseDataSet> GetEnamyToBase()
        {
            // First pass keeps mission bases held by the player with condition 0 that have at
            // least one link; the second keeps those with at least one linked base not held by the
            // player.
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet bs = this.mapBase.Find(a => a.id == i && a.dominion == 1 && a.condition == 0);
                if (bs != null && bs.targets.Count > 0)
                {
                    ms.Add(bs);
                }
            }

            List<MapBaseDataSet> ms2 = new List<MapBaseDataSet>();
            foreach (MapBaseDataSet m in ms)
            {
                if (m.targets.Find(a => a.dominion != 1) != null)
                {
                    ms2.Add(m);
                }
            }

            return ms2;
        }

        /// <summary>
        /// 敵が攻撃可能な拠点
        /// </summary>
        /// <returns>マップベースデータのリスト</returns>
        public List<MapBaseDataSet> GetPlayerToBase()
        {
            // Mirror of GetEnamyToBase: mission bases not held by the player with condition 0,
            // kept only when at least one linked base is player-held.
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet bs = mapBase.Find(a => a.id == i && a.dominion != 1 && a.condition == 0);
                if (bs != null && bs.targets.Count > 0)
                {
                    ms.Add(bs);
                }
            }

            List<MapBaseDataSet> ms2 = new List<MapBaseDataSet>();
            foreach (MapBaseDataSet m in ms)
            {
                if (m.targets.Find(a => a.dominion == 1) != null)
                {
                    ms2.Add(m);
                }
            }

            return ms2;
        }

        /// <summary>
        /// 接続関係にある敵が攻撃可能な拠点
        /// </summary>
        /// <param name="mb">接続関係の本拠点</param>
        /// <returns>攻撃可能な拠点のリスト</returns>
        public List<MapBaseDataSet> GetPlayerToBase(List<MapBaseDataSet> mb)
        {
            // Gathers every non-player base linked to the given bases, each once; linked bases are
            // taken whether or not they are mission bases or have condition 0.
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();

            foreach (MapBaseDataSet m in mb)
            {
                foreach (MapBaseDataSet g in m.targets)
                {
                    if (g.dominion != 1 && !ms.Contains(g))
                    {
                        ms.Add(g);
                    }
                }
            }

            return ms;
        }

        /// <summary>
        /// 接続関係にあるすべての本拠点のリスト
        /// </summary>
        /// <returns>本拠点のリスト</returns>
        public List<MapBaseDataSet> GetHeadFromToBase()
        {

            // Starting set: mission bases held by the player with condition 0 that have links; the
            // head bases among them seed the search below.
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet bs = this.mapBase.Find(a => a.id == i && a.dominion == 1 && a.condition == 0);
                if (bs != null && bs.targets.Count > 0)
                {
                    ms.Add(bs);
                }
            }

            List<MapBaseDataSet> res = new List<MapBaseDataSet>();

            List<MapBaseDataSet> heads = new List<MapBaseDataSet>();
            List<MapBaseDataSet> temps = new List<MapBaseDataSet>();

            // Breadth-first walk from each head base along links to player-held bases. For head A
            // linked to B, B to C and C to an enemy base D: round one adds A with frontier [B],
            // round two adds B with frontier [C], round three adds C and finds nothing new, so the
            // result is [A, B, C].
            foreach (MapBaseDataSet m in ms.FindAll(a => a.head))
            {
                heads.Add(m);

                // The walk stops after 100 rounds even if the frontier is not empty, which bounds
                // the chain length explored from one head.
                for (int i = 0; i < 100; i++)
                {
                    temps.Clear();
                    foreach (MapBaseDataSet h in heads)
                    {
                        foreach (MapBaseDataSet g in h.targets)
                        {
                            // Skipping bases already in res keeps the walk from going back the way
                            // it came, since links run both ways.
                            if (g.dominion == 1 && !temps.Contains(g) && !res.Contains(g))
                            {
                                temps.Add(g);
                            }
                        }
                    }

                    foreach (MapBaseDataSet h in heads)
                    {
                        if (!res.Contains(h))
                        {
                            res.Add(h);
                        }
                    }

                    // An empty frontier means the connected player territory from this head is
                    // complete.
                    if (temps.Count == 0)
                    {
                        break;
                    }

                    heads.Clear();
                    heads.AddRange(temps);
                }
            }

            return res;
        }

        /// <summary>
        /// 攻撃マップリストのクリア
        /// </summary>
        public void ClearAttackMap()
        {
            this._attackMap.Clear();
        }

        /// <summary>
        /// プレイヤーが攻撃可能な敵の拠点
        /// </summary>
        /// <returns>マップベースデータのリスト</returns>
        public List<MapBaseDataSet> GetPlayerToEnemyBase()
        {
            // Connected player territory first, then the non-player bases linked to it; the result
            // matches what TurninPlayerToBase stores in attackMap, but as records.
            List<MapBaseDataSet> ms = this.GetHeadFromToBase(); //接続部隊を持っている本拠点                        
            List<MapBaseDataSet> ms2 = this.GetPlayerToBase(ms);// プレイヤーの攻撃可能拠点

            List<MapBaseDataSet> ms3 = new List<MapBaseDataSet>();
            foreach (MapBaseDataSet m in ms2)
            {
                if (m != null)
                {
                    ms3.Add(m);
                }
            }
            return ms3;
        }

        /// <summary>
        /// プレイヤーが攻撃可能な敵の拠点
        /// </summary>
        /// <returns>マップベースデータのリスト</returns>
        public List<MapBaseDataSet> GetPlayerToEnemyBaseAttackMap()
        {
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();
            foreach (int i in this._attackMap)
            {
                 // Ids in _attackMap whose base has since become player-held are left out, so the
                 // list follows the current dominion.
                 MapBaseDataSet bs = this.mapBase.Find( a => a.id == i && a.dominion != 1);
                 if (bs != null)
                 {
                     ms.Add(bs);
                 }
            }

            return ms;
        }

        /// <summary>
        /// プレイヤーが攻撃可能なマップのリスト生成
        /// </summary>
        public void TurninPlayerToBase()
        {
            // Both lists are rebuilt from scratch, and the result depends on links set up by
            // SetTargets and on current dominion values.
            _attackMap.Clear();
            _playerConnectsMap.Clear();

            //接続部隊のある本拠点リストを取得
            List<MapBaseDataSet> mb1 = GetHeadFromToBase();

            //接続部隊のあるマップ取得
            foreach (MapBaseDataSet ms in mb1)
            {
                _playerConnectsMap.Add(ms.id);
            }

            // プレイヤーの攻撃可能拠点
            List<MapBaseDataSet> mb2 = this.GetPlayerToBase(mb1);

            //攻撃可能取得
            foreach (MapBaseDataSet ms in mb2)
            {
                if (ms != null)
                {
                    _attackMap.Add(ms.id);
                }
            }
        }

        /// <summary>
        /// プレイヤー支配地に入っている敵本拠点の数
        /// </summary>
        /// <returns>敵本拠点の数</returns>
        public int IsEnamyToBaseHqCount()
        {
            // Counts mission head bases with condition 0 whose dominion is above 1, so unoccupied
            // (0) and player (1) heads do not count.
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();

            // プレイヤーの支配地
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet bs = this.mapBase.Find(a => a.id == i && a.dominion > 1 && a.head && a.condition == 0);
                if (bs != null)
                {
                    ms.Add(bs);
                }
            }

            return ms.Count;
        }

        /// <summary>
        /// プレイヤー支配地に入っている敵本拠点の数
        /// </summary>
        /// <returns>敵本拠点の数</returns>
        public bool IsEnamyToBaseHq()
        {
            // Same filter as IsEnamyToBaseHqCount; returns true only when no such enemy head base
            // remains.
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();

            // プレイヤーの支配地
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet bs = this.mapBase.Find(a => a.id == i && a.dominion > 1 && a.head && a.condition == 0);
                if (bs != null)
                {
                    ms.Add(bs);
                }
            }

            return ms.Count == 0;
        }


        /// <summary>
        /// プレイヤーが攻撃可能な敵の拠点
        /// </summary>
        /// <returns>マップベースデータのリスト</returns>
        public List<MapBaseDataSet> GetEnamyToBaseActive()
        {
            List<MapBaseDataSet> ms = new List<MapBaseDataSet>();
            // プレイヤーの支配地
            foreach (int i in this._overrideMap)
            {
                // The dominion test is left to IsDominionPlayerToEnamy on each base.
                MapBaseDataSet bs = this.mapBase.Find(a => a.id == i && a.IsDominionPlayerToEnamy());
                if (bs != null)
                {
                    ms.Add(bs);
                }

            }

            return ms;
        }

        /// <summary>
        /// プレイヤーが攻撃可能な敵の拠点
        /// </summary>
        /// <returns>部隊リスト</returns>
        public List<DivisionData> GetEnamyToBaseDivisionAtack(List<DivisionData> dv)
        {
            List<DivisionData> divisions = new List<DivisionData>();
            // プレイヤーの支配地
            foreach (MapBaseDataSet b in this.GetEnamyToBaseActive())
            {
                // Matches each corps value against the index field of the divisions, so empty
                // slots (-1) match only a division whose index is -1.
                foreach (int i in b.corps)
                {
                    DivisionData d = dv.Find(a => a.index == i);
                    if (d != null)
                    {
                        divisions.Add(d);
                    }
                }


            }

            return divisions;
        }

        /// <summary>
        /// プレイヤーが攻撃可能な敵の部隊
        /// </summary>
        /// <returns>部隊リスト</returns>
        public List<DivisionData> GetEnamyToBaseActiveDivision(List<DivisionData> dv)
        {
            List<MapBaseDataSet> bs = new List<MapBaseDataSet>();
            // プレイヤーの支配地
            foreach (int i in this._overrideMap)
            {
                // Mission bases with condition 0, with no dominion filter.
                MapBaseDataSet b = this.mapBase.Find(a => a.id == i && a.condition == 0);
                if (b != null)
                {
                    bs.Add(b);
                }
            }

            List<DivisionData> ds = new List<DivisionData>();
            foreach (MapBaseDataSet b in bs)
            {
                foreach (int m in b.corps)
                {
                    if (m != -1)
                    {
                        // Corps values are used as positions in dv, so this requires dv to be
                        // ordered such that a division's list position equals its corps number; a
                        // value past the end throws.
                        ds.Add(dv[m]);
                    }
                }

            }

            return ds;
        }

        /// <summary>
        /// プレイヤーが攻撃可能な敵の拠点内にいる敵の部隊
        /// </summary>
        /// <returns>部隊リスト</returns>
        public List<int[]> GetEnamyToBaseActiveMach()
        {
            List<MapBaseDataSet> ms = this.GetEnamyToBaseActive();
            List<int[]> ms2 = new List<int[]>();

            for (int i = 0; i < ms.Count; i++)
            {
                // Reads exactly ten corps slots, so each base's corps array must have at least ten
                // entries.
                for (int j = 0; j < 10; j++) //10個
                {
                    if (ms[i].corps[j] != -1)
                    {
                        // Each pair is [corps number, terrain index of the base holding it].
                        ms2.Add(new int[] { ms[i].corps[j], ms[i].geograph });
                    }
                }
            }
            return ms2;
        }

        /// <summary>
        /// 攻撃可能判定
        /// </summary>
        /// <param name="n">判定対象のマップベースデータ</param>
        /// <returns>攻撃可能判定</returns>
        public bool IsPlayerAttack(MapBaseDataSet n)
        {
            // A player base counts as attackable when any corps slot is filled; any other base
            // counts only if TurninPlayerToBase put its id in _attackMap.
            if (n.dominion == 1)
            {
                foreach (int i in n.corps)
                {
                    if (i != -1)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                foreach (int i in this._attackMap)
                {
                    if (i == n.id)
                    {
                        return true;
                    }
                }
                return false;
            }

        }

        /// <summary>
        /// 敵の待機場所を設定するためのリスト
        /// </summary>
        /// <param name="dv">部隊リスト</param>
        public void SetEnamyToBase(List<DivisionData> dv)
        {
        }


        /// <summary>
        /// 部隊の待機ステータスを更新
        /// </summary>
        /// <param name="dv">部隊</param>
        /// <param name="b">待機状態の反映をするかどうか</param>
        public void SetEnamyToBase(DivisionData dv, bool b)
        {
            // 待機
            if (dv.GetStandby() == 1)
            {
                // Standby 1 swaps the current and saved positions, so two calls in a row return
                // the division to where it started.
                int t = dv.position;
                dv.position = dv.positionback;
                dv.positionback = t;  
            }
            // 待機～
            else if (dv.GetStandby() >= 2)
            {
                // Standby 2 or higher removes the division from the map with position -1.
                dv.position = -1;
            }
            //出撃
            else if (dv.GetStandby() == 0 & b)
            { 
                // A division already on the map picks among player bases next to non-player
                // territory through GetLotsTableMarge2; one with position -1 goes to the enemy
                // head base chosen by GetLotsTableMarge3. The move is taken only when a base is
                // found and its tenth corps slot is free, and the old position is kept in
                // positionback.
                MapBaseDataSet n2 = dv.position != -1 ? this.GetLotsTableMarge2(this.GetEnamyToBase()) : this.GetLotsTableMarge3();
                if (n2 != null && n2.corps[9] == -1)
                {
                    dv.positionback = dv.position;
                    dv.position = n2.id;
                }
        
            }
        }


        /// <summary>
        /// 部隊の待機ステータスを更新
        /// </summary>
        /// <param name="dv">部隊</param>
        public void SetEnamyToBase(DivisionData dv)
        {
            if (dv == null)
            {
                return;
            }

            if (dv.GetStandby() == 1)
            {
                // Restores the saved position only when one was recorded; -1 leaves the current
                // position in place.
                if (dv.positionback != -1)
                {
                    dv.position = dv.positionback;
                }
            }
            else if (dv.GetStandby() >= 2)
            {
                // Standby 2 or higher takes the division off the map, as in the two-argument
                // overload.
                dv.position = -1;
            }
        }


        /// <summary>
        /// 敵部隊行動ルーチン
        /// </summary>
        /// <param name="mb">抽選対象リスト</param>
        /// <returns>マップベースデータ</returns>
        public MapBaseDataSet GetLotsTableMarge(List<MapBaseDataSet> mb)
        {
            //本拠点50%残りの50%を拠点の数で割ったのが、配置見込み確率
            //本拠点の確率50%

            //テーブルの大きさ
            int n = 256;

            //本拠点見込み
            float faxe1 = 0.5f;

            //本拠点数
            int nmain = 0;

            //配置数
            int nsub = 0;

            // Splits the candidates into head bases and others; head bases share half of a
            // 256-entry table and the others share the rest.
            foreach (MapBaseDataSet m in mb)
            {
                if (m.head)
                {
                    nmain++;
                }
                else
                {
                    nsub++;
                }
            }

            //本拠点の見込み配置数
            int nPlayerTerritory = (int)(n * faxe1 / nmain);

            //拠点の見込み配置数
            int nOtherAreas = (int)(n * (1 - faxe1) / nsub);

            List<int> tablelist = new List<int>();

            for (int i = 0; i < mb.Count; i++)
            {
                //本拠点の場合
                int nmax = mb[i].head ? nPlayerTerritory : nOtherAreas;
               

                for (int j = 0; j < nmax; j++)
                {
                    tablelist.Add(i);
                }
            }


            // Random.value scales to a table position, and the entry stored there is the index of
            // the chosen base in mb.
            int pro = (int)(UnityEngine.Random.value * tablelist.Count);

            return mb[tablelist[pro]];
        }

        /// <summary>
        /// 出撃抽選のテーブル作成
        /// </summary>
        /// <param name="mb">候補拠点</param>
        /// <returns>抽選された拠点</returns>
        public MapBaseDataSet GetLotsTableMarge2(List<MapBaseDataSet> mb)
        {
            // 本拠点に向かう確率 %
            int h = 50;

            // Both lists keep mb's order; an empty mb makes both empty and the method returns
            // null.
            List<MapBaseDataSet> headlist = mb.FindAll(a => a.head);
            List<MapBaseDataSet> otherlist = mb.FindAll(a => !a.head);

            // A new System.Random is created each call rather than using Unity's generator.
            System.Random r = new System.Random();

            //どちらかのリストが0の場合は対象が１つなのでそれを返す
            if (headlist.Count > 0 && otherlist.Count == 0)
            {
                if (headlist.Count == 1)
                {
                    return headlist[0];
                }
                else
                {
                    return headlist[r.Next(headlist.Count)];
                }
            }
            else if (headlist.Count == 0 && otherlist.Count > 0)
            {
                if (otherlist.Count == 1)
                {
                    return otherlist[0];
                }
                else
                {
                    return otherlist[r.Next(otherlist.Count)];
                }

            }
            else if (headlist.Count > 0 && otherlist.Count > 0)
            {
                //抽選を行う
                if (r.Next(100) < h)
                {
                    //本拠点抽選
                    if (headlist.Count == 1)
                    {
                        return headlist[0];
                    }
                    else
                    {
                        return headlist[r.Next(headlist.Count)];
                    }
                }
                else
                {
                    //拠点抽選
                    if (otherlist.Count == 1)
                    {
                        return otherlist[0];
                    }
                    else
                    {
                        return otherlist[r.Next(otherlist.Count)];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 出撃抽選のテーブル作成
        /// </summary>
        /// <returns>抽選された拠点</returns>
        public MapBaseDataSet GetLotsTableMarge3()
        {
            // オーバーライドされた有効な拠点のリストを取得
            List<MapBaseDataSet> mb = new List<MapBaseDataSet>();
            foreach (int i in this._overrideMap)
            {
                // Candidates are mission head bases not held by the player with condition 0.
                MapBaseDataSet bs = this.mapBase.Find(a => a.id == i && a.head && a.dominion != 1 && a.condition == 0);
                if (bs != null)
                {
                    mb.Add(bs);
                }
            }

            // The highest id wins, so the result is fixed for a given map rather than drawn; null
            // when there is no candidate.
            List<MapBaseDataSet> ss = mb.OrderByDescending(a => a.id).ToList();

            if (ss.Count > 0)
            {
                return ss[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 部隊行動ルーチンのリストアップ
        /// </summary>
        /// <param name="dv">部隊リスト</param>
        public void UpdateCrops(List<DivisionData> dv)
        {
            // Condition 0 is the default load condition.
            this.UpdateCrops(dv, 0);
        }

        /// <summary>
        /// 部隊行動ルーチンのリストアップ
        /// </summary>
        /// <param name="dv">部隊リスト</param>
        /// <param name="n">load条件（占領状態など）</param> 
        public void UpdateCrops(List<DivisionData> dv, int n)
        {

            foreach (MapBaseDataSet ms in this.mapBase)
            {
                if (ms.condition == n)
                {
                    // Corps lists are cleared before the loop below refills them, so divisions
                    // that moved or left are not kept on their old base.
                    ms.ResetCrops();
                }
            }

            foreach (DivisionData d in dv)
            {
                if (d != null)
                {
                    MapBaseDataSet ms = this.mapBase.Find(a => a.id == d.position && a.condition == n);
                    if (ms != null)
                    {
                        // A division is placed only when reinforcements is 0 and GetStandby(0, 1)
                        // is true, and only on a base with condition n at its position.
                        if (d.reinforcements == 0 && d.GetStandby(0, 1))
                        {
                            ms.AddCrops(d.index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// プレイヤー部隊から敵の拠点への行動
        /// </summary>
        /// <param name="gd">戦闘設定クラス</param>
        public void SetPlayerToEnamyBase(GameData.BattleSettingData gd)
        {
            // gd.mapBase holds the id of the base the battle took place on.
            MapBaseDataSet mb = this.mapBase.Find(a => a.id == gd.mapBase);
            if (mb != null)
            {
                // Only bases that IsDominionToEnamy does not report as enemy change hands here.
                if (!mb.IsDominionToEnamy()) //敵じゃないとき
                {
                    System.Collections.Generic.List<string> a = new System.Collections.Generic.List<string>();

                    int num = 0;

                    // The message is chosen from the dominion before the change below: a
                    // non-player base gives the capture message (mes002) and a player base the
                    // defence message (mes003), each also tagging the last finalViewList entry.
                    if (mb.dominion != 1)
                    {
                        a.Add(String.Format(TextResource.Get("scene_mapselector", "mes002"), mb.name));
                        
                        if ((num = GameDatas.Instance.userData.gameData.finalViewList.Count) > 0)
                        {
                            GameDatas.Instance.userData.gameData.finalViewList[num - 1] += " basesResult=" + "占領";
                        }


                    }
                    else
                    {
                        a.Add(String.Format(TextResource.Get("scene_mapselector", "mes003"), mb.name));

                        if ((num = GameDatas.Instance.userData.gameData.finalViewList.Count) > 0)
                        {
                            GameDatas.Instance.userData.gameData.finalViewList[num - 1] += " basesResult=" + "防衛";
                        }
                    }

                    // The cut-in payload is joined with commas: message, "1", the leader unit's
                    // first image of the first battling division, and a sound path.
                    a.Add("1");
                    a.Add(GameDatas.Instance.userData.Divisions.player[gd.battling[0]].unit[GameDatas.Instance.userData.Divisions.player[gd.battling[0]].leader].image1[0]);
                    a.Add("se/SE0222_battlefield");
                    
                    // The base becomes player-held whether it was captured or defended.
                    mb.dominion = 1;

                    // The cut-in is queued only while an enemy head base is still in the mission
                    // and the battle is not an event battle.
                    if (IsEnamyToBaseHqCount() > 0 && !GameDatas.Instance.userData.gameData.eventBattle)
                    {
                        InformationCutinControl.QueueInfo(string.Join(",", a.ToArray()), a[0], "cut3");
                    }
                }
            }
        }

        /// <summary>
        /// プレイヤー支配地域に入った敵を返還する
        /// </summary>
        /// <param name="dv">部隊リスト</param>
        /// <returns>プレイヤーが支配する本拠点の数</returns>
        public int SetEnamyToBaseDivision(List<DivisionData> dv)
        {
            //部隊が敵の場所に到着した時
            List<string> mapNames = new List<string>();

            //支配地になっている敵本拠点を取得して支配地の状態にする
            foreach (DivisionData d in dv)
            {
                // Only active divisions on sortie (standby 0) can take a base, and only bases with
                // condition 0.
                if (d.CheckActive && d.GetStandby() == 0)
                {
                    // The unit's position is matched against base ids.
                    MapBaseDataSet n = this.mapBase.Find(b => b.id == d.position);
                    if (n != null && n.condition == 0)
                    {
                        
                        // A base whose dominion already matches the division is left unannounced,
                        // and mapNames keeps each base name announced once per call even when
                        // several divisions arrive.
                        if (n.dominion != d.dominion && !mapNames.Contains(n.name))
                        {

                            System.Collections.Generic.List<string> a = new System.Collections.Generic.List<string>();

                            a.Add(String.Format(TextResource.Get("scene_mapselector", "mes004"), n.name));

                            int num = 0;
                            if ((num = GameDatas.Instance.userData.gameData.finalViewList.Count) > 0)
                            {
                                GameDatas.Instance.userData.gameData.finalViewList[num - 1] += " basesResult=" + "陥落";
                            }

                            a.Add("1");
                            a.Add("map_cityBaseObject_" + n.structure);
                            a.Add("se/SE1000_bell02");

                            InformationCutinControl.QueueInfo(string.Join(",", a.ToArray()), a[0], "cut2");

                            

                            mapNames.Add(n.name);
                        }
                        // The dominion is set on every match, including bases already announced or
                        // already held by that dominion.
                        n.dominion = d.dominion;

                    } 
                }
            }

            //プレイヤーが支配する本拠点の数。クリア条件の判定に使う
            List<MapBaseDataSet> mnes = new List<MapBaseDataSet>();
            // The return value counts mission head bases the player holds with condition 0, after
            // the changes above.
            foreach (int n in this._overrideMap)
            {
                MapBaseDataSet mn = this.mapBase.Find(a => a.id == n && a.head && a.dominion == 1 && a.condition == 0);
                if (mn != null)
                {
                    mnes.Add(mn);
                }
            }

            return mnes.Count;
        }

        /// <summary>
        /// 拠点のリンクを張る
        /// </summary>
        /// <param name="ms">リンクを張る拠点</param>
        /// <param name="tar">リンク先の拠点</param>
        public void SetTargets(MapBaseDataSet ms, List<MapBaseHandler> tar)
        {
            //tarからtargetを登録
            foreach (MapBaseHandler mh in tar)
            {
                // Null handlers and ids with no base are skipped.
                if (mh != null)
                {
                    MapBaseDataSet m2 = this.GetMapBase(mh.id);
                    if (m2 != null)
                    {
                        // Links are added in both directions and never twice, so the walk in
                        // GetHeadFromToBase can go either way along a link.
                        ms.targets = ms.targets ?? new List<MapBaseDataSet>();

                        if (!ms.targets.Contains(m2))
                        {
                            ms.targets.Add(m2);
                        }

                        m2.targets = m2.targets ?? new List<MapBaseDataSet>();
                        if (!m2.targets.Contains(ms))
                        {
                            m2.targets.Add(ms);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 戦闘状態にある部隊を取得。リンク切れの回避
        /// </summary>
        /// <param name="n">マップベースデータのID</param>
        /// <returns>マップベースデータ</returns>
        public MapBaseDataSet SetMapBaseCashe(int n, MapBaseHandler tar)
        {
            MapBaseDataSet ms = this.GetMapBase(n);
            if (ms != null)
            {
                // Rebuilds the links of base n from the handler's target list; a missing base
                // returns null without touching links.
                this.SetTargets(ms, tar.target);
            }

            return ms;
        }

        /// <summary>
        /// 起動する時の初期拠点
        /// </summary>
        /// <returns>たまたまリストの若い番号にあるIDを返す</returns>
        public int GetStartToBase()
        {
            MapBaseDataSet bs = null;

            // The first match in _overrideMap order is the start base: a mission head base held by
            // the player with condition 0.
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet b = this.mapBase.Find(a => a.id == i && a.dominion == 1 && a.head && a.condition == 0);
                if (b != null)
                {
                    bs = b;
                    break;
                }
            }

            return bs.id;
        }

        /// <summary>
        /// 起動時の初期化
        /// </summary>
        public void InitStartToBase()
        {
            MapControl.menumode = 0;
            // The menu mode is reset and the same start base id is stored both in MapControl and
            // in selectID.
            MapControl.startID = this.GetStartToBase();
            this.selectID = this.GetStartToBase();
        }

        /// <summary>
        /// イベント起動時の初期化
        /// </summary>
        public void InitStartToBaseEvent()
        {
            MapControl.menumode = 0;
            // -1 marks that an event start has no start base.
            MapControl.startID = -1;
        }

        /// <summary>
        /// 自支配地域の得られる資源量の総量
        /// </summary>
        /// <returns>得られる資源量の総量</returns>
        public List<int> GetMapBaseOverrideMaterial()
        {
            List<MapBaseDataSet> b = new List<MapBaseDataSet>();
            // プレイヤーの支配地
            foreach (int i in this._overrideMap)
            {
                MapBaseDataSet bs = this.mapBase.Find(a => a.id == i && a.condition == 0);
                if (bs != null)
                {
                    b.Add(bs);
                }

            }
            // One total per slot of the list returned by SetInitialize; each player-held mission
            // base with condition 0 adds its material values slot by slot, so material needs at
            // least that many entries.
            List<int> tablelist = HDDataSetDef.SetInitialize(4, 0);

            foreach (MapBaseDataSet m in b)
            {

                if (m.dominion == 1)
                {
                    for (int i = 0; i < tablelist.Count; i++)
                    {
                        tablelist[i] += m.material[i];
                    }


                }
            }


            return tablelist;
        }

        /// <summary>
        /// オーバーライドされたマップの占領状態を変更
        /// </summary>
        /// <param name="n">条件</param>
        public void SetMapBaseOverrideMapBase(int n)
        {

            foreach (int i in this._overrideMap)
            {
                // Sets dominion n on every mission base with condition 0, leaving other bases
                // unchanged.
                MapBaseDataSet bs = this.mapBase.Find(a => a.id == i && a.condition == 0);
                if (bs != null)
                {
                    bs.dominion = n;
                }
            }
        }

        /// <summary>
        /// 新しいマップデータを再ロードする
        /// </summary>
        public void ResetMapBaseReadData()
        {
            // Replaces all base state with the default data; RestorData and SetTargets are not
            // called here.
            this.mapBase = BinaryLoad.ReadDataSet<MapBaseDataSet>();
        }
 
        public bool CheckEnemyDeathEventBattle()
        {
            // Delegates to the base whose id equals selectID.
            return this.mapBase.Find(b => b.id == this.selectID).CheckEnemyDeathEventBattle();
        }

        public List<int> GetMapHandleTartget(int id)
        {
            List<int> tars = new List<int>();

            MapBaseDataSet ms = this.GetMapBase(id);
            if (ms != null)
            {
                // Returns the ids of the bases linked to the given base, or an empty list when the
                // id is unknown.
                foreach (MapBaseDataSet m2 in ms.targets)
                {
                     if (m2 != null)
                    {
                        tars.Add(m2.id);
                    }
                }
            }

            return tars;
        }
    }
}

/*
 * Keeps the player and enemy unit lists and runs roster-wide operations over them: deep copying,
 * resyncing each unit against its definition in GameDatas.Instance.userData.UnitDataSet, building
 * index-keyed lookups, restoring skills, troop replenishment and rankings. Many player-side
 * operations only touch units whose barrack is 0 or 1, while enemy healing and battle HP clearing
 * take every unit. Difficulty, turn, resource and division values are read live from the
 * GameDatas.Instance.userData singleton, so it must be loaded before HealEnemy, TurnEnd,
 * RestoreSkills or UpdateSet run. TurnEnd ties these together by healing player units and giving
 * them experience, then replenishing enemies.
 */
using System;
using System.Collections.Generic;

namespace DataSet
{
    [System.Serializable]
    public class UnitDataControl : System.ICloneable, IHealControl
    {
        //プレイヤー
        [UnityEngine.SerializeField] private List<UnitData> _player;
        /// <summary>
        /// The getter replaces a null list with a new empty one and stores it, so callers always
        /// get a live list they can add to; Set, Clone and UpdateSet read the raw field instead.
        /// </summary>
        public List<UnitData> player
        {
            get { return _player = _player != null ? _player : new List<UnitData>(); }
            set { _player = value; }
        }
        //敵
        [UnityEngine.SerializeField] private List<UnitData> _enemy;
        public List<UnitData> enemy
        {
            get { return _enemy = _enemy != null ? _enemy : new List<UnitData>(); }
            set { _enemy = value; }
        }
        //部隊
        private DivisionDataControl divisions {
            get {
                return GameDatas.Instance.userData.Divisions;
            }
        }
        //ゲーム用
        private GameData gamedata {
            get { return GameDatas.Instance.userData.gameData; }
        }
        //難易度補正
        private int Diff
        {
            // Sum of the two difficulty settings; HealEnemy uses it both as a base multiplier and
            // as the weight of the turn term.
            get { return gamedata.difficulty + gamedata.difficulty2; }
        }
        //兵員補充(敵用)
        public int HealEnemy
        {
            // The result is (Diff + 1) * 10 plus the turn's Sqrt value times Diff, truncated to
            // int. With Diff 0 the turn term drops out and the result is 10 on every turn; with
            // Diff 2 the base is 30 and the turn's Sqrt value is doubled before truncation.
            get
            {
                Double n = (double)gamedata.turn;
                return (Diff + 1) * 10 + (int)(n.Sqrt * Diff);
            }
        }
        //軍団
        private ForceData forcedata
        {
            get { return GameDatas.Instance.userData.forceData; }
        }

        //コンストラクタ
        public UnitDataControl()
        {
            // Only the parameterless constructor creates empty lists; the copy constructor relies
            // on Set to assign them.
            _player = new List<UnitData>();
            _enemy = new List<UnitData>();
        }
        public UnitDataControl(UnitDataControl dat)
        {
            Set(dat);
        }

        //セット
        public void Set(UnitDataControl dat)
        {
            // Each UnitData is cloned, so edits to this copy do not reach the source lists; dat's
            // raw fields are read, so its lists must not be null.
            _player = new List<UnitData>();
            foreach (UnitData ud in dat._player)
            {
                _player.Add((UnitData)ud.Clone());
            }
            _enemy = new List<UnitData>();
            foreach (UnitData ud in dat._enemy)
            {
                _enemy.Add((UnitData)ud.Clone());
            }
        }

        //クローン
        public object Clone()
        {
            // Builds through the parameterless constructor, then swaps its empty lists for
            // element-by-element clones, giving the same deep copy as Set.
            UnitDataControl dat = new UnitDataControl();
            //プレイヤーユニット
            dat._player = new List<UnitData>();
            foreach (UnitData ud in _player)
            {
                dat._player.Add((UnitData)ud.Clone());
            }
            //敵ユニット
            dat._enemy = new List<UnitData>();
            foreach (UnitData ud in _enemy)
            {
                dat._enemy.Add((UnitData)ud.Clone());
            }
            return dat;
        }

        //ユニット定義を再取得
        public void UpdateSet()
        {
            // Without the definition table nothing is resynced, and unit barrack values are left
            // as they are.
            if (GameDatas.Instance.userData.UnitDataSet == null) return;
            
            //プレイヤー
            foreach (UnitData ud in _player)
            {
                // Definitions are matched by id; a unit whose id has no definition keeps its
                // current data and equipment untouched.
                UnitDataSet uds = GameDatas.Instance.userData.UnitDataSet.Find(a => a.id == ud.id);
                if (uds != null)
                {
                    ud.UpdateSet(uds);
                    // Slot i is checked against the definition's equipID[i], so a unit's equip
                    // count must not exceed the length of the definition's equipID list.
                    for (int i = 0; i < ud.equip.Count; i++)
                    {
                        //データと共有している装備の矛盾を解消(装備庫を参照)
                        if (ud.equip[i].index > HDDataSetDef.NONINDEX)
                        {
                            // A slot holding a stored item (index above NONINDEX) is looked up in
                            // itemDatas; if that item's equip type differs from the type the
                            // definition now allows in this slot, the player unit loses it. An
                            // index with no matching item stays equipped.
                            ItemDataSet ids = GameDatas.Instance.userData.itemDatas.Find(a => a.index == ud.equip[i].index);
                            if (ids != null && ids.equipType.id != uds.equipID[i]) ud.RemoveEquip(i);
                        }
                        // The slot's allowed type is overwritten in every case, so it follows the
                        // definition even when no item was checked.
                        ud.equip[i].equipID = uds.equipID[i];
                    }
                }
                // Runs whether or not a definition was found: a unit assigned to a division
                // (division not -1) with barrack 1 is moved to barrack 0.
                if (ud.division != -1 && ud.barrack == 1) ud.barrack = 0;
            }
            
            //敵
            foreach (UnitData ud in _enemy)
            {
                UnitDataSet uds = GameDatas.Instance.userData.UnitDataSet.Find(a => a.id == ud.id);
                if (uds != null)
                {
                    ud.UpdateSet(uds);
                    for (int i = 0; i < ud.equip.Count; i++)
                    {
                        //データと共有している装備の矛盾を解消(装備庫を参照)
                        if (ud.equip[i].index > HDDataSetDef.NONINDEX)
                        {
                            ItemDataSet ids = GameDatas.Instance.userData.itemDatas.Find(a => a.index == ud.equip[i].index);
                            // For enemies a mismatched item is passed back to SetEquip for the
                            // same slot instead of being removed, and no barrack adjustment
                            // follows.
                            if (ids != null && ids.equipType.id != uds.equipID[i]) ud.SetEquip(i, ids);
                        }
                        ud.equip[i].equipID = uds.equipID[i];
                    }
                }
            }
        }

        //プレイヤー辞書
        public Dictionary<int, UnitData> GetPlayerDic()
        {
            Dictionary<int, UnitData> dic = new Dictionary<int, UnitData>();
            foreach (UnitData ud in _player)
            {
                // Indexer assignment means a duplicate index keeps the later unit rather than
                // throwing; an empty list yields an empty dictionary.
                dic[ud.index] = ud;
            }
            return dic;
        }
        //敵辞書
        public Dictionary<int, UnitData> GetEnemyDic()
        {
            Dictionary<int, UnitData> dic = new Dictionary<int, UnitData>();
            foreach (UnitData ud in _enemy)
            {
                dic[ud.index] = ud;
            }
            return dic;
        }
        //辞書
        public Dictionary<int, UnitData> GetDic(int n)
        {
            // Only 1 selects the player dictionary; every other value, including 0 or a negative,
            // returns the enemy one.
            if (n == 1)
                return GetPlayerDic();
            else
                return GetEnemyDic();
        }

        /// <summary>
        /// 全ユニットのスキルを基礎値に戻す（出撃リストの読み込み時用）
        /// </summary>
        public void RestoreSkills()
        {
            foreach (UnitData ud in player)
            {
                // Player units always restore with a second argument of 0.
                ud.SetBaseSkill(ud.unitDatas, 0);
            }
            foreach (UnitData ud in enemy)
            {
                // Enemies use the dominion of the enemy division at their division index, falling
                // back to 1 when that index is at or past the end of the enemy division list.
                ud.SetBaseSkill(ud.unitDatas, ud.division >= GameDatas.Instance.userData.Divisions.enemy.Count ? 1 : GameDatas.Instance.userData.Divisions.enemy[ud.division].dominion);
            }
        }

        /// <summary>
        /// 合計補充コスト
        /// </summary>
        public int GetHealthCost(float per)
        {
            int total = 0;
            foreach (UnitData ud in player)
            {
                // Sums per-unit costs only for units with barrack 0 or 1; other units add nothing,
                // and an empty roster gives 0.
                if (ud.barrack == 0 || ud.barrack == 1) total += ud.GetHealthCost(per);
            }
            return total;
        }
        /// <summary>
        /// 補充コスト(スタンバイ者を除く)
        /// </summary>
        public int GetHealthCost2(float per)
        {
            int total = 0;
            foreach (UnitData ud in player)
            {
                // Same filter as GetHealthCost, additionally skipping units whose IsStandBy is
                // true.
                if (ud.barrack == 0 || ud.barrack == 1) if (!ud.IsStandBy) total += ud.GetHealthCost(per);
            }
            return total;
        }

        /// <summary>
        /// 兵員補充
        /// </summary>
        public void Heal(float per)
        {
            foreach (UnitData ud in player)
            {
                // Heals by the float rate per; Heal2 below applies the same filter plus the
                // stand-by exclusion used by GetHealthCost2.
                if (ud.barrack == 0 || ud.barrack == 1) ud.Heal(per);
            }
        }
        /// <summary>
        /// 兵員補充(スタンバイ者を除く)
        /// </summary>
        public void Heal2(float per)
        {
            foreach (UnitData ud in player)
            {
                if (ud.barrack == 0 || ud.barrack == 1) if(!ud.IsStandBy) ud.Heal(per);
            }
        }

        /// <summary>
        /// 兵員補充兼経験者
        /// </summary>
        /// <param name="hpadd">HP加点</param>
        /// <param name="expadd">経験加点</param>
        public void HealExp(int hpadd, int expadd)
        {
            foreach (UnitData ud in player)
            {
                if (ud.barrack == 0 || ud.barrack == 1)
                {
                    // Here Heal receives an int amount rather than a rate, and experience is added
                    // with no cap in this method.
                    ud.Heal(hpadd);
                    ud.exp += expadd;
                }
            }
        }

        /// <summary>
        /// 敵兵補充
        /// </summary>
        public void HealE(int add)
        {
            // Unlike the player methods, every enemy unit is healed with no barrack check.
            foreach (UnitData ud in enemy)
            {
                ud.Heal(add);
            }
        }

        //ターン終了
        public void TurnEnd()
        {
            // Player units receive the add values of resource entries 4 and 5 as HP and experience
            // before enemies receive HealEnemy; forcedata.resource must therefore hold at least
            // six entries.
            HealExp(forcedata.resource[4].add, forcedata.resource[5].add);
            HealE(HealEnemy);
        }

        //雇用状況を取得
        /// <summary>
        /// 雇用数,平均レベル
        /// </summary>
        public List<int> GetEmploy()
        {
            // para[0] counts units with barrack 0 or 1, and para[1] first sums their levels.
            List<int> para = HDDataSetDef.SetInitialize(2, 0);
            foreach (UnitData ud in player)
            {
                if (ud.barrack == 0 || ud.barrack == 1)
                {
                    para[0]++;
                    para[1] += ud.level;
                }
            }
            // Integer division truncates the average: levels 5, 6 and 8 sum to 19, and 19 / 3
            // gives 6; with no counted units the average is 0 rather than a division by zero.
            para[1] = para[0] > 0 ? para[1] / para[0] : 0;
            return para;
        }

        //ユニットランキング
        public List<string> UnitRankingSort(HDDataSetDef.ENUMUNITRANKING typ)
        {
            List<UnitData> udlist = new List<UnitData>();
            foreach (UnitData ud in player)
            {
                // This filter is wider than elsewhere, since any barrack above -1 qualifies; each
                // unit is copied through the UnitData copy constructor so sorting leaves the
                // roster's order alone.
                if (ud.barrack > -1) udlist.Add(new UnitData(ud)); 
            }
            // Each comparer subtracts a from b, giving descending order; any type other than the
            // two damage rankings sorts by kills. List.Sort is not stable, so tied units may come
            // out in any order.
            switch (typ)
            {
                case HDDataSetDef.ENUMUNITRANKING.攻撃ダメージ:
                    udlist.Sort((a, b) => b.ranking.attack - a.ranking.attack);
                    break;
                case HDDataSetDef.ENUMUNITRANKING.反撃ダメージ:
                    udlist.Sort((a, b) => b.ranking.strike - a.ranking.strike);
                    break;
                default:
                    udlist.Sort((a, b) => b.ranking.kill - a.ranking.kill);
                    break;
            }
            // The result is a flat list of 30 strings in triples (job, unique, score), one triple
            // per rank, with unused entries left as HDDataSetDef.NULL; RANKINGCOUNT must not
            // exceed 10 for the writes to stay inside it.
            List<string> data = HDDataSetDef.SetInitialize<string>(30, HDDataSetDef.NULL);
            // Ranks filled are the smaller of RANKINGCOUNT and the number of qualifying units.
            int num = udlist.Count >= HDDataSetDef.RANKINGCOUNT ? HDDataSetDef.RANKINGCOUNT : udlist.Count;
            for(int i = 0; i < num; i++)
            {
                data[i * 3] = udlist[i].job.ToString();
                data[i * 3 + 1] = udlist[i].unique;
                // The score column repeats the same choice of ranking value that drove the sort.
                data[i * 3 + 2] = typ == HDDataSetDef.ENUMUNITRANKING.攻撃ダメージ ? udlist[i].ranking.attack.ToString() : typ == HDDataSetDef.ENUMUNITRANKING.反撃ダメージ ? udlist[i].ranking.strike.ToString() : udlist[i].ranking.kill.ToString();
            }
            return data;
        }

        /// <summary>
        /// Clears the battle HP of every unit on both sides, with no barrack filter.
        /// </summary>
        public void InitBattleHP()
        {
            foreach (UnitData ud in player)
            {
                ud.ClearBattleHP();
            }
            foreach (UnitData ud in enemy)
            {
                ud.ClearBattleHP();
            }
        }

        /// <summary>
        /// リストに入れていないユニット数
        /// </summary>
        public int UnregisteredPlayer()
        {
            // Counts units whose NoEntry is true across the whole player list, regardless of
            // barrack.
            int cnt = 0;
            foreach(UnitData ud in player)
            {
                if (ud.NoEntry) cnt++;
            }
            return cnt;
        }

        /// <summary>
        /// Player units in barrack 0 or 1 flagged DEATH get hp.SetNow1(); living units and other
        /// barracks are left alone.
        /// </summary>
        public void EventBattleHP1()
        {
            foreach (UnitData ud in player)
            {
                if (ud.barrack == 0 || ud.barrack == 1)
                    if (ud.DEATH) ud.hp.SetNow1();
            }
        }

        /// <summary>
        /// 完全に治療する
        /// </summary>
        public void Transfers()
        {
            // Restores full HP for player units in barrack 0 or 1; enemies are not touched.
            foreach (UnitData ud in player)
            {
                if (ud.barrack == 0 || ud.barrack == 1) ud.hp.Full();
            }
        }
    }
}

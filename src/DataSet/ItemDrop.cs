/*
 * Decides item drops after battles and updates the owned counts in the current user's item list.
 * Item IDs are built from a type number and a rank through one format string. SearchItem picks a
 * random existing item of a rank, and GetKeyDrop rolls a chance for one of two fixed key items.
 * GetDrop derives a rank from the enemy division's strength and falls back to the type-11 item of
 * that rank when the chosen item is at its limit. OpenRankItems unlocks a rarity by turning every
 * locked non-key item of it to 0 owned.
 */
using System.Linq;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Common;
using LitJson;

namespace DataSet
{
    /// <summary>
    /// アイテムドロップ処理
    /// </summary>
    public class ItemDrop
    {
        /// <summary>
        /// Two-digit, zero-padded fields: type 3 and rank 5 give E03-05.
        /// </summary>
        private string baseStr = "E{0:00}-{1:00}";

        /// <summary>
        /// Resolved through GameDatas.Instance on every access, so these always follow the
        /// currently loaded user data.
        /// </summary>
        private List<ItemDataSet> itemdata { get { return GameDatas.Instance.userData.itemDatas; } }
        private GameData gamedata { get { return GameDatas.Instance.userData.gameData; } }

        public string MakeItemID(int typeNo,int rareCnt)
        {
            // Types 0 to 10 use the rank directly; type 11 and above first map the rank through
            // the HDDataSetDef.DROP11 table.
            if (typeNo < 11) return string.Format(baseStr, typeNo, rareCnt);
            else return string.Format(baseStr, typeNo, HDDataSetDef.DROP11[rareCnt]);
        }
        /// <summary>
        /// 配布編集用
        /// </summary>
        /// <returns></returns>
        public string MakeIngotID(int rareCnt)
        {
            // Only the top is clamped, and the rank is used directly, without the DROP11 mapping
            // MakeItemID applies to type 11.
            if (rareCnt > HDDataSetDef.ITEMRARECOUNT) rareCnt = HDDataSetDef.ITEMRARECOUNT;

            return string.Format(baseStr, 11, rareCnt);
        }
        /// <summary>
        /// 指定したランクの対象アイテムを探す
        /// </summary>
        /// <param name="rareCnt"></param>
        /// <returns></returns>
        public string SearchItem(int rareCnt)
        {
            string wkid;
            List<string> rndItem = new List<string>();
            for (int i = 0; i < 11; ++i)
            {
                wkid = this.MakeItemID(i, rareCnt);
                if (this.itemdata.Find(a => a.id == wkid) != null) rndItem.Add(wkid);
            }
            if (rndItem.Count > 0)
            {
                // Random.Range with ints excludes the upper bound, so every candidate is equally
                // likely.
                wkid = rndItem[UnityEngine.Random.Range(0, rndItem.Count)];
            }
            else
            {
                wkid = HDDataSetDef.NULL;
            }
            return wkid;
        }

        public List<string> GetKeyDrop()
        {
            int d = 0; //修正値
            List<string> wkl = new List<string>();

            //フラグ見て、もう倒してたら抽選しない
            if (GameDatas.Instance.userData.Flags[142] == 1)
            {
                return wkl;
            }

            // val is a chance out of 10000, since per runs from 0 to 9999: val 250 drops with
            // 2.5%, and val of 10000 or more always drops.
            var val = HDDataSetDef._KEY_DROP_BASE + gamedata.difficulty * HDDataSetDef._KEY_DROP_DIFF1 + gamedata.difficulty2 * HDDataSetDef._KEY_DROP_DIFF2;
            var per = UnityEngine.Random.Range(0, 10000);
            if (val > per)
            {
                // d is 1 on every drop here, so exactly one key is counted and listed.
                d++;

                string drop_key = "E12-09";
                per = UnityEngine.Random.Range(0, 10);
                //10%の確率で別のキーになる
                if (per == 0)
                {
                    drop_key = "E12-10";
                }

                //持ち数アップ
                ItemDataSet wkitem = itemdata.Find(a => a.id == drop_key);
                // A count of -1 is lifted to 0 before adding, so a locked key goes to 1, not 0.
                if (wkitem.max < 0)
                {
                    wkitem.max = 0;
                }
                wkitem.max += d;

                //配布用
                for (int i = 0; i < d; ++i)
                {
                    wkl.Add(drop_key);
                }
            }

            return wkl;
        }

        /// <summary>
        /// ドロップアイテムを選択する
        /// </summary>
        /// <param name="div"></param>
        /// <param name="enemydiv"></param>
        /// <returns></returns>
        public string GetDrop(DivisionData div, DivisionData enemydiv)
        {
            List<int> levels = new List<int>();
            List<int> cost = new List<int>();
            int additem = 0;
            int enemycnt = 0;
            int posval;
            var rndseed = 0;
            int itemind;
            int i;
            string wkid = HDDataSetDef.NULL;
            ItemDataSet wkitem;

            // Only slots passing CheckUnit contribute, and at least one must pass, since Max on an
            // empty list throws.
            for (i = 0; i < enemydiv.divs.Length; ++i) if (enemydiv.CheckUnit(i))
                {
                    levels.Add(enemydiv.unit[i].level);
                    cost.Add(enemydiv.unit[i].cost);
                    enemycnt++;
                }
            additem = div.battle.CalcR003;
            // Example: highest level 10, CalcR003 2, highest cost 5 and three units give
            // (10+2)*(5+3*2) = 132, before flag 130 is added.
            posval = (levels.Max() + additem) * (cost.Max() + enemycnt * 2);
            posval += GameDatas.Instance.userData.Flags[130];

            // The roll lands in [posval/2, posval), for example 66 to 131 when posval is 132.
            rndseed = UnityEngine.Random.Range(posval / 2, posval);
            itemind = UnityEngine.Random.Range(0, HDDataSetDef.ITEMDROPCOUNT);
            // The rank is the first index from 1 whose DROPRATE threshold exceeds the roll; if
            // none does, i ends at DROPRATE.Count, and that value becomes the rank.
            for (i = 1; i < HDDataSetDef.DROPRATE.Count; ++i)
            {
                if (rndseed < HDDataSetDef.DROPRATE[i])
                {
                    wkid = MakeItemID(itemind, i);
                    break;
                }
            }
            if (i >= HDDataSetDef.DROPRATE.Count)
            {//ランク FのID
                wkid = MakeItemID(itemind, i);
            }

            // An ID with no matching item is returned as is, with no count change.
            wkitem = this.itemdata.Find(a => a.id == wkid);
            if (wkitem != null)
            {
                // At the limit, the drop switches to the type-11 item of the same rank. If that
                // item is missing or also full, nothing drops and NULL is returned.
                if (wkitem.max >= wkitem.limit)
                {
                    wkid = MakeItemID(11, i);
                    wkitem = this.itemdata.Find(a => a.id == wkid);
                    if (wkitem != null && wkitem.max < wkitem.limit)
                    {
                        // A fallback item at -1 is still locked: it becomes 1 owned and unlocks
                        // the rest of its rarity.
                        if (wkitem.max == -1)
                        {
                            wkitem.max = 1;
                            OpenRankItems(wkitem.rare);
                        }
                        else
                        {
                            wkitem.max++;
                        }
                    }
                    else
                    {
                        wkid = HDDataSetDef.NULL;
                    }
                }
                else
                {
                    if (wkitem.equipType.id == (int)equipTypeName.ingot) OpenRankItems(wkitem.rare);
                    // -1 becomes 1, not 0, so a first drop counts as one owned.
                    wkitem.max = wkitem.max == -1 ? 1 : wkitem.max + 1;
                }
            }

            return wkid;
        }

        /// <summary>
        /// 指定ランクのアイテムを開放する
        /// </summary>
        /// <param name="r"></param>
        public static void OpenRankItems(int r)
        {
            // Key-type items are excluded, so they stay at -1 when a rank opens.
            foreach (ItemDataSet item in GameDatas.Instance.userData.itemDatas.FindAll(a => a.rare == r && a.max == -1 && a.equipType.id != (int)equipTypeName.key))
                item.max = 0;

        }
    }
}

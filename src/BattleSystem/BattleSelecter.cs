/*
 * Drives a battle test setup screen. Start begins loading "BattleScene" asynchronously with
 * activation held back, reads both difficulty values from the saved game data and renders a preset
 * player roster into playerDataText. UI callbacks store weather, time of day, battle kind,
 * difficulties and options in fields. BattleStart then writes them all into
 * GameDatas.Instance.userData, builds the player and enemy divisions, and clears m_sceneChanged so
 * that Update activates the preloaded scene once its progress reaches 0.9. GetUnitIndex,
 * GetItemIndex and GetTitleIndex resolve a string that may be an id, a name or a numeric index
 * into a list position, returning -1 when nothing matches.
 */
using BattleSystem;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DataSet;

namespace BattleSystem
{
    // 戦闘テスト画面用のコントローラ
    public class BattleSelecter : MonoBehaviour
    {
        // 敵師団データ
        [HideInInspector]
        public List<DivisionDataSet> divisionDataSet = new List<DivisionDataSet>();
        /// <summary>
        /// Replaced by each call to PlayerDatas(int) or SetPlayerDivision(int) with the division
        /// list loaded for the given difficulty.
        /// </summary>
        [HideInInspector]
        public List<DivisionDataSet> divPlayer = new List<DivisionDataSet>();
        /// <summary>
        /// Reads through the GameDatas singleton on every access, so it always reflects the current
        /// shared unit data rather than a copy taken at startup.
        /// </summary>
        public UnitDataControl unitdata
        {
            get { return GameDatas.Instance.userData.UnitData; }
        }
        /// <summary>
        /// Handle returned by LoadSceneAsync in Start; Update polls its progress and flips
        /// allowSceneActivation.
        /// </summary>
        private AsyncOperation m_AsyncOpe;
        /// <summary>
        /// Starts true so that Update cannot activate the scene until BattleStart sets it to false.
        /// </summary>
        private bool m_sceneChanged = true;
        // 初期選択項目値---
        [Header("初期敵軍師団番号---")]
        // 初期敵師団番号
        public int enemyNumber = 10;
        // プレイヤーレベル設定
        public int level = 1;
        // デバッグウインドウ
        private bool debugWindow = false;
        // ログ許可
        private bool logEnabled = true;
        // プレイヤーのユニット編成用
        private bool[] checker = new bool[6];
        // シーン遷移中
        private bool loadend = false;
        /// <summary>
        /// Once true, Update stops touching both the load text and the activation flag.
        /// </summary>
        private bool selected = false;
        GameObject BG;

        // 画面遷移スクリプト-----------------------------------------------
        public DivisionSelecter divisionSelecter;
        /// <summary>
        /// fieldSelecter is re-initialized by the day/night and main/encounter callbacks, and
        /// divisionSelecter by the first-stage difficulty callbacks.
        /// </summary>
        public FieldSelecter fieldSelecter;
        /// <summary>
        /// Source list that SetEnemyUnits searches by id when it builds enemy units.
        /// </summary>
        public List<UnitDataSet> unitDataSet = new List<UnitDataSet>();
        public Text clearText;
        public Text txt;
        public Button StartButton;
        public Image backs;

        /// <summary>
        /// Start and OnValidate set its value to enemyNumber.
        /// </summary>
        public Dropdown selectEnemy;

        // 1p
        public Toggle day;
        public Toggle night;
        /// <summary>
        /// True means night: SetNight sets it to true, SetDay sets it to false, and BattleStart
        /// stores true as 1 and false as 0.
        /// </summary>
        public bool time;
        // 2p
        public Toggle main;
        public Toggle encount;
        /// <summary>
        /// battle is 0 after SetMain and 1 after SetEncount; BattleStart copies it into result[1]
        /// of the battle setting.
        /// </summary>
        [HideInInspector]
        public int battle;

        // 3p 
        // LV設定
        public InputField enemyLevel;
        /// <summary>
        /// Holds the enemy level parsed by InputEnemyLevel.
        /// </summary>
        private int lv;

        // 4-1p
        [HideInInspector]
        public int D1;

        // 5-1p
        [HideInInspector]
        public int D2;

        // 6p
        [Header("自軍ユニット設定---")]
        public Text playerDataText;
        /// <summary>
        /// Used by the parameterless SetPlayerDivision; when it is empty, a name with a random
        /// two-digit number is generated instead.
        /// </summary>
        public string divisionName;
        /// <summary>
        /// Six slots, each an id, a name or a numeric index, resolved through GetUnitIndex; an
        /// empty slot stays unfilled.
        /// </summary>
        public List<string> unit;
        /// <summary>
        /// Equip0 and Equip1 are per-slot equipment strings resolved through GetItemIndex; -1
        /// results are skipped.
        /// </summary>
        public List<string> Equip0;
        public List<string> Equip1;
        /// <summary>
        /// Suffix and Prefix are per-slot title strings resolved through GetTitleIndex.
        /// </summary>
        public List<string> Suffix;
        public List<string> Prefix;
        /// <summary>
        /// Slot index of the leader, 0–5; CheckPlayerData and SetPlayerDivision clamp it and move
        /// it onto an occupied slot.
        /// </summary>
        public int leader;

        // 7p
        [Header("師団役割(0=攻撃/2=工作)")]
        public List<int> state;

        // 8P
        [Header("最終結果表示---")]
        public bool LastResult;

        // 画面遷移スクリプト-----------------------------------------------

        // 初期化終了
        private bool initializeEnd;

        // その他---
        // 戦場設定
        // ([0]=player/[1]=enemy)
        [Header("戦場設定---([0]=player/[1]=enemy)")]
        [Range(0, 500)]
        // 兵力値
        public int[] force = new int[2];
        /// <summary>
        /// For barrier and wall, index 0 is applied to every player division that is built, while
        /// index 1 only overrides the first enemy division in BattleStart.
        /// </summary>
        [Range(0, 5000)]
        // 障壁
        public int[] barrier = new int[2];
        [Range(0, 5000)]
        // 防御
        public int[] wall = new int[2];

        // 敵師団番号
        [HideInInspector]
        public int enemys;
        // 戦場
        [HideInInspector]
        public int fields;

        // 天候
        [HideInInspector]
        public int week;

        // サウンド関連---
        private CoreSystem.SoundManager5 sounds;

        // 初期化
        private void Start()
        {
            if (time)
            {
                day.isOn = true;
                night.isOn = false;
            }
            else
            {
                day.isOn = true;
                night.isOn = false;
            }

            // Unity holds an async load at progress 0.9 while allowSceneActivation is false, so
            // the scene is prepared in the background and only switches after BattleStart and
            // Update release it.
            m_AsyncOpe = SceneManager.LoadSceneAsync("BattleScene");
            m_AsyncOpe.allowSceneActivation = false;
            selected = false;
            // 難易度設定
            D1 = GameDatas.Instance.userData.gameData.difficulty;
            D2 = GameDatas.Instance.userData.gameData.difficulty2;

            backs.sprite = BinaryLoad.LoadSprite("advBgs/bg_909", 0.5f, 0.5f, BinaryLoad.LoadType.Auto);

            // From this point on, OnValidate re-renders the roster; before it, OnValidate does
            // nothing.
            initializeEnd = true;
            // The first roster shown comes from division 0 of the data set for difficulty D1, not
            // from the inspector slots.
            PlayerDatas(D1);
            selectEnemy.value = enemyNumber;
        }

        // 更新
        void Update()
        {
            if (!selected)
            {
                if (!loadend)
                {
                    // Shows the raw float progress, for example "0.9" while the load waits for
                    // activation.
                    txt.text = "ロード：" + m_AsyncOpe.progress.ToString();
                }

                // m_sceneChanged is false only after BattleStart, and progress reaching 0.9 means
                // the load is complete apart from activation, so both must hold before the scene
                // is switched.
                if (!m_sceneChanged && m_AsyncOpe.progress >= 0.9f)
                {
                    m_AsyncOpe.allowSceneActivation = true;
                    m_sceneChanged = true;
                    loadend = true;
                    // Setting both flags stops any further text updates and any repeated
                    // activation.
                    selected = true;
                }
            }
        }

        // インスペクタ変更時
        private void OnValidate()
        {
            if (initializeEnd)
            {
                // Renders from the inspector slots rather than the data set, so any inspector edit
                // replaces the preset roster text.
                PlayerDatas();
                selectEnemy.value = enemyNumber;
            }
        }

        // プレイヤーデータチェック
        void CheckPlayerData()
        {
            // ユニットチェック---
            for (var i = 0; i < 6; i++)
            {
                // checker[i] records whether slot i resolves to a player unit; it is used below to
                // pick a leader.
                if (GetUnitIndex(unit[i]) == -1)
                {
                    checker[i] = false;
                }
                else
                {
                    checker[i] = true;
                }
            }

            // 隊長チェック---
            if (leader < 0 || leader > 5)
            {
                // An out-of-range leader falls back to slot 0 before its occupancy is checked.
                leader = 0;
            }

            // If the leader slot is empty, the loop leaves leader at the highest valid slot (valid
            // slots 1 and 4 give 4); if no slot is valid, leader is left unchanged.
            if (!checker[leader])
            {
                for (var i = 0; i < 6; i++)
                {
                    if (checker[i])
                    {
                        leader = i;
                    }
                }
            }

            // レベルチェック---
            if (level < 1)
            {
                // The level is clamped to 1–999, which matches the three-digit D3 display in
                // PlayerDatas.
                level = 1;
            }
            if (level > 999)
            {
                level = 999;
            }
        }

        // プレイヤーユニットデータ設定
        void PlayerDatas(int diff)
        {
            StringBuilder sb = new StringBuilder();

            // Loads the division list for the given difficulty; only element 0 is displayed below.
            divPlayer = BinaryLoad.ReadDataSet<DivisionDataSet>("DivisionDataSet_" + diff.ToString());
            string[] us = new string[6];
            int[] lv = new int[6];
            string[] eq0 = new string[6];
            string[] eq1 = new string[6];
            string[] ld = new string[6];

            for (var i = 0; i < 6; i++)
            {
                // A slot is filled in only when its name is non-empty and resolves to a player
                // unit; otherwise its strings stay null and its level stays 0, so the row still
                // prints with blanks and "000".
                if (divPlayer[0].divs[i].name != string.Empty && GetUnitIndex(divPlayer[0].divs[i].name) != -1) 
                {
                    // ユニット名・レベル
                    us[i] = unitdata.player[GetUnitIndex(divPlayer[0].divs[i].name)].unitDatas.name;
                    // Unlike the parameterless overload, each slot shows its own level from the
                    // data set.
                    lv[i] = divPlayer[0].divs[i].level;
                    // 装備
                    if (GetItemIndex(divPlayer[0].divs[i].items[0].ToString()) != -1)
                    {
                        // 存在するなら
                        eq0[i] = GameDatas.Instance.userData.itemDatas[GetItemIndex(divPlayer[0].divs[i].items[0].ToString())].name;
                        // Pads with full-width spaces up to 10 characters so the columns line up;
                        // a 4-character name gets 6 spaces, and a name of 10 or more is left as
                        // is.
                        for (var j = eq0[i].Length; j < 10; j++)
                        {
                            eq0[i] += "　";
                        }
                    }
                    if (GetItemIndex(divPlayer[0].divs[i].items[1].ToString()) != -1)
                    {
                        // 存在するなら
                        eq1[i] = GameDatas.Instance.userData.itemDatas[GetItemIndex(divPlayer[0].divs[i].items[1].ToString())].name;
                        for (var j = eq1[i].Length; j < 10; j++)
                        {
                            eq1[i] += "　";
                        }
                    }

                    // 隊長かどうか
                    if (i == divPlayer[0].leader)
                    {
                        // The leader mark comes from the data set's leader index, not from the
                        // leader field.
                        ld[i] = "(Ｌ)";
                    }
                    else
                    {
                        ld[i] = string.Empty;
                    }
                }
                // {1:D3} zero-pads the level, so 7 prints as "007"; null array entries format as
                // empty text.
                sb.Append(string.Format("<size=18>No.{0}　Lv:{1:D3}{2} {3}</size>\n　　装備0:{4} 装備1:{5} \n", i, lv[i], us[i], ld[i], eq0[i], eq1[i]));
            }
            // 書き出し
            playerDataText.text = sb.ToString();
        }
        // プレイヤーユニットデータ設定
        void PlayerDatas()
        {
            // Runs first so that leader and level are in range before they are rendered.
            CheckPlayerData();
            StringBuilder sb = new StringBuilder();
            string[] us = new string[6];
            string[] eq0 = new string[6];
            string[] eq1 = new string[6];
            string[] suf = new string[6];
            string[] pre = new string[6];
            string[] ld = new string[6];

            for (var i = 0; i < 6; i++)
            {
                // Same rule as the other overload: an empty or unresolvable slot prints as a blank
                // row.
                if (unit[i] != string.Empty && GetUnitIndex(unit[i]) != -1)
                {
                    // ユニット名
                    us[i] = unitdata.player[GetUnitIndex(unit[i])].unitDatas.name;
                    // 装備
                    if (GetItemIndex(Equip0[i]) != -1)
                    {
                        // 存在するなら
                        eq0[i] = GameDatas.Instance.userData.itemDatas[GetItemIndex(Equip0[i])].name;
                        for (var j = eq0[i].Length; j < 10; j++)
                        {
                            eq0[i] += "　";
                        }
                    }
                    if (GetItemIndex(Equip1[i]) != -1)
                    {
                        // 存在するなら
                        eq1[i] = GameDatas.Instance.userData.itemDatas[GetItemIndex(Equip1[i])].name;
                        for (var j = eq1[i].Length; j < 10; j++)
                        {
                            eq1[i] += "　";
                        }
                    }
                    // 接尾書き
                    if (GetTitleIndex(Suffix[i]) != -1)
                    {
                        // 存在するなら
                        suf[i] = GameDatas.Instance.userData.titelData[GetTitleIndex(Suffix[i])].name;
                        // Titles use the same 10-character full-width padding as the equipment
                        // names.
                        for (var j = suf[i].Length; j < 10; j++)
                        {
                            suf[i] += "　";
                        }
                    }
                    // 接頭書き
                    if (GetTitleIndex(Prefix[i]) != -1)
                    {
                        // 存在するなら
                        pre[i] = GameDatas.Instance.userData.titelData[GetTitleIndex(Prefix[i])].name;
                        for (var j = pre[i].Length; j < 10; j++)
                        {
                            pre[i] += "　";
                        }
                    }
                    // 隊長かどうか
                    if (i == leader)
                    {
                        ld[i] = "(Ｌ)";
                    }
                    else
                    {
                        ld[i] = string.Empty;
                    }
                }
                // Every row shows the shared level field, because inspector slots carry no
                // per-unit level.
                sb.Append(string.Format("<size=18>No.{0}　Lv:{1:D3}{2} {3}</size>\n　　装備0:{4} 装備1:{5} 接頭:{6} 接尾:{7}\n", i, level, us[i], ld[i], eq0[i], eq1[i], pre[i], suf[i]));
            }
            // 書き出し
            playerDataText.text = sb.ToString();
        }



        // 各設定項目決定処理---
        // プレイヤレベル＆ユニットレベル
        public void setPlayerLevel()
        {
        }
        // hpmp回復＆デバフリセット 
        public void hpmpFull()
        {
        }
        // 天候設定系
        public void ChangeWeek0(bool d)
        {
            // Each ChangeWeekN ignores its bool and sets week to N, so a toggle callback that
            // fires on being switched off also overwrites week.
            week = 0;
        }

        public void ChangeWeek1(bool d)
        {
            week = 1;
        }

        public void ChangeWeek2(bool d)
        {
            week = 2;
        }

        public void ChangeWeek3(bool d)
        {
            week = 3;
        }

        public void ChangeWeek4(bool d)
        {
            week = 4;
        }

        public void ChangeWeek5(bool d)
        {
            week = 5;
        }

        // 敵LV設定
        public void InputEnemyLevel()
        {
            // int.Parse throws a FormatException when the text is empty or not numeric.
            lv = int.Parse(enemyLevel.text);
            if (lv < 0)
            {
                lv = 1;
            }
            else if (lv > 999)
            {
                // Values above 999 are capped at 999.
                lv = 999;
            }
        }

        // 戦場変更
        public void SetDay(bool d)
        {
            // The field changes before fieldSelecter.Init is called, so the re-initialization runs
            // after the new value is in place.
            time = false;
            fieldSelecter.Init();
        }

        public void SetNight(bool d)
        {
            time = true;
            fieldSelecter.Init();
        }

        public void SetMain()
        {
            // battle is set before fieldSelecter.Init, in the same order as the day/night
            // callbacks.
            battle = 0;
            fieldSelecter.Init();
        }

        public void SetEncount()
        {
            battle = 1;
            fieldSelecter.Init();
        }

        // 難易度設定---
        // 1段階目
        public void SetD11(bool d)
        {
            // The first-stage callbacks set D1 to 1–5 and re-initialize divisionSelecter;
            // BattleStart also uses D1 to pick the player division data set.
            D1 = 1;
            divisionSelecter.Init();
        }

        public void SetD12(bool d)
        {
            D1 = 2;
            divisionSelecter.Init();
        }

        public void SetD13(bool d)
        {
            D1 = 3;
            divisionSelecter.Init();
        }

        public void SetD14(bool d)
        {
            D1 = 4;
            divisionSelecter.Init();
        }

        public void SetD15(bool d)
        {
            D1 = 5;
            divisionSelecter.Init();
        }

        // 2段階目
        public void SetD20(bool d)
        {
            // The second-stage callbacks set D2 to 0–5 without re-initializing any selector;
            // BattleStart stores D2 as difficulty2.
            D2 = 0;
        }

        public void SetD21(bool d)
        {
            D2 = 1;
        }

        public void SetD22(bool d)
        {
            D2 = 2;
        }

        public void SetD23(bool d)
        {
            D2 = 3;
        }

        public void SetD24(bool d)
        {
            D2 = 4;
        }

        public void SetD25(bool d)
        {
            D2 = 5;
        }

        public void SetFinalMode(bool b)
        {
            // Copied into gameData.finalView by BattleStart.
            LastResult = b;
        }

        // ログをだすかどうか
        public void SetLogEnabled(bool b)
        {
            // Stores the inverse of b, so b being true means logs are disabled.
            logEnabled = !b;
        }

        // 戦果をクリア
        public void ClearFinalViewData()
        {
            // Clears the stored result list at once, independent of BattleStart, and confirms this
            // in clearText.
            GameDatas.Instance.userData.gameData.ClearFinalViewData();
            clearText.text = "戦果データリストを初期化しました。";
        }

        // 設定終了。戦闘に入る
        public void BattleStart()
        {
            // 週と昼夜設定
            GameDatas.Instance.userData.gameData.weekTime.week = week;
            // The order of the writes does not matter here; everything is read after the scene
            // activates.
            GameDatas.Instance.userData.gameData.weekTime.time = (time) ? 1 : 0;
            GameDatas.Instance.userData.gameData.difficulty = D1;
            GameDatas.Instance.userData.gameData.difficulty2 = D2;
            // Clearing first leaves exactly one battle setting, the one built below.
            GameDatas.Instance.userData.gameData.battleSettingData.Clear();
            // バトルセッティングを更新
            var _battleSetting = new GameData.BattleSettingData();

            // Both battling entries start at 0 for a fresh battle.
            _battleSetting.battling[0] = 0;
            _battleSetting.battling[1] = 0;
            // fields decides which battlefield is used.
            _battleSetting.battleField = fields;//ここが戦場決定
            _battleSetting.result[1] = battle;//Targetダイアログ

            GameDatas.Instance.userData.gameData.battleSettingData.Add(_battleSetting);

            // The round count is fixed at 5 for every test battle.
            GameDatas.Instance.userData.gameData.battleRound = 5;//戦闘長さ決定

            // 最終結果表示設定
            GameDatas.Instance.userData.gameData.finalView = LastResult;
            // ログ許可設定
            GameDatas.Instance.userData.gameData.logEnabled = logEnabled;
            // バトルステート
            GameDatas.Instance.userData.gameData.debugBattle = true;
            // プレイヤー師団データをセットする
            SetPlayerDivision(D1);
            // Only one enemy division is built, entry enemys + 10 of divisionDataSet (enemys 2
            // gives index 12), which is why the overrides below touch only enemy[0].
            SetEnemyDivision(enemys + 10);
            // 敵師団のユニットデータを訂正する
            GameDatas.Instance.userData.Divisions.CreateEnemyUnits(GameDatas.Instance.userData.Divisions.enemy, GameDatas.Instance.userData.UnitData.enemy);
            // The inspector's enemy force, barrier and wall are applied after CreateEnemyUnits, so
            // these values are the last ones written.
            GameDatas.Instance.userData.Divisions.enemy[0].force = force[1];
            GameDatas.Instance.userData.Divisions.enemy[0].barrier = barrier[1];
            GameDatas.Instance.userData.Divisions.enemy[0].wall = wall[1];
            // ロード中はフォーカスをとらないとエディタがクラッシュするので注意
            m_sceneChanged = false;
        }

        // デバッグ用にエネミーの師団データを上書き
        void SetEnemyDivision(params int[] no)
        {
            // With no arguments, the first 11 entries (0–10) are used.
            if (no.Length == 0)
            {
                no = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            }

            // Cleared first so that no earlier enemy divisions remain alongside the new ones.
            GameDatas.Instance.userData.Divisions.enemy.Clear();
            for (var i = 0; i < no.Length; i++)
            {
                // Each DivisionData is built from the data set entry; an index outside
                // divisionDataSet throws.
                GameDatas.Instance.userData.Divisions.enemy.Add(new DivisionData(divisionDataSet[no[i]]));
            }
        }

        // デバッグ用にエネミーユニットを上書き
        void SetEnemyUnits(params int[] no)
        {
            // The default covers entries 0–10, as in SetEnemyDivision.
            if (no.Length == 0)
            {
                no = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            }

            // Replaces the shared enemy unit list completely.
            GameDatas.Instance.userData.UnitData.enemy.Clear();
            for (var i = 0; i < no.Length; i++)
            {
                // 師団単位
                for (var u = 0; u < divisionDataSet[no[i]].divs.Count; u++)
                {
                    // ユニットデータ
                    int uid = unitDataSet.FindIndex(a => a.id == divisionDataSet[no[i]].divs[u].id);
                    // Slots whose id is not in unitDataSet are skipped, so the enemy list can be
                    // shorter than the total slot count.
                    if (uid != -1)
                    {
                        // 装備
                        int[] item;
                        // The two equipment ids are copied from the slot before the unit is
                        // created.
                        item = new int[2] { divisionDataSet[no[i]].divs[u].items[0], divisionDataSet[no[i]].divs[u].items[1] };
                        // 作成
                        UnitData enemy = new UnitData(unitDataSet[uid]);
                        // 設定
                        enemy.unitDatas.Set(unitDataSet[uid]);
                        // division and location record the source entry and slot position, linking
                        // the unit back to its division.
                        enemy.division = no[i];
                        enemy.location = u;
                        enemy.SetEquip(0, item[0]);
                        enemy.SetEquip(1, item[1]);
                        // The slot's level value is passed to SetExp.
                        enemy.SetExp(divisionDataSet[no[i]].divs[u].level);
                        // Health is filled after level and equipment are set.
                        enemy.hp.Full();
                        // 加算
                        GameDatas.Instance.userData.UnitData.enemy.Add(enemy);
                    }
                }
            }
        }

        void SetPlayerDivision(int diff)
        {
            // Reloads the same data set that PlayerDatas(int) displays; the loop reads the first
            // ten entries, and the List indexer throws if there are fewer.
            divPlayer = BinaryLoad.ReadDataSet<DivisionDataSet>("DivisionDataSet_" + diff.ToString());
            for (var i = 0; i < 10; i++)
            {

                // Unnamed entries are skipped, leaving Divisions.player[i] as it was.
                if (!string.IsNullOrEmpty(divPlayer[i].name))
                {
                    // 師団作成
                    DivisionData div = new DivisionData();
                    div.index = i;
                    div.unique = divPlayer[i].unique;
                    // Every division built here gets dominion 1, as in the parameterless overload.
                    div.dominion = 1;
                    // 編成
                    for (var j = 0; j < 6; j++)
                    {
                        // Slots whose id equals HDDataSetDef.NULL are left unfilled.
                        if (divPlayer[i].divs[j].id != HDDataSetDef.NULL)
                        // ユニットが設定されていないときを除く
                        {
                            // ユニット
                            div.SetUnit(j, unitdata.player.Find(a => a.id == divPlayer[i].divs[j].id));
                            // divs[j] stays -1 when the slot could not be filled, so div.unit[j]
                            // is only touched for filled slots.
                            if (div.divs[j] != -1)
                            {
                                // レベル
                                div.unit[j].SetExp(divPlayer[i].divs[j].level);
                                // 装備
                                int itm0, itm1;
                                itm0 = divPlayer[i].divs[j].items[0];
                                // Item ids are converted to strings so that GetItemIndex can match
                                // them as an id, a name or an index.
                                int item0 = GetItemIndex(itm0.ToString());
                                itm1 = divPlayer[i].divs[j].items[1];
                                int item1 = GetItemIndex(itm1.ToString());

                                if (item0 > -1)
                                {
                                    div.unit[j].SetEquip(0, item0);
                                }
                                if (item1 > -1)
                                {
                                    div.unit[j].SetEquip(1, item1);
                                }
                                // 回復
                                div.unit[j].hp.Full();
                                // Records which division and slot this unit sits in.
                                div.unit[j].division = div.index;
                                div.unit[j].location = j;
                            }
                        }
                    }
                    // 隊長
                    leader = divPlayer[i].leader;
                    if (div.divs[leader] == -1)
                    {
                        // If the leader slot is empty, the first filled slot is taken; if none is
                        // filled, FindIndex gives -1 and the next lines index with it.
                        leader = System.Array.FindIndex(div.divs, a => a > -1);
                    }
                    div.leader = leader;
                    div.trick = div.unit[leader].trick;
                    // A non-zero force in the data set wins; 0 falls back to force[0], so a data
                    // force of 0 with force[0] 300 gives 300.
                    div.force = (divPlayer[i].force != 0) ? divPlayer[i].force : force[0];
                    div.barrier = barrier[0];
                    div.wall = wall[0];
                    // 担当区域
                    div.state = state[i];
                    // 設定完了
                    GameDatas.Instance.userData.Divisions.player[i] = div;
                }
            }
        }

        // プレイヤー師団データを指定する
        void SetPlayerDivision()
        {
            // 師団作成
            DivisionData div = new DivisionData();
            div.index = 0;
            // An empty name produces a name with a random two-digit number; Random.Range with ints
            // excludes the maximum, so the number runs from 00 to 99.
            div.unique = (divisionName == string.Empty) ? "第" + Random.Range(0, 100).ToString("00") + "装甲擲弾兵師団" : divisionName;
            div.dominion = 1;
            // 編成
            level = (level < 0) ? 1 : ((level > 999) ? 999 : level);
            // Builds only division 0 from the six inspector slots.
            for (var i = 0; i < 6; i++)
            {
                if (unit[i] != string.Empty)
                {
                    // ユニット
                    div.SetUnit(i, unitdata.player.Find(a => (a.id == unit[i] || a.unitDatas.name == unit[i])));
                    // If no unit matches by id or name, a numeric slot string is passed straight
                    // to SetUnit as an index; other strings leave the slot at -1.
                    if(div.divs[i] == -1)
                    {
                        // from index
                        int useindex = 0;
                        if (int.TryParse(unit[i], out useindex))
                        {
                            div.SetUnit(i, useindex);
                        }
                    }
                    // The shared level is applied to every filled slot.
                    if (div.divs[i] != -1)
                    {
                        // レベル
                        div.unit[i].SetExp(level);
                        // 装備
                        int item0 = GetItemIndex(Equip0[i]);
                        int item1 = GetItemIndex(Equip1[i]);
                        // 称号
                        int sufix = GetTitleIndex(Suffix[i]);
                        // A slot with both a suffix and a prefix gets both titles.
                        int pfix = GetTitleIndex(Prefix[i]);

                        if (item0 > -1)
                        {
                            div.unit[i].SetEquip(0, item0);
                        }
                        if (item1 > -1)
                        {
                            div.unit[i].SetEquip(1, item1);
                        }
                        if (sufix > -1)
                        {
                            // Title slot 0 takes the suffix and slot 1 takes the prefix.
                            div.unit[i].SetSkillTitleSkill(0, sufix, GameDatas.Instance.userData.titelData[sufix]);
                        }
                        if (pfix > -1)
                        {
                            div.unit[i].SetSkillTitleSkill(1, pfix, GameDatas.Instance.userData.titelData[pfix]);
                        }
                        // 回復
                        div.unit[i].hp.Full();
                        div.unit[i].division = div.index;
                        div.unit[i].location = i;
                    }
                }
            }
            // 隊長
            leader = (leader > 5) ? 5 : ((leader >= 0) ? leader : 0);
            // Same leader fallback as the other overload: the first filled slot is used when the
            // chosen slot is empty.
            if (div.divs[leader] == -1)
            {
                leader = System.Array.FindIndex(div.divs, a => a > -1);
            }
            div.leader = leader;
            div.trick = div.unit[leader].trick;
            // This division always uses force[0] and never consults the data set.
            div.force = force[0];
            div.barrier = barrier[0];
            div.wall = wall[0];
            // 設定完了
            GameDatas.Instance.userData.Divisions.player[0] = div;
        }



        // アイテムチェック関数------------------------------------

        // ユニットインデックスを戻す
        // 名称(id)かインデックスを渡すと変換して戻してくる。
        // 失敗した場合は－１
        public static int GetUnitIndex(string name)
        {
            // 失敗
            int index = -1;
            // 名称とＩＤを検索
            if(string.IsNullOrEmpty(name))
            {
                // Null or empty names fail at once with -1.
                return index;
            }
            // The first match on id or name wins, so a duplicate name resolves to the earliest
            // unit.
            index = GameDatas.Instance.userData.UnitData.player.FindIndex(a => a.id == name || a.unitDatas.name == name);
            // さらに名称としてインデックスを検索
            if (index == -1)
            {
                int useindex = 0;
                if (int.TryParse(name, out useindex))
                {
                    // The numeric fallback compares the unit's index field, not its list position,
                    // and the list position is returned; "3" gives the position of the unit whose
                    // index is 3.
                    index = GameDatas.Instance.userData.UnitData.player.FindIndex(a => a.index == useindex);
                }
            }
            return index;
        }

        // 異常が起こった時は、-1にセットしてくる。
        public static int GetItemIndex(string name)
        {
            // 失敗
            int index = -1;
            // Only the empty string returns early; a null name reaches FindIndex and TryParse,
            // where TryParse fails.
            if (name == string.Empty)
            {
                return index;
            }
            // 名称とＩＤを検索
            index = GameDatas.Instance.userData.itemDatas.FindIndex(a => a.name == name || a.id == name);
            // さらに名称としてインデックスを検索
            if (index == -1)
            {
                int useindex = 0;
                if (int.TryParse(name, out useindex))
                {
                    // As in GetUnitIndex, the result is the list position of the item whose index
                    // field matches.
                    index = GameDatas.Instance.userData.itemDatas.FindIndex(a => a.index == useindex);
                }
            }
            return index;
        }

        public static int GetTitleIndex(string name)
        {
            // 失敗
            int index = -1;
            if (name == string.Empty)
            {
                return index;
            }
            // 名称とＩＤを検索
            index = GameDatas.Instance.userData.titelData.FindIndex(a => a.name == name || a.id == name);
            // さらに名称としてインデックスを検索
            if (index == -1)
            {
                int useindex = 0;
                if (int.TryParse(name, out useindex))
                {
                    // Title lookup follows the same order: id or name first, then the index field.
                    index = GameDatas.Instance.userData.titelData.FindIndex(a => a.index == useindex);
                }
            }
            return index;
        }

        #region tttestest
        //使用効果のリスト
        void Test()
        {
            // Collects every effect id used by units and every display id used by tactics, two per
            // entry, without duplicates.
            List<UnitDataSet> unitDataSet = BinaryLoad.ReadDataSet<UnitDataSet>();
            List<TacticsDataSet> tacticsDataSet = BinaryLoad.ReadDataSet<TacticsDataSet>();
            List<int> useEff = new List<int>();
            foreach (var u in unitDataSet)
            {
                for (var csv = 0; csv < 2; csv++)
                {
                    if (!useEff.Contains(u.effects[csv]))
                    { useEff.Add(u.effects[csv]); }
                }
            }
            foreach (var u in tacticsDataSet)
            {
                for (var csv = 0; csv < 2; csv++)
                {
                    if (!useEff.Contains(u.display[csv]))
                    { useEff.Add(u.display[csv]); }
                }
            }

            List<int> deuseEff = new List<int>();
            // Starts from the ids 0–270 and removes each used one, leaving the ids nobody refers
            // to.
            for (var i = 0; i < 271; i++)
            { deuseEff.Add(i); }

            for (var i = 0; i < useEff.Count; i++)
            {
                deuseEff.Remove(useEff[i]);
            }
            // Each list is written sorted to its own file.
            textSave(useEff, "useEff.txt");
            textSave(deuseEff, "deuseEff.txt");
        }
        public void textSave(List<int> txt, string fn)
        {
            // Writes to a file in the parent of the working directory and overwrites any existing
            // file.
            System.IO.StreamWriter sw = new System.IO.StreamWriter("../" + fn, false);
            // Sorts the caller's list in place, in ascending order.
            txt.Sort((a, b) => a - b);
            string textlist = string.Join("\n", txt.ConvertAll(a => a.ToString()).ToArray());
            // One number per line, followed by a final line break from WriteLine.
            sw.WriteLine(textlist);
            sw.Flush();
            sw.Close();
        }
        #endregion
    }
}

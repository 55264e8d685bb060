/*
 * Runs one battle between two divisions and turns each step into encoded tag strings for the
 * presentation layer. battleDivision[0] is filled from the player's divisions and
 * battleDivision[1] from the enemy's, and every skill, damage, ailment, force, barrier and wall
 * result is written back onto their UnitData and DivisionData objects. As a Unity component it is
 * set up in Start and loaded by InitBattleCalc. It is then driven round by round through
 * SkillBattleStart or SkillBattleContinuation, GetInitiative and repeated SkillBattleUnit calls,
 * with tactic phases through SkillBattleTactics2, 3 and 4, and finished by CheckResult, the medal,
 * ingot and payment methods and the result tag builders. Most tag methods clear or append to the
 * shared tags list, so its contents must be taken before the next such call; unitPre keeps a
 * per-step snapshot of every unit so tags can report HP from before a step, and forceOld,
 * barrierOld, wallsOld and differenceOld keep the last values sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using SkillConfig;
using System.Text;
using LitJson;
using DataSet;

namespace BattleSystem
{
    public class BattleCalc : MonoBehaviour
    {
        /// <summary>
        /// Panel that GetInitiative makes visible each time it builds a new initiative order.
        /// </summary>
        public GameObject DBtext;
        /// <summary>
        /// UI Text that ViewInitiativeList overwrites with the whole turn order, followed by the
        /// running attack, damage and score totals.
        /// </summary>
        public Text text;
        /// <summary>
        /// Set to true once Start has created the division list and found the BattleView.
        /// </summary>
        public bool battleStartFlg;

        /// <summary>
        /// Holds exactly two divisions after Start. SetBattleData puts the player division at index
        /// 0 and the enemy division at index 1, and nearly every loop pairs index i with i == 0 ? 1
        /// : 0 as its opponent.
        /// </summary>
        public List<DivisionData> battleDivision;
        /// <summary>
        /// Per-side snapshot made by BackUpDivision, holding clones of each occupied slot taken
        /// before a step. TagDefend, TagAttack and TagDefensAll read it to report HP as it was
        /// before the step.
        /// </summary>
        public List<UnitBackUp> unitPre;
        /// <summary>
        /// Attacker and defender chosen by SetAttackTarget. The indexes stay -1 and the unit
        /// references stay null until a pair is found.
        /// </summary>
        public int attDiv;
        public int attIdx;
        public UnitData att;
        public int defDiv;
        public int defIdx;
        public UnitData def;
        public List<BattleCommand> btlCmd;
        public int btlCmdNow;

        /// <summary>
        /// Shared output buffer of encoded tag strings. Many methods clear it or append to it, and
        /// several return it directly, so a caller holding the returned list sees it change on the
        /// next call.
        /// </summary>
        public List<string> tags;
        /// <summary>
        /// Slot index in the enemy division (battleDivision[1]) that the player side is aiming at;
        /// -1 means no target yet. SetTarget and TagMake refresh it.
        /// </summary>
        public int Player2EnemyTarget = -1;
        /// <summary>
        /// Slot index in the player division (battleDivision[0]) that the enemy side is aiming at,
        /// refreshed the same way.
        /// </summary>
        public int Enemy2PlayerTarget = -1;

        /// <summary>
        /// Running ingot total built by AutoSale. Nothing here resets it, so each AutoSale call
        /// also halves whatever earlier calls added.
        /// </summary>
        public int saleIngot;
        /// <summary>
        /// True when SetH101 found any division whose CheckJ020 holds; in that case the H101
        /// comparison is skipped for that call.
        /// </summary>
        public bool flgJ020;
        /// <summary>
        /// Raised by SkillBattleUnit when it clears a unit's CalcH104 counter. SkillExecAttack
        /// consumes it and then sends fresh status tags for every slot.
        /// </summary>
        private bool H104;
        [HideInInspector]
        public int attack;
        [HideInInspector]
        public int damage;
        [HideInInspector]
        public int score;
        public List<string> margeTag;
        /// <summary>
        /// Pending tag records of each kind. TagDecode fills these lists and the Marge methods
        /// drain them, emptying each list as they group it.
        /// </summary>
        private List<DefendCode> defendCode;
        private List<BarrierValueCode> barrierCode;
        private List<WallsValueCode> wallsCode;
        private List<ForceValueCode> forceCode;
        private List<UpdateCode> updateCode;
        /// <summary>
        /// Cleared by GetInitiative at the start of every initiative pass.
        /// </summary>
        public bool unLockFlag;
        /// <summary>
        /// Per-side copies of the unit that uses that side's tactic, built by InitTactics.
        /// SkillBattleTacticsExec runs the tactic skills from these copies, not from the live
        /// units.
        /// </summary>
        public List<UnitData> tacticsUD;
        /// <summary>
        /// Per-side tactic cost. InitTactics sets 1000 for a side without a matching tactic and the
        /// TacticsDataSet cost for the others.
        /// </summary>
        public List<int> tacticsCost;
        /// <summary>
        /// Number of consecutive actions by the same side and slot, counted in SkillBattleUnit.
        /// When it is above 1, SkillExecAttack adds an I007 panel carrying the count.
        /// </summary>
        public int attackCount;
        /// <summary>
        /// Latest results of CheckCritical, CheckParring and CheckEvade. CheckParring reads
        /// critical, so CheckCritical must run first for the same attacker and defender.
        /// </summary>
        private bool critical;
        private int criticalUp;
        private bool parring;
        private bool evade;
        /// <summary>
        /// BattleView on the same GameObject, looked up in Start. It is used for hit-effect
        /// clearing, wait settings, cut-in and script-event options.
        /// </summary>
        private BattleView BV;
        /// <summary>
        /// Side and slot of the unit that acted last. SkillBattleUnit uses them to tell a repeated
        /// entry for the same unit from a new actor, and GetInitiative resets both to -1.
        /// </summary>
        public int preAttackSide = -1;
        public int preAttackIndex = -1;


        /// <summary>
        /// Shortcut to the saved unit data. Like the other properties here, it reads through
        /// GameDatas.Instance.userData on every access, so it follows whatever that object holds at
        /// the time.
        /// </summary>
        public UnitDataControl unitData
        {
            get
            {
                return GameDatas.Instance.userData.UnitData;
            }
        }
        public DivisionDataControl divisionData
        {
            get
            {
                return GameDatas.Instance.userData.Divisions;
            }
        }
        public FieldMapSaveSet fieldMap
        {
            get
            {
                return GameDatas.Instance.userData.fieldMap;
            }
        }
        /// <summary>
        /// Read and write shortcut to the saved game data; setting it replaces userData.gameData.
        /// </summary>
        public GameData gamedata
        {
            get
            {
                return GameDatas.Instance.userData.gameData;
            }
            set
            {
                GameDatas.Instance.userData.gameData = value;
            }
        }
        public List<TacticsDataSet> tacticsData
        {
            get
            {
                return GameDatas.Instance.userData.tacticsDatas;
            }
        }
        public List<ItemDataSet> itemdata
        {
            get
            {
                return GameDatas.Instance.userData.itemDatas;
            }
        }
        /// <summary>
        /// Read and write shortcut to the player's force data, the source of resources, medals and
        /// result counters used below.
        /// </summary>
        public ForceData force
        {
            get
            {
                return GameDatas.Instance.userData.forceData;
            }
            set
            {
                GameDatas.Instance.userData.forceData = value;
            }
        }
        public HDDataSetDef.ENUMTIMINGNOW timingNow;

        /// <summary>
        /// Per-side value returned by ExecSkillQ in InitStatusDivisionAll and applied with
        /// ShiftDivs. TagMake passes it to each division, and TagRegist turns the pair into the
        /// surprise code.
        /// </summary>
        private int[] shift = new int[2] { 0, 0 };
        /// <summary>
        /// Keeps each side's current target unless it is -1 or the unit in that slot is dead. In
        /// that case the defending division's GetTarget picks a new slot from the attacking
        /// division's target setting. Enemy2PlayerTarget indexes battleDivision[0] and
        /// Player2EnemyTarget indexes battleDivision[1].
        /// </summary>
        public void SetTarget()
        {
            Enemy2PlayerTarget = (Enemy2PlayerTarget == -1 || battleDivision[0].unit[Enemy2PlayerTarget].DEATH) ? battleDivision[0].GetTarget(battleDivision[1].target) : Enemy2PlayerTarget;
            Player2EnemyTarget = (Player2EnemyTarget == -1 || battleDivision[1].unit[Player2EnemyTarget].DEATH) ? battleDivision[1].GetTarget(battleDivision[0].target) : Player2EnemyTarget;
        }


        /// <summary>
        /// Builds two placeholder divisions first, so code that indexes battleDivision[0] and [1]
        /// has entries to work with. SetBattleData later replaces them with the real player and
        /// enemy divisions.
        /// </summary>
        void Start()
        {
            battleDivision = HDDataSetDef.SetInitialize<DivisionData>(2);
            NewCodeList();
            BV = this.GetComponent<BattleView>();
            battleStartFlg = true;
        }

        /// <summary>
        /// Creates empty lists for the five tag kinds. TagDecode adds to them without null checks,
        /// so it relies on this having run.
        /// </summary>
        void NewCodeList()
        {
            defendCode = new List<DefendCode>();
            barrierCode = new List<BarrierValueCode>();
            wallsCode = new List<WallsValueCode>();
            forceCode = new List<ForceValueCode>();
            updateCode = new List<UpdateCode>();
        }

        /// <summary>
        /// Routes a split tag to the matching list by its first element. The whole array, kind name
        /// included, is passed to Decode, and unknown kinds are dropped.
        /// </summary>
        void TagDecode(string[] tag)
        {
            switch (tag[0])
            {
                case "defense":
                    defendCode.Add(new DefendCode());
                    defendCode[defendCode.Count - 1].Decode(tag);
                    break;
                case "barrier":
                    barrierCode.Add(new BarrierValueCode());
                    barrierCode[barrierCode.Count - 1].Decode(tag);
                    break;
                case "walls":
                    wallsCode.Add(new WallsValueCode());
                    wallsCode[wallsCode.Count - 1].Decode(tag);
                    break;
                case "force":
                    forceCode.Add(new ForceValueCode());
                    forceCode[forceCode.Count - 1].Decode(tag);
                    break;
                case "update":
                    updateCode.Add(new UpdateCode());
                    updateCode[updateCode.Count - 1].Decode(tag);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Produces one encoded defend tag per unit. It repeatedly clones the first pending entry,
        /// folds that clone's damage list into damage[0], and then removes every pending entry
        /// whose unit equals the clone's, so the loop ends once defendCode is empty. It returns an
        /// empty list when defendCode is null or already empty.
        /// </summary>
        List<string> MargeDefendCode()
        {
            List<string> margeCode = new List<string>();
            List<DefendCode> wkcode = new List<DefendCode>();
            if (defendCode != null)
            {
                while (defendCode.Count > 0)
                {
                    wkcode.Add(CloneObj.CloneObject<DefendCode>(defendCode[0]));
                    // Example: a clone with damage [30, 20, 5] ends with damage[0] = 55, while the
                    // later entries stay in the list.
                    for (int i = 1; i < wkcode[wkcode.Count - 1].damage.Count; i++)
                    {
                        wkcode[wkcode.Count - 1].damage[0] += wkcode[wkcode.Count - 1].damage[i];
                    }
                    for (int i = 1; i < defendCode.Count; i++)
                    {
                        if (wkcode[wkcode.Count - 1].unit == defendCode[i].unit)
                        {
                            if (defendCode[0].status[0] < defendCode[i].status[0])
                            {
                                defendCode[0].status[0] = defendCode[i].status[0];
                            }
                            defendCode[0].status[2] += defendCode[i].status[2];
                            defendCode[0].status[3] += defendCode[i].status[3];
                            defendCode[0].status[4] += defendCode[i].status[4];
                            defendCode[0].status[5] += defendCode[i].status[5];
                            for (int j = 0; j < defendCode[i].damage.Count; j++)
                            {
                                defendCode[0].damage[0] += defendCode[i].damage[j];
                            }
                            for (int j = 0; j < defendCode[i].ailment.Count; j++)
                            {
                                defendCode[0].ailment[j] += defendCode[i].ailment[j];
                            }
                        }
                    }
                    defendCode.RemoveAll(delegate (DefendCode a) { return a.unit == wkcode[wkcode.Count - 1].unit; });
                }
                foreach (DefendCode code in wkcode)
                {
                    margeCode.Add(code.Encode());
                }
            }
            return margeCode;
        }
        /// <summary>
        /// Produces one encoded barrier tag per side (powered). Entries of the same side collapse
        /// into one whose value[0] is the smallest from-value and value[1] the largest to-value.
        /// Example: {120, 90} and {90, 60} for side 0 become {90, 90}. The pending list ends empty.
        /// </summary>
        List<string> MargeBarrierCode()
        {
            List<string> margeCode = new List<string>();
            List<BarrierValueCode> wkcode = new List<BarrierValueCode>();
            if (barrierCode != null)
            {
                while (barrierCode.Count > 0)
                {
                    wkcode.Add(CloneObj.CloneObject<BarrierValueCode>(barrierCode[0]));
                    for (int i = 1; i < barrierCode.Count; i++)
                    {
                        if (wkcode[wkcode.Count - 1].powered == barrierCode[i].powered)
                        {
                            wkcode[wkcode.Count - 1].value[0] = wkcode[wkcode.Count - 1].value[0] <= barrierCode[i].value[0] ? wkcode[wkcode.Count - 1].value[0] : barrierCode[i].value[0];
                            wkcode[wkcode.Count - 1].value[1] = wkcode[wkcode.Count - 1].value[1] >= barrierCode[i].value[1] ? wkcode[wkcode.Count - 1].value[1] : barrierCode[i].value[1];
                        }
                    }
                    barrierCode.RemoveAll(delegate (BarrierValueCode a) { return a.powered == wkcode[wkcode.Count - 1].powered; });
                }
                foreach (BarrierValueCode code in wkcode)
                {
                    margeCode.Add(code.Encode());
                }
            }
            return margeCode;
        }
        /// <summary>
        /// Same grouping as MargeBarrierCode, applied to wall tags: one per side, with the smallest
        /// from-value and the largest to-value.
        /// </summary>
        List<string> MargeWallsCode()
        {
            List<string> margeCode = new List<string>();
            List<WallsValueCode> wkcode = new List<WallsValueCode>();
            if (wallsCode != null)
            {
                while (wallsCode.Count > 0)
                {
                    wkcode.Add(CloneObj.CloneObject<WallsValueCode>(wallsCode[0]));
                    for (int i = 1; i < wallsCode.Count; i++)
                    {
                        if (wkcode[wkcode.Count - 1].powered == wallsCode[i].powered)
                        {
                            wkcode[wkcode.Count - 1].value[0] = wkcode[wkcode.Count - 1].value[0] <= wallsCode[i].value[0] ? wkcode[wkcode.Count - 1].value[0] : wallsCode[i].value[0];
                            wkcode[wkcode.Count - 1].value[1] = wkcode[wkcode.Count - 1].value[1] >= wallsCode[i].value[1] ? wkcode[wkcode.Count - 1].value[1] : wallsCode[i].value[1];
                        }
                    }
                    wallsCode.RemoveAll(delegate (WallsValueCode a) { return a.powered == wkcode[wkcode.Count - 1].powered; });
                }
                foreach (WallsValueCode code in wkcode)
                {
                    margeCode.Add(code.Encode());
                }
            }
            return margeCode;
        }
        /// <summary>
        /// Same grouping for force tags: one per side, with the smallest from-value and the largest
        /// to-value, and the pending list emptied.
        /// </summary>
        List<string> MargeForceCode()
        {
            List<string> margeCode = new List<string>();
            List<ForceValueCode> wkcode = new List<ForceValueCode>();
            if (forceCode != null)
            {
                while (forceCode.Count > 0)
                {
                    wkcode.Add(CloneObj.CloneObject<ForceValueCode>(forceCode[0]));
                    for (int i = 1; i < forceCode.Count; i++)
                    {
                        if (wkcode[wkcode.Count - 1].powered == forceCode[i].powered)
                        {
                            wkcode[wkcode.Count - 1].value[0] = wkcode[wkcode.Count - 1].value[0] <= forceCode[i].value[0] ? wkcode[wkcode.Count - 1].value[0] : forceCode[i].value[0];
                            wkcode[wkcode.Count - 1].value[1] = wkcode[wkcode.Count - 1].value[1] >= forceCode[i].value[1] ? wkcode[wkcode.Count - 1].value[1] : forceCode[i].value[1];
                        }
                    }
                    forceCode.RemoveAll(delegate (ForceValueCode a) { return a.powered == wkcode[wkcode.Count - 1].powered; });
                }
                foreach (ForceValueCode code in wkcode)
                {
                    margeCode.Add(code.Encode());
                }
            }
            return margeCode;
        }
        /// <summary>
        /// Merges update tags that share both side and unit. status[0..3] and each ailment entry
        /// are summed onto a clone of the first entry, while status[4] and status[5] keep the first
        /// entry's values. Example: two updates for side 1 unit 2 with status[0] of 10 and 15 give
        /// 25.
        /// </summary>
        List<string> MargeUpdateCode()
        {
            List<string> margeCode = new List<string>();
            List<UpdateCode> wkcode = new List<UpdateCode>();
            if (updateCode != null)
            {
                while (updateCode.Count > 0)
                {
                    wkcode.Add(CloneObj.CloneObject<UpdateCode>(updateCode[0]));
                    for (int i = 1; i < updateCode.Count; i++)
                    {
                        if (wkcode[wkcode.Count - 1].powered == updateCode[i].powered && wkcode[wkcode.Count - 1].unit == updateCode[i].unit)
                        {
                            wkcode[wkcode.Count - 1].status[0] += updateCode[i].status[0];
                            wkcode[wkcode.Count - 1].status[1] += updateCode[i].status[1];
                            wkcode[wkcode.Count - 1].status[2] += updateCode[i].status[2];
                            wkcode[wkcode.Count - 1].status[3] += updateCode[i].status[3];
                            for (int j = 0; j < updateCode[i].ailment.Count; j++)
                            {
                                wkcode[wkcode.Count - 1].ailment[j] += updateCode[i].ailment[j];
                            }
                        }
                    }
                    updateCode.RemoveAll(delegate (UpdateCode a) { return a.powered == wkcode[wkcode.Count - 1].powered && a.unit == wkcode[wkcode.Count - 1].unit; });
                }
                foreach (UpdateCode code in wkcode)
                {
                    margeCode.Add(code.Encode());
                }
            }
            return margeCode;
        }
        /// <summary>
        /// Concatenates the merged tags in a fixed order: defend, barrier, walls, force, update.
        /// Each Marge method returns a new list, never null, and empties its source list, so a
        /// second call right after returns nothing.
        /// </summary>
        List<string> MargeCode()
        {
            List<string> margeCode = new List<string>();
            List<string> code;
            if ((code = MargeDefendCode()) != null)
            {
                margeCode.AddRange(code);
            }
            if ((code = MargeBarrierCode()) != null)
            {
                margeCode.AddRange(code);
            }
            if ((code = MargeWallsCode()) != null)
            {
                margeCode.AddRange(code);
            }
            if ((code = MargeForceCode()) != null)
            {
                margeCode.AddRange(code);
            }
            if ((code = MargeUpdateCode()) != null)
            {
                margeCode.AddRange(code);
            }
            return margeCode;
        }

        // 演出用個別パッシブリスト
        public List<string> countPassiveListId;

        /// <summary>
        /// Loads the passive dataset and keeps the ids whose type is above 0, in dataset order.
        /// That order fixes the meaning of each position in BattleCountPassiveList.count.
        /// </summary>
        public void SetCountPassiveListId()
        {
            List<PassiveDataSet> sks = BinaryLoad.ReadDataSet<PassiveDataSet>();
            countPassiveListId = new List<string>();
            foreach (var sk in sks)
            {
                if (sk.type > 0)
                {
                    countPassiveListId.Add(sk.id);
                }
            }
        }
        /// <summary>
        /// One counter set per side, index 0 for the player and 1 for the enemy, filled by
        /// SetCountPassoveList.
        /// </summary>
        public List<BattleCountPassiveList> countPassiveList = HDDataSetDef.SetInitialize<BattleCountPassiveList>(2);
        /// <summary>
        /// Packed per-passive counters for one side.
        /// </summary>
        public class BattleCountPassiveList
        {
            /// <summary>
            /// One int per entry of countPassiveListId, holding a flag bit plus a count.
            /// </summary>
            public List<int> count;
            // 個別の計算結果取得
            public int GetCount(int idx)
            {
                // Returns -1 unless the COUNTPASSIVE flag bit is set; when it is set, the value
                // masked with COUNTPASSIVEAREA is the count.
                int ret = -1;
                if ((count[idx] & HDDataSetDef.COUNTPASSIVE) > 0)
                {
                    ret = count[idx] & HDDataSetDef.COUNTPASSIVEAREA;
                }
                return ret;
            }
        }

        /// <summary>
        /// Refills both sides' counters. Each list is reset to zeros sized to countPassiveListId
        /// and then filled by the division's GetCountPassive, so countPassiveListId must be loaded
        /// first.
        /// </summary>
        public void SetCountPassoveList()
        {
            for (int i = 0; i < battleDivision.Count; i++)
            {
                countPassiveList[i].count = HDDataSetDef.SetInitialize<int>(countPassiveListId.Count,0);
                battleDivision[i].GetCountPassive(countPassiveListId, ref countPassiveList[i].count);
            }
        }
        /// <summary>
        /// Builds one encoded info tag per side for the division info screen. It lists passives
        /// with a positive count, then one entry per trick assist, then one icon per slot. passives
        /// comes from the same dataset as countPassiveListId, so Find matches every id taken from
        /// that list.
        /// </summary>
        public List<string> TagMakeDiviInfo()
        {
            List<string> code = new List<string>();
            List<DiviSionInfoCode> info = new List<DiviSionInfoCode>() { new DiviSionInfoCode(), new DiviSionInfoCode() };
            List<PassiveDataSet> passives = BinaryLoad.ReadDataSet<PassiveDataSet>();
            // 演出用パッシブスキルリスト取得
            SetCountPassiveListId();
            SetCountPassoveList();
            for (int i = 0; i < countPassiveList.Count; i++)
            {
                for (int j = 0; j < countPassiveList[i].count.Count; j++)
                {
                    // Type 6 entries are left out here; trick skills are added below with type 6
                    // directly. info[i].powerd is only set when at least one passive qualifies.
                    if (passives.Find(a => a.id == countPassiveListId[j]).type != 6 && countPassiveList[i].GetCount(j) > 0)
                    {
                        info[i].skills.Add(new DiviSionInfoCode.Skills(
                            passives.Find(a => a.id == countPassiveListId[j]).type, 
                            passives.Find(a => a.id == countPassiveListId[j]).id, 
                            passives.Find(a => a.id == countPassiveListId[j]).name + "　", 
                            countPassiveList[i].GetCount(j)));
                        info[i].powerd = i;
                    }
                }

                // トリックスキル
                for (int j = 0; j < battleDivision[i].battle.trick.assist.Count; j++)
                {
                    // T039 shows the 1-based position of the last positive entry of its
                    // calculation (see GetT039), and T038 shows a computed power. Every other
                    // trick shows its base power plus the assist's WIS_T, truncated to int.
                    if (battleDivision[i].battle.trick.assist[j].trick[0].id == "T039")
                    {
                        info[i].skills.Add(new DiviSionInfoCode.Skills(
                            6,
                            battleDivision[i].battle.trick.assist[j].trick[0].id,
                            passives.Find(a => a.id == battleDivision[i].battle.trick.assist[j].trick[0].id).name,
                            GetT039(battleDivision[i].battle.trick.assist[j].BTL_CalcTrickSkillT039())));
                    }
                    else if (battleDivision[i].battle.trick.assist[j].trick[0].id == "T038")
                    {
                        info[i].skills.Add(new DiviSionInfoCode.Skills(
                            6,
                            battleDivision[i].battle.trick.assist[j].trick[0].id,
                            passives.Find(a => a.id == battleDivision[i].battle.trick.assist[j].trick[0].id).name,
                            battleDivision[i].battle.trick.assist[j].BTL_CalcTrickSkillPower(HDDataSetDef.STRT038,1)));
                    }
                    else
                    {
                        info[i].skills.Add(new DiviSionInfoCode.Skills(
                            6,
                            battleDivision[i].battle.trick.assist[j].trick[0].id,
                            passives.Find(a => a.id == battleDivision[i].battle.trick.assist[j].trick[0].id).name,
                            battleDivision[i].battle.trick.assist[j].trick[0].power + (int)battleDivision[i].battle.trick.assist[j].WIS_T));
                    }
                }

                // 軍団パネル
                for (int j = 0; j < battleDivision[i].unit.Length; j++)
                {
                    // Empty slots still get an entry (HDDataSetDef.NULL), so icon positions line
                    // up with slot indexes.
                    if (battleDivision[i].CheckUnit(j))
                    {
                        info[i].icon.Add(battleDivision[i].unit[j].unitDatas.image1[4]);
                    }
                    else
                    {
                        info[i].icon.Add(HDDataSetDef.NULL);
                    }
                }
                code.Add(info[i].Encode());
            }
            return code;
        }
        /// <summary>
        /// Returns the 1-based index of the last positive entry, or 0 when no entry is positive.
        /// Example: [0, 3, 0, 2, 0] gives 4.
        /// </summary>
        int GetT039(List<int> t039)
        {
            int ret = 0;
            for (int i = 0; i < t039.Count; i++)
            {
                if (t039[i] > 0)
                {
                    ret = i+1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Resets the attacker and defender selection to -1 and null.
        /// </summary>
        void InitAttackTarget()
        {
            attDiv = defDiv = -1;
            attIdx = defIdx = -1;
            att = def = null;
        }

        /// <summary>
        /// Selects the attacker at the given side and slot and its defender through the opposing
        /// division's GetTarget. Returns true only when both slots exist, are non-null and have a
        /// divs entry above -1. On false the fields keep the partial selection, with def left null.
        /// </summary>
        public bool SetAttackTarget(int attackSide, int attackIndex)
        {
            bool ret = false;
            InitAttackTarget();
            attDiv = attackSide;
            attIdx = attackIndex;
            if (attDiv < 2 && attIdx < battleDivision[attDiv].unit.Length && battleDivision[attDiv].unit[attIdx] != null && battleDivision[attDiv].divs[attIdx] > -1)
            {
                att = battleDivision[attDiv].unit[attIdx];
                // The defending side is always the other of the two.
                defDiv = attDiv == 0 ? 1 : 0;
                defIdx = battleDivision[defDiv].GetTarget(battleDivision[attDiv].target);
                if (defIdx < battleDivision[defDiv].unit.Length && battleDivision[defDiv].unit[defIdx] != null && battleDivision[defDiv].divs[defIdx] > -1)
                {
                    def = battleDivision[defDiv].unit[defIdx];
                    ret = true;
                }
            }
            return ret;
        }

    	/// <summary>
    	/// Returns a new list sorted by value, highest first, without changing the input, by
    	/// repeatedly removing the maximum. Only a strictly larger value replaces maxVal, so equal
    	/// values keep their input order. Example: values 5, 8, 5 come out as 8, 5, 5 with the
    	/// first 5 still ahead.
    	/// </summary>
    	List<InitiativeData> SortInitiative(List<InitiativeData> dat)
    	{
            List<InitiativeData> init = new List<InitiativeData>();
            List<InitiativeData> sorted = new List<InitiativeData>();
    		foreach(var a in dat)
    		{
				init.Add(new InitiativeData(a));
    		}
            while(init.Count > 0)
            {
                var maxVal = init[0];
                int idx = 0;
                for(int i=1; i<init.Count; i++)
                {
                    if (maxVal.value < init[i].value)
                    {
                        maxVal = init[i];
                        idx = i;
                    }
                }
                sorted.Add(new InitiativeData(maxVal));
                init.RemoveAt(idx);
            }
    		return sorted;
    	}

		private List<InitiativeData> initiativeList;
		public int initiativeListNo;
		public bool unitBattleEndFlg;
        /// <summary>
        /// Adds extra turns for units with active I007 skills. Every full 100 of total power gives
        /// one guaranteed copy, and the remainder is the percent chance of one more. Example: power
        /// 150 gives one copy plus a second when the roll 0..99 is below 50, which is 50 in 100.
        /// Copies go right after the original and i is advanced past them, so copies are never
        /// examined again.
        /// </summary>
        public void SetI007()
        {
            for (int i = 0; i < initiativeList.Count; i++)
            {
                List<SkillBase> i007s = initiativeList[i].unit.skills.skills.GetSkillId("I007");
                // Inactive I007 skills do not count toward the power.
                i007s.RemoveAll(a => !a.execActive);
                int i007Power = 0;
                foreach (var i007 in i007s)
                {
                    i007Power += i007.Power;
                }
                int scNum = 0;
                if (i007Power > 0)
                {
                    // Random.Range(0, 100) yields 0..99, so a remainder of 0 never grants the
                    // extra copy and a remainder of 99 almost always does.
                    scNum = i007Power % 100 <= UnityEngine.Random.Range(0, 100) ? i007Power / 100 : 1 + i007Power / 100;
                }
                for (int j = 0; j < scNum; j++)
                {
                    // The copy shares the same UnitData, so if the unit dies earlier in the round
                    // its later entries are skipped as dead.
                    InitiativeData tmp = new InitiativeData(initiativeList[i]);
                    initiativeList.Insert(++i, tmp);
                }
            }
        }
        /// <summary>
        /// Starts a new initiative pass. It refreshes the H101 lock, lists every living unit of
        /// both sides with its initiative, sorts them high to low, inserts I007 extra turns, and
        /// resets the cursor and the previous-actor tracking. It must run before SkillBattleUnit,
        /// which walks this list.
        /// </summary>
        public void GetInitiative()
		{
            SetH101();
            initiativeList = new List<InitiativeData>();
            for(int i=0; i<battleDivision.Count; i++)
			{
				for(int j=0; j<battleDivision[i].unit.Length; j++)
                {
                    if (battleDivision[i].CheckUnit(j))
                    {
                        if (!battleDivision[i].unit[j].DEATH)
                        {
                            initiativeList.Add(new InitiativeData(i, j, battleDivision[i].unit[j], battleDivision[i].unit[j].battle.initiative));
                        }
                    }
                }
			}
			initiativeList = SortInitiative(initiativeList);
        	SetI007();
			initiativeListNo = 0;
            unitBattleEndFlg = false;
            unLockFlag = false;
            preAttackIndex = preAttackSide = -1;
            DBtext.SetActive(true);
		}

	    /// <summary>
	    /// Writes the turn order into the debug Text with rich-text colours. The entry at no is red
	    /// and bold, player entries are white, enemy entries cyan, and a dead unit is black even
	    /// when it is the current one. Each line also shows the unit's CalcH104 value.
	    /// </summary>
	    public void ViewInitiativeList(int no)
	    {
            StringBuilder sb = new StringBuilder();
	    	for(int i=0; i<initiativeList.Count; i++)
	    	{
	    		string color;
                string start;
                string end;
	    		if(i == no)
	    		{
	    			color = "red";
                    start = "<b>";
                    end = "</b>";
	    		}
	    		else
	    		{
	    			color = initiativeList[i].side == 0 ? "white" : "cyan";
                    start = string.Empty;
                    end = string.Empty;
	    		}
                if (initiativeList[i].unit.DEATH)
                {
                    color = "black";
                }
	    		sb.Append(string.Format("<color={0}>{1}{2:00}順. 勢力：{3}　val:{4:000}　【{5}(HP{6}/M:{8})】{7}</color>\n", color, start, i, initiativeList[i].side == 0 ? "自軍" : "敵軍", initiativeList[i].value, initiativeList[i].unit.unique, initiativeList[i].unit.hp.now, end, initiativeList[i].unit.battle.CalcH104));
	    	}
            sb.Append(string.Format("\n戦果：" + attack.ToString() + "  被害：" + damage.ToString()+"　スコア" + score.ToString()));
	    	text.text = sb.ToString();
	    }
        /// <summary>
        /// Stores the attacker's critical bonus against def in criticalUp and sets critical when it
        /// is above 0. Uses att and def as set by SetAttackTarget.
        /// </summary>
        public bool CheckCritical()
        {
            return critical = (criticalUp = att.BTL_CriticalDamageUp(def)) > 0;
        }

        /// <summary>
        /// A parry needs no critical from CheckCritical, no STRSPECIAL[9] special on the attacker,
        /// and a passing BTL_CheckParrying(0) on the defender, so critical must be computed first.
        /// </summary>
        public bool CheckParring()
        {
            return parring = !critical && att.special.NTCountStr(HDDataSetDef.STRSPECIAL[9])==0 && def.BTL_CheckParrying(0);
        }

        /// <summary>
        /// Evasion is only checked for the skill named 次元斬撃; any other name returns false without
        /// calling BTL_CheckEvade.
        /// </summary>
        public bool CheckEvade(string skillname, int corval)
        {
            return evade = skillname == "次元斬撃" && def.BTL_CheckEvade(battleDivision[defDiv], att, corval);
        }

        /// <summary>
        /// Combines every occupied unit's CalcC001 chance into one division chance, as if each were
        /// an independent roll. pw is the product of (100 - value) and pwk is 100 raised to
        /// (contributors - 1), so pper = 100 - pw / pwk. Example: 50 and 20 give pw 4000, pwk 100
        /// and pper 60. With no contributors the result is 0. The result goes to every occupied
        /// unit's CalcC001_2.
        /// </summary>
        public void CalcC001()
        {
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                ulong pw = 0;
                ulong pwk = 0;
                for (int i = 0; i < battleDivision[dd].unit.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i) && battleDivision[dd].unit[i].battle.CalcC001 > 0)
                    {
                        // A value of 100 or more zeroes the product, and later factors keep it at
                        // zero, so the stacked chance becomes 100. The first contributor starts pw
                        // at 100 - value and pwk at 1.
                        pw = battleDivision[dd].unit[i].battle.CalcC001 >= 100 ? 0 : pwk != 0 ? pw * ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcC001)) : ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcC001));
                        pwk = pwk != 0 ? pwk * 100 : 1;
                    }
                }

                // Equivalent to 100 × (1 - product of (1 - value / 100)).
                double pper = pwk != 0 ? ((float)pwk * 100d - (double)pw) / (double)pwk : 0.0f;

                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i))
                    {
                        battleDivision[dd].unit[i].battle.CalcC001_2 = pper;
                    }
                }
            }
        }

        /// <summary>
        /// Same stacking as CalcC001, applied to CalcE003 and stored in each occupied unit's
        /// CalcE003_2.
        /// </summary>
        public void CalcE003()
        {
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                ulong pw = 0;
                ulong pwk = 0;
                for (int i = 0; i < battleDivision[dd].unit.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i) && battleDivision[dd].unit[i].battle.CalcE003 > 0)
                    {
                        pw = battleDivision[dd].unit[i].battle.CalcE003 >= 100 ? 0 : pwk != 0 ? pw * ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcE003)) : ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcE003));
                        pwk = pwk != 0 ? pwk * 100 : 1;
                    }
                }

                double pper = pwk != 0 ? ((float)pwk * 100d - (double)pw) / (double)pwk : 0.0f;

                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i))
                    {
                        battleDivision[dd].unit[i].battle.CalcE003_2 = pper;
                    }
                }
            }

        }
        /// <summary>
        /// Same stacking for CalcE004 into CalcE004_2. It first zeroes the division-level CalcE004,
        /// the pool that SkillExec01, SkillExec02 and SkillExec20A/B add to and that
        /// SkillBattleStart and SkillBattleContinuation later split among units.
        /// </summary>
        public void CalcE004()
        {
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                battleDivision[dd].battle.CalcE004 = 0;
                ulong pw = 0;
                ulong pwk = 0;
                for (int i = 0; i < battleDivision[dd].unit.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i) && battleDivision[dd].unit[i].battle.CalcE004 > 0)
                    {
                        pw = battleDivision[dd].unit[i].battle.CalcE004 >= 100 ? 0 : pwk != 0 ? pw * ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcE004)) : ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcE004));
                        pwk = pwk != 0 ? pwk * 100 : 1;
                    }
                }

                double pper = pwk != 0 ? ((float)pwk * 100d - (double)pw) / (double)pwk : 0.0f;

                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i))
                    {
                        battleDivision[dd].unit[i].battle.CalcE004_2 = pper;
                    }
                }
            }
        }
        /// <summary>
        /// Stacks CalcE002 across the division the same way, then merges it with each unit's own
        /// CalcE001. When both are present the unit gets 100 - (100 - pper)(100 - E001) / 100;
        /// otherwise it gets whichever one is present. Example: pper 60 and E001 50 give (10000 -
        /// 40 × 50) / 100 = 80. Sets flgCalcE001002.
        /// </summary>
        public void CalcE001002()
        {
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                ulong pw = 0;
                ulong pwk = 0;
                for (int i = 0; i < battleDivision[dd].unit.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i) && battleDivision[dd].unit[i].battle.CalcE002 > 0)
                    {
                        pw = battleDivision[dd].unit[i].battle.CalcE002 >= 100 ? 0 : pwk != 0 ? pw * ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcE002)) : ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcE002));
                        pwk = pwk != 0 ? pwk * 100 : 1;
                    }
                }

                double pper = pwk != 0 ? ((float)pwk * 100d - (double)pw) / (double)pwk : 0.0f;

                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i))
                    {
                        if (battleDivision[dd].unit[i].battle.CalcE001 > 0)
                        {
                            if (pper > 0)
                            {
                                // With pper 0 and E001 40 the else branch keeps 40; with both
                                // present the merge is always at least as large as either.
                                battleDivision[dd].unit[i].battle.CalcE001_2 = (10000.0f - (100 - pper) * (100 - battleDivision[dd].unit[i].battle.CalcE001)) / 100;
                            }
                            else
                            {
                                battleDivision[dd].unit[i].battle.CalcE001_2 = battleDivision[dd].unit[i].battle.CalcE001;
                            }
                        }
                        else
                        {
                            battleDivision[dd].unit[i].battle.CalcE001_2 = pper;
                        }
                    }
                }
            }
            flgCalcE001002 = true;
        }
        public bool flgCalcE001002;
        /// <summary>
        /// Same pattern for CalcE006 (division-wide) and CalcE005 (per unit) into CalcE005_2,
        /// counting only living units. It sets the same flgCalcE001002 flag.
        /// </summary>
        public void CalcE005006()
        {
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                ulong pw = 0;
                ulong pwk = 0;
                for (int i = 0; i < battleDivision[dd].unit.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i) && battleDivision[dd].unit[i].battle.CalcE006 > 0)
                    {
                        pw = battleDivision[dd].unit[i].battle.CalcE006 >= 100 ? 0 : pwk != 0 ? pw * ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcE006)) : ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcE006));
                        pwk = pwk != 0 ? pwk * 100 : 1;
                    }
                }

                double pper = pwk != 0 ? ((float)pwk * 100d - (double)pw) / (double)pwk : 0.0f;

                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        if (battleDivision[dd].unit[i].battle.CalcE005 > 0)
                        {
                            if (pper > 0)
                            {
                                battleDivision[dd].unit[i].battle.CalcE005_2 = (10000.0f - (100 - pper) * (100 - battleDivision[dd].unit[i].battle.CalcE005)) / 100;
                            }
                            else
                            {
                                battleDivision[dd].unit[i].battle.CalcE005_2 = battleDivision[dd].unit[i].battle.CalcE005;
                            }
                        }
                        else
                        {
                            battleDivision[dd].unit[i].battle.CalcE005_2 = pper;
                        }
                    }
                }
            }
            flgCalcE001002 = true;
        }
        /// <summary>
        /// Stacks CalcJ024 over living units, then merges it with each unit's CalcJ023 plus
        /// CalcJ015, capped at 100, into CalcJ023_2. Example: J023 70 and J015 40 are capped at
        /// 100, which makes the merged result 100 whatever pper is. Sets flgCalcJ023024.
        /// </summary>
        public void CalcJ023024()
        {
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                ulong pw = 0;
                ulong pwk = 0;
                for (int i = 0; i < battleDivision[dd].unit.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i) && battleDivision[dd].unit[i].battle.CalcJ024 > 0)
                    {
                        pw = battleDivision[dd].unit[i].battle.CalcJ024 >= 100 ? 0 : pwk != 0 ? pw * ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcJ024)) : ((ulong)(100 - battleDivision[dd].unit[i].battle.CalcJ024));
                        pwk = pwk != 0 ? pwk * 100 : 1;
                    }
                }

                double pper = pwk != 0 ? ((float)pwk * 100d - (double)pw) / (double)pwk : 0.0f;

                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        if (battleDivision[dd].unit[i].battle.CalcJ023 > 0 || battleDivision[dd].unit[i].battle.CalcJ015 > 0)
                        {
                            int ccJ023015 = battleDivision[dd].unit[i].battle.CalcJ023 + battleDivision[dd].unit[i].battle.CalcJ015;
                            ccJ023015 = ccJ023015 <= 100 ? ccJ023015 : 100;
                            if (pper > 0)
                            {
                                battleDivision[dd].unit[i].battle.CalcJ023_2 = (10000.0f - (100 - pper) * (100 - ccJ023015)) / 100;
                            }
                            else
                            {
                                battleDivision[dd].unit[i].battle.CalcJ023_2 = ccJ023015;
                            }
                        }
                        else
                        {
                            battleDivision[dd].unit[i].battle.CalcJ023_2 = pper;
                        }
                    }
                }
            }
            flgCalcJ023024 = true;
        }
        public bool flgCalcJ023024;
        /// <summary>
        /// Same pattern for one given division, using CalcO004 and CalcO003 into CalcO003_2, but in
        /// integer arithmetic so fractions are dropped. Example: 50 and 25 stacked give (10000 -
        /// 3750) / 100 = 62. Returns the stacked CalcO004 value, which GetWallDestruct uses as a
        /// percent reduction.
        /// </summary>
        public int CalcO003004(DivisionData defdd)
        {
            ulong pw = 0;
            ulong pwk = 0;
            for (int i = 0; i < defdd.unit.Length; i++)
            {
                if (defdd.CheckAlive(i) && defdd.unit[i].battle.CalcO004 > 0)
                {
                    pw = defdd.unit[i].battle.CalcO004 >= 100 ? 0 : pwk != 0 ? pw * ((ulong)(100 - defdd.unit[i].battle.CalcO004)) : ((ulong)(100 - defdd.unit[i].battle.CalcO004));
                    pwk = pwk != 0 ? pwk * 100 : 1;
                }
            }

            int pper = pwk != 0 ? (int)(((float)pwk * 100d - (double)pw) / (double)pwk) : 0;

            for (int i = 0; i < defdd.unit.Length; i++)
            {
                if (defdd.CheckAlive(i))
                {
                    if (defdd.unit[i].battle.CalcO003 > 0)
                    {
                        if (pper > 0)
                        {
                            defdd.unit[i].battle.CalcO003_2 = (10000 - (100 - pper) * (100 - defdd.unit[i].battle.CalcO003)) / 100;
                        }
                        else
                        {
                            defdd.unit[i].battle.CalcO003_2 = defdd.unit[i].battle.CalcO003;
                        }
                    }
                    else
                    {
                        defdd.unit[i].battle.CalcO003_2 = pper;
                    }
                }
            }
            return pper;
        }
        /// <summary>
        /// Maps an effect attribute against one divine value. 火 and 水 pair with divine 0 and 1, 風
        /// and 土 with 2 and 3, 光 and 闇 with 4 and 5. 火, 風 and 光 return sameval for the first of
        /// their pair and otherval for the second, while 水, 土 and 闇 do the reverse. Any other
        /// combination returns 0. Example: 火 against divine 1 returns otherval.
        /// </summary>
        public int GetAttributeCorrection(int effectAtr, int divineAtr, int sameval, int otherval)
        {
            int ret = 0;
            switch ((HDDataSetDef.ENUMEFFECTATTRIBUTE)effectAtr) //スキル効果属性
            {
                case HDDataSetDef.ENUMEFFECTATTRIBUTE.火:
                    switch (divineAtr)
                    {
                        case 0:
                            ret = sameval;
                            break;
                        case 1:
                            ret = otherval;
                            break;
                    }
                    break;
                case HDDataSetDef.ENUMEFFECTATTRIBUTE.水:
                    switch (divineAtr)
                    {
                        case 0:
                            ret = otherval;
                            break;
                        case 1:
                            ret = sameval;
                            break;
                    }
                    break;
                case HDDataSetDef.ENUMEFFECTATTRIBUTE.風:
                    switch (divineAtr)
                    {
                        case 2:
                            ret = sameval;
                            break;
                        case 3:
                            ret = otherval;
                            break;
                    }
                    break;
                case HDDataSetDef.ENUMEFFECTATTRIBUTE.土:
                    switch (divineAtr)
                    {
                        case 2:
                            ret = otherval;
                            break;
                        case 3:
                            ret = sameval;
                            break;
                    }
                    break;
                case HDDataSetDef.ENUMEFFECTATTRIBUTE.光:
                    switch (divineAtr)
                    {
                        case 4:
                            ret = sameval;
                            break;
                        case 5:
                            ret = otherval;
                            break;
                    }
                    break;
                case HDDataSetDef.ENUMEFFECTATTRIBUTE.闇:
                    switch (divineAtr)
                    {
                        case 4:
                            ret = otherval;
                            break;
                        case 5:
                            ret = sameval;
                            break;
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Sums the attribute correction over every divine of the target, with -75 for a matching
        /// value and 50 for the paired one. Example: 火 against divine [0, 1] gives -75 + 50 = -25.
        /// </summary>
        public int GetAttackCorrection(HDDataSetDef.ENUMEFFECTATTRIBUTE atr, UnitData targetud)
        {
            int ret = 0;
            int attack = -75;
            int resist = 50;
            foreach (var td in targetud.divine)
            {
                ret += GetAttributeCorrection((int)atr, td, attack, resist);
            }
            return ret;
        }
        /// <summary>
        /// Same sum with the roles swapped: 50 for a matching divine and -75 for the paired one.
        /// </summary>
        public int GetRecoveryCorrection(HDDataSetDef.ENUMEFFECTATTRIBUTE atr, UnitData targetud)
        {
            int ret = 0;
            int resist = 50;
            int heal = -75;
            foreach (var td in targetud.divine)
            {
                ret += GetAttributeCorrection((int)atr, td, resist, heal);
            }
            return ret;
        }
        /// <summary>
        /// Uses the current week value as the single divine, with 50 and -75 as in
        /// GetRecoveryCorrection.
        /// </summary>
        public int GetRecoveryCorrectionWall(HDDataSetDef.ENUMEFFECTATTRIBUTE atr)
        {
            int resist = 50;
            int heal = -75;
            return GetAttributeCorrection((int)atr, gamedata.weekTime.week, resist, heal);
        }
        /// <summary>
        /// Same calculation as GetRecoveryCorrectionWall.
        /// </summary>
        public int GetDestroyCorrectionWall(HDDataSetDef.ENUMEFFECTATTRIBUTE atr)
        {
            int resist = 50;
            int heal = -75;
            return GetAttributeCorrection((int)atr, gamedata.weekTime.week,resist,heal);
        }
        public int GetTacticsDamage(UnitData attud, DivisionData defdd, UnitData defud, string atr, int skillpower)
        {
            //ダメージ = (スキル威力 + 攻撃者POW) × (1 + 0.01 × (攻撃者level + 属性攻撃補正)　－0.02 × √防御者DEF) × (1 - 0.02 × √拠点防衛) × (1 - 0.01 × 計算結果補正O003) 
            double ret = 0;
            // An attribute string not found in STREFFECTATTRIBUTE becomes -1, which matches no
            // case, so the correction is 0.
            int atr2 = GetAttackCorrection((HDDataSetDef.ENUMEFFECTATTRIBUTE)(HDDataSetDef.STREFFECTATTRIBUTE.FindIndex(a => a == atr)), defud);
            // Example: skill power 100, POW 50, level 10, correction 0, DEF 25, wall 0 and
            // CalcO003_2 0 give 150 × (1 + 0.1 - 0.1) × 1 × 1 = 150. Negative results are clamped
            // to 0 and the fraction is truncated on return.
            ret = (skillpower + attud.POW) * (1.0 + 0.01 * (attud.level + atr2) - 0.02 * System.Math.Sqrt(defud.DEF)) * (1.0 - 0.02 * System.Math.Sqrt(defdd.wall)) * (1.0 - 0.01 * defud.battle.CalcO003_2);
            ret = ret < 0 ? 0 : ret;
            string log = string.Join("/", defud.divine.ConvertAll<string>(a => a.ToString()).ToArray());
            return (int)ret;
        }

        public int GetTacticsRecovery(UnitData attud, DivisionData defdd, UnitData defud, string atr, int skillpower)
        {
            //回復量 = (スキルの回復量 + 処理実行者のWIS)×(1 + 0.01 × (攻撃側level + 属性攻撃補正))                            
            double ret = 0;
            // A target with no maximum HP gets 0.
            if (defud.hp.max > 0)
            {
                ret = skillpower + attud.WIS;
                // Example: power 100 and WIS 50 with level 10 and correction 50 give 150 × 1.6 =
                // 240.
                ret = ret * (1.0 + 0.01 * (attud.level + GetRecoveryCorrection((HDDataSetDef.ENUMEFFECTATTRIBUTE)(HDDataSetDef.STREFFECTATTRIBUTE.FindIndex(a => a == atr)), defud)));
            }
            return (int)ret;
        }
        /// <summary>
        /// Division-wide variant: it checks no target, and the attribute correction comes from the
        /// current week instead of a unit's divine list.
        /// </summary>
        public int GetTacticsRecovery(UnitData attud, DivisionData defdd, string atr, int skillpower)
        {
            //回復量 = (スキルの回復量 + 処理実行者のWIS)×(1 + 0.01 × (攻撃側level + 属性攻撃補正))
            double ret = (skillpower + attud.WIS) * (1.0 + 0.01 * (attud.level + GetRecoveryCorrectionWall((HDDataSetDef.ENUMEFFECTATTRIBUTE)(HDDataSetDef.STREFFECTATTRIBUTE.FindIndex(a => a == atr)))));
            return (int)ret;
        }

        /// <summary>
        /// Example: power 100, POW 50, level 10, correction 0, wall 100 and stacked O004 of 20 give
        /// 150 × 1.1 × 0.85 × 0.8 = 112.2, returned as 112. Negative results become 0.
        /// </summary>
        public int GetWallDestruct(UnitData attud, DivisionData defdd, string atr, int skillpower)
        {
            //拠点ダメージ計算式 = (スキル威力 + 処理実行者POW) × (1 + 0.01 × (処理実行者level + 拠点破壊属性補正)) × (1 - 0.015 × √拠点防衛) × (1 - 0.01 × 計算結果補正O003)
            double ret = skillpower + attud.POW;
            ret = ret * (1.0 + 0.01 * (attud.level + GetDestroyCorrectionWall((HDDataSetDef.ENUMEFFECTATTRIBUTE)(HDDataSetDef.STREFFECTATTRIBUTE.FindIndex(a => a == atr)))));
            ret = ret * (1.0 - 0.015 * System.Math.Sqrt(defdd.wall));
            // CalcO003004 also rewrites CalcO003_2 on every living unit of defdd as a side effect.
            ret = ret * (1.0 - 0.01 * CalcO003004(defdd));
            ret = ret < 0 ? 0 : ret;
            return (int)ret;
        }

        public int GetStatusChange(UnitData attud, int skillpower)
        {
            //変化量 = (スキルの威力 + 処理実行者の曜日属性補正) ÷ 100
            return (skillpower + gamedata.weekTime.GetWeekCorrection(attud.divine) )/ 100;
        }
        public void InitStatusUnit(DivisionData divFrom, DivisionData divTo, UnitData ud)
        {
            ud.SetBattleStatusAll(divFrom, divTo);
        }

        public void InitStatusDivisionUnitAll(DivisionData dd, DivisionData dd2)
        {
            for (int i = 0; i < dd.unit.Length; i++)
            {
                if (dd.CheckUnit(i))
                {
                    InitStatusUnit(dd, dd2, dd.unit[i]);
                }
            }
        }
        /// <summary>
        /// Runs the initialisation-timing skills for each side against the other: trick skills
        /// first, then each living unit's BattleInitSkillExecCalc. Its first and second results
        /// become that unit's CalcP001 and CalcP002 and are summed into the division totals, which
        /// are reset to 0 first. Returns the P001 total minus the P002 total over both sides as a
        /// plate text. Example: 30 against 20 gives P001;10, 20 against 30 gives P002;-10, and
        /// equal totals give an empty string.
        /// </summary>
        public string InitStatusBattleInitSkillExecCalc()
        {
            int attno = 0;
            // attno walks up from 0 while defno walks down from the last index, so with two
            // divisions each side is paired with the other.
            int defno = battleDivision.Count - 1;
            while (attno < battleDivision.Count)
            {
                battleDivision[attno].BTL_TrickSkillExecCalc(battleDivision[defno], SkillBase.SkillTiming.初期化);
                battleDivision[attno].battle.CalcP002 = battleDivision[attno].battle.CalcP001 = 0;
                for (int i = 0; i < battleDivision[attno].unit.Length; i++)
                {
                    if (battleDivision[attno].CheckAlive(i))
                    {
                        List<int> ret = battleDivision[attno].unit[i].skills.skills.BattleInitSkillExecCalc(battleDivision[attno], battleDivision[defno]);
                        battleDivision[attno].unit[i].battle.CalcP001 = ret[0];
                        battleDivision[attno].unit[i].battle.CalcP002 = ret[1];
                        battleDivision[attno].battle.CalcP001 += ret[0];
                        battleDivision[attno].battle.CalcP002 += ret[1];
                    }
                }
                attno++;
                defno--;
            }
            int plus = battleDivision[0].battle.CalcP001 + battleDivision[1].battle.CalcP001;
            int minus = battleDivision[0].battle.CalcP002 + battleDivision[1].battle.CalcP002;
            int diff = (plus - minus);
            if (diff != 0)
            {
                if (diff > 0)
                {
                    return "P001;" + diff.ToString();
                }
                else
                {
                    return "P002;" + diff.ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Resets L1, M1 and N1 on both sides before either side recalculates. Then, for each side
        /// against the other, it runs calculation-time skills, calculation-time tricks, all-timing
        /// skills and all-timing tricks, in that order.
        /// </summary>
        public void InitAllTimingSkillExecCalc()
        {
            battleDivision[0].BTL_InitCalcL1M1N1();
            battleDivision[1].BTL_InitCalcL1M1N1();
            for (int i = 0; i < battleDivision.Count; i++)
            {
                battleDivision[i].AllBattleCalcTimingSkillExecCalc();
                battleDivision[i].BTL_TrickSkillExecCalc(battleDivision[i == 0 ? 1 : 0], SkillBase.SkillTiming.計算時);
                battleDivision[i].AllTimingSkillExecCalc(battleDivision[i == 0 ? 1 : 0]);
                battleDivision[i].BTL_TrickSkillExecCalc(battleDivision[i == 0 ? 1 : 0], SkillBase.SkillTiming.オール);
            }
        }
        /// <summary>
        /// Recomputes skill values first and then every occupied unit's battle status from them.
        /// Later steps that read POW, DEF and similar values depend on this order.
        /// </summary>
        public void StatusDivisionAll()
        {
            InitAllTimingSkillExecCalc();
            for (int i = 0; i < battleDivision.Count; i++)
            {
                InitStatusDivisionUnitAll(battleDivision[i], battleDivision[i == 0 ? 1 : 0]);
            }
        }
        /// <summary>
        /// After the status pass each side runs its D and Q skills; the value from ExecSkillQ is
        /// kept in shift and applied with ShiftDivs.
        /// </summary>
        public void InitStatusDivisionAll()
        {
            StatusDivisionAll();
            for (int i = 0; i < battleDivision.Count; i++)
            {
                battleDivision[i].ExecSkillD();
                shift[i] = battleDivision[i].ExecSkillQ();
                battleDivision[i].ShiftDivs(shift[i]);
            }
        }

        public void BTL_InitCalcL1M1N1()
        {
            battleDivision[0].BTL_InitCalcL1M1N1();
            battleDivision[1].BTL_InitCalcL1M1N1();
        }
        public void BTL_InitCalcCE()
        {
            battleDivision[0].BTL_InitCalcCE();
            battleDivision[1].BTL_InitCalcCE();
        }
        /// <summary>
        /// Replaces unitPre with fresh clones of every occupied slot, and copies battleHP onto each
        /// clone again after cloning. Call it before a step whose changes should be reported
        /// against the earlier HP.
        /// </summary>
        public void BackUpDivision()
        {
            unitPre = HDDataSetDef.SetInitialize<UnitBackUp>(2);
            for (int i = 0; i < battleDivision.Count; i++)
            {
                for (int j = 0; j < battleDivision[i].divs.Length; j++)
                {
                    if (battleDivision[i].CheckUnit(j))
                    {
                        unitPre[i].unit[j] = CloneObj.CloneObject<UnitData>(battleDivision[i].unit[j]);
                        unitPre[i].unit[j].battleHP = battleDivision[i].unit[j].battleHP;
                    }
                }
            }
        }

        /// <summary>
        /// Six-slot holder for one side's unit snapshots.
        /// </summary>
        public class UnitBackUp
        {
            public List<UnitData> unit;
            public UnitBackUp()
            {
                unit = HDDataSetDef.SetInitialize<UnitData>(6);
            }
        }
        /// <summary>
        /// Updates only the HP in the existing snapshots, so BackUpDivision must have run at least
        /// once before.
        /// </summary>
        public void BackUpHpNow()
        {
            for (int i = 0; i < battleDivision.Count; i++)
            {
                for (int j = 0; j < battleDivision[i].divs.Length; j++)
                {
                    if (battleDivision[i].CheckUnit(j))
                    {
                        unitPre[i].unit[j].hp.now = battleDivision[i].unit[j].HP;
                    }
                }
            }
        }
        /// <summary>
        /// Turn-order entry holding the side, slot, the unit itself and its initiative value. The
        /// copy constructor keeps the same UnitData reference.
        /// </summary>
        private class InitiativeData
        {
        	public InitiativeData(int divIndex, int unitIndex, UnitData ud, int initiativeValue)
        	{
        		side = divIndex;
        		index = unitIndex;
        		unit = ud;
        		value = initiativeValue;
        	}
            public InitiativeData(InitiativeData dat)
            {
                side = dat.side;
                index = dat.index;
                unit = dat.unit;
                value = dat.value;
            }
        	public int side;
        	public int index;
        	public UnitData unit;
        	public int value;
        }

        public class BattleCommand
        {
            public UnitData atack;
            public List<UnitData> defence;
            public List<int> targetIndex;
        }

        private class SplitTag
        {
            public string[] elements;
        }

        /// <summary>
        /// Collects one side's tags. Add moves the entries over and clears the source, which lets
        /// it take everything from the shared tags list and leave that list empty for the next
        /// step.
        /// </summary>
        private class LocalTag
        {
            public List<string> tags = new List<string>();
            public void Add(List<string> t)
            {
                tags.AddRange(t);
                t.Clear();
            }
        }

        /// <summary>
        /// Rebuilds each occupied unit's base skills for its division's dominion and marks all
        /// skills active again. It then re-applies the player side's tactic after finding its index
        /// in tacticsDatas by id; an empty id leaves the tactic untouched.
        /// </summary>
        public void SetSkillExecActiveAll()
        {
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckUnit(i))
                    {
                        battleDivision[dd].unit[i].SetBaseSkill(battleDivision[dd].unit[i].unitDatas,battleDivision[dd].dominion);
                        battleDivision[dd].unit[i].skills.skills.SetExecActiveAll();
                    }
                }
            }
            TacticalData td = battleDivision[0].tactics;
            if (!string.IsNullOrEmpty(td.id))
            {
                td.index = GameDatas.Instance.userData.tacticsDatas.FindIndex(a => a.id == td.id);
                battleDivision[0].SetTacticsData(td.user, td.index, (HDDataSetDef.ENUMTACTICSDATASETTIMING)td.timing, td.permanency,battleDivision[1]);
            }
        }

        /// <summary>
        /// Loads both divisions for the current battle. gamedata.battling gives the player division
        /// index first and the enemy index second. Each division gets battle HP, a fresh battle
        /// state, field setup and cleared tactic data, and its wall comes from battleSettingData
        /// unless this is a debug battle.
        /// </summary>
        private void SetBattleData()
        {
            for (int i = 0; i < gamedata.battling.Count; i++)
            {
                battleDivision[i] = i == 0 ? divisionData.player[gamedata.battling[i]] : divisionData.enemy[gamedata.battling[i]];
                battleDivision[i].SetBattleHPAll();
                battleDivision[i].CreateBattle();
                battleDivision[i].InitDividsionField();
                battleDivision[i].battle.InitTacticsData();
                // Debug battles keep whatever wall the division already had.
                if (!GameDatas.Instance.userData.gameData.debugBattle) battleDivision[i].wall = gamedata.battleSettingData[0].wall[i];
            }
            if (!GameDatas.Instance.userData.gameData.debugBattle)
            {
                // Player walls gain 10 per rank of domestic city 5, and enemy walls gain 10 per
                // point of difficulty, difficulty2 and flag 84 combined. Example: 2 + 1 + 0 adds
                // 30.
                battleDivision[0].wall += force.domestic.city[5].rank * 10;
                battleDivision[1].wall += ((gamedata.difficulty + gamedata.difficulty2 + GameDatas.Instance.userData.Flags[84]) * 10);
            }
            battleDivision[0].SetUnitDivision();
            battleDivision[1].SetUnitDivision();
            // The enemy side's tactic data is cleared here; only the player's tactic is re-applied
            // afterwards by SetSkillExecActiveAll.
            battleDivision[1].ClearTacticsData();
            // With debugLevel above 1 both sides start with 500 force.
            if (GameDatas.debugLevel > 1)
            {
                battleDivision[0].force = 500;
                battleDivision[1].force = 500;
            }
            // Skills are made active before SetLeader and the per-unit round initialisation run.
            SetSkillExecActiveAll();
            SetLeader();
            InitUnitDataBattleAll();
            battleDivision[0].BTL_TrickInit();
            battleDivision[1].BTL_TrickInit();
            // 演出用パッシブスキルリスト取得
            SetCountPassiveListId();
        }

        /// <summary>
        /// Resets one unit's per-round battle values.
        /// </summary>
        public void InitUnitDataBattle(UnitData ud)
        {
            ud.BTL_InitBattleRoundStart();
        }

        /// <summary>
        /// Puts each division on standby and then resets every occupied unit for the round.
        /// </summary>
        public void InitUnitDataBattleAll()
        {
            for (int i = 0; i < battleDivision.Count; i++)
            {
                battleDivision[i].SetStandby();
                for (int j = 0; j < battleDivision[i].divs.Length; j++)
                {
                    if (battleDivision[i].CheckUnit(j))
                    {
                        InitUnitDataBattle(battleDivision[i].unit[j]);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the leader skill, with the side index, only when the leader slot holds a unit.
        /// </summary>
        public void SetLeader()
        {
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].CheckUnit(battleDivision[i].leader))
                {
                    battleDivision[i].unit[battleDivision[i].leader].SetLeaderSkill(i);
                }
            }
        }

        /// <summary>
        /// Full battle setup. It loads the divisions, backs up slot layouts, prepares tactics, runs
        /// the initialisation skills, updates the H101 lock, and computes statuses and shifts. It
        /// then rebuilds the tags from scratch for the opening: layout, registration, difference,
        /// force, barrier, walls, tactics, H001 fields, the round plate, and finally open and wait.
        /// mode true sends both sides' force starting from 0; false sends only changed force.
        /// </summary>
        public void InitBattleCalc(bool mode)
        {
            SetBattleData();
            battleDivision[0].BackUpDivs();
            battleDivision[1].BackUpDivs();
            InitTactics();
            if (gamedata.atheist) { battleDivision[0].ClearTacticsData(); battleDivision[1].ClearTacticsData(); }         //無信仰戦チェック
            //P001・P002　初期化系のコールを解析して算出
            string wdmTag = InitStatusBattleInitSkillExecCalc();
            SetH101();
            // Statuses, D and Q skills and shifts are computed before SetTagMake, which reads
            // shift.
            InitStatusDivisionAll();
            // Clearing here drops anything left from earlier calls before the opening tags are
            // built.
            tags.Clear();
            SetTagMake();
            SetTagRegist();
            SetTagDifference();
            if (mode)
            {
                SetTagForceEncount(2);
            }
            else
            {
                SetTagForce(2);
            }
            SetTagBarrier(2);
            SetTagWalls(2);
            SetTagTactics(2);
            SetTagH001();
            // The plate text from the initialisation skills is shown with the round tag.
            tags.AddRange(TagRound(gamedata.battleRound, wdmTag));
            tags.Add("open");
            tags.Add("wait");
        }
        /// <summary>
        /// Builds one trick tag per side that has assists. Each assist adds its leader's first
        /// image and the passive's name with spaces replaced by underscores, and each trick tag is
        /// followed by wait. tags is cleared first and then returned.
        /// </summary>
        public List<string> SetTrickTag()
        {
            tags.Clear();
            List<PassiveDataSet> passives = BinaryLoad.ReadDataSet<PassiveDataSet>();
            for (int i = 0; i < battleDivision.Count; i++)
            {
                if (battleDivision[i].battle.trick.assist.Count > 0)
                {
                    TrickCode code = new TrickCode();
                    code.powered = i;
                    for (int j = 0; j < battleDivision[i].battle.trick.assist.Count; j++)
                    {
                        code.file.Add(battleDivision[i].battle.trick.assist[j].unit[battleDivision[i].battle.trick.assist[j].leader].image1[0]);
                        string buffer = passives.Find(a => a.id == battleDivision[i].battle.trick.assist[j].trick[0].id).name;
                        code.text.Add(buffer.Replace(' ', '_'));
                    }
                    tags.Add(code.Encode());
                    tags.Add("wait");
                }
            }
            return tags;
        }
        /// <summary>
        /// Clears the flags set by CalcE001002, CalcE005006 and CalcJ023024 at the start of a
        /// phase.
        /// </summary>
        public void InitClear()
        {
            flgCalcE001002 = false;
            flgCalcJ023024 = false;
        }
        public void BackUpHPNowAll()
        {
            battleDivision[0].BTL_BackUpHPNowAll();
            battleDivision[1].BTL_BackUpHPNowAll();
        }

        /// <summary>
        /// Opening phase of a round. It snapshots units, runs calculation-time skills, runs
        /// battle-start passes 0 and 1 for every living unit of both sides, stacks C001 and
        /// E005/E006, runs the opening tricks and pass 2, and finally applies the accumulated
        /// damage. Each pass finishes for both sides before the next starts, so a pass sees every
        /// effect of the previous one.
        /// </summary>
        public List<string> SkillBattleStart()
        {
            float deltatime = Time.realtimeSinceStartup;
            BackUpDivision();
            InitClear();
            // Calculation-time skills run first, so the battle-start passes read fresh values.
            AllBattleCalcTimingSkillExecCalc();
            // 防御陣形
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        battleDivision[dd].unit[i].skills.skills.BattleStartSkillExecCalc0(battleDivision[dd], battleDivision[dd == 0 ? 1 : 0]);
                    }
                }
            }
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        battleDivision[dd].unit[i].skills.skills.BattleStartSkillExecCalc1(battleDivision[dd], battleDivision[dd == 0 ? 1 : 0]);
                    }
                }
            }
            // 突出率
            CalcC001();
            CalcE005006();
            // パーティートリック
            battleDivision[0].BTL_TrickSkillExecCalc(battleDivision[1], SkillBase.SkillTiming.開幕);
            battleDivision[1].BTL_TrickSkillExecCalc(battleDivision[0], SkillBase.SkillTiming.開幕);

            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        battleDivision[dd].unit[i].skills.skills.BattleStartSkillExecCalc2(battleDivision[dd], battleDivision[dd == 0 ? 1 : 0]);
                    }
                }
            }

            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        // The division's CalcE004 pool is split by the count CheckUnit() returns
                        // and taken off each living unit's pending damage before the HugeStature
                        // reduction.
                        battleDivision[dd].unit[i].battle.BattleDamages -= battleDivision[dd].battle.CalcE004 / battleDivision[dd].CheckUnit();
                        battleDivision[dd].unit[i].battle.BattleDamages = HugeStature(battleDivision[dd].unit[i].battle.BattleDamages, battleDivision[dd].unit[i]);
                        int hpbuf = battleDivision[dd].unit[i].HP;
                        battleDivision[dd].Sub1HP(battleDivision[dd].unit[i].location, battleDivision[dd].unit[i].battle.BattleDamages);
                        // When damage was dealt, BattleDamages is rewritten to the HP actually
                        // lost, so the tag reports the real change; zero or negative values are
                        // left as computed.
                        if (battleDivision[dd].unit[i].battle.BattleDamages > 0)
                        {
                            battleDivision[dd].unit[i].battle.BattleDamages = hpbuf - battleDivision[dd].unit[i].HP;
                        }
                    }
                }
            }
            List<int> dsp = new List<int>();
            dsp.Add(0);
            dsp.Add(0);
            // SetRefreshDefens replaces tags with the defend tags plus the refresh sequence, and
            // the barrier tag is appended after it.
            SetRefreshDefens(dsp);
            SetTagBarrier(2);
            return tags;
        }

        /// <summary>
        /// Loads the tactics dataset. For each side whose tactic index is found and whose user slot
        /// is set, it copies the user unit into tacticsUD and records the cost; other sides keep
        /// their initial entry and a cost of 1000.
        /// </summary>
        public void InitTactics()
        {
            List<TacticsDataSet> tds = BinaryLoad.ReadDataSet<TacticsDataSet>();
            tacticsUD = HDDataSetDef.SetInitialize<UnitData>(2);
            tacticsCost = HDDataSetDef.SetInitialize<int>(2, 1000);
            for (int i = 0; i < 2; i++)
            {
                TacticsDataSet tds1 = tds.Find(a => a.index == battleDivision[i].tactics.index);
    			if(tds1 != null && battleDivision[i].tactics.user > -1)
    			{
	                tacticsUD[i] = new UnitData(battleDivision[i].unit[battleDivision[i].tactics.user]);
	                tacticsCost[i] = tds1.cost;
    			}
            }
        }
        /// <summary>
        /// Runs calculation-time skills on both sides before either side's calculation-time tricks.
        /// </summary>
        public void AllBattleCalcTimingSkillExecCalc()
        {
            battleDivision[0].AllBattleCalcTimingSkillExecCalc();
            battleDivision[1].AllBattleCalcTimingSkillExecCalc();
            battleDivision[0].BTL_TrickSkillExecCalc(battleDivision[1], SkillBase.SkillTiming.計算時);
            battleDivision[1].BTL_TrickSkillExecCalc(battleDivision[0], SkillBase.SkillTiming.計算時);
        }

        /// <summary>
        /// Advances through the initiative list until one unit acts, so each call performs at most
        /// one action. Dead entries are skipped. A unit whose CalcH104 exceeds 1 spends its entry:
        /// the effect is cleared, H104 is removed, an update tag is added and the walk continues.
        /// Returns any such update tags followed by the action's tags; unitBattleEndFlg turns true
        /// once the cursor passes the end.
        /// </summary>
        public List<string> SkillBattleUnit()
        {
            List<string> ret = new List<string>();
            AllBattleCalcTimingSkillExecCalc();
            while (initiativeListNo < initiativeList.Count)
            {
                BV.HitEffectClear();
                // The cursor advances before any check, so skipped entries are consumed as well.
                InitiativeData init = initiativeList[initiativeListNo++];
                if (!init.unit.DEATH)
                {
                    if (init.unit.battle.CalcH104 > 1)
                    {
                        init.unit.battle.ClearH104();
                        init.unit.skills.skills.Del("H104");
                        H104 = true;
                        ret.AddRange(TagUpdate(init.side, init.unit.location, init.unit.HP, init.unit.MAXHP, init.unit.POW, init.unit.DEF, init.unit.SPD, init.unit.WIS, init.unit.skills.skills.GetAilment(),false,1.5f));
                    }
                    else
                    {
                        // A unit with CalcJ011 is passed over unless it has an active I006 and the
                        // enemy lacks 遠隔無効, or it is the enemy's current target while the enemy's
                        // TotalP010 is nonzero and it has no active J026.
                        if (init.unit.battle.CalcJ011 > 0)
                        {
                            if (init.unit.skills.skills.GetSkillIdActiveCount("I006") == 0 || battleDivision[init.side == 0 ? 1 : 0].GetActiveSkills("遠隔無効") > 0)
                            {
                                if (init.unit.location != (init.side != 0 ? Player2EnemyTarget : Enemy2PlayerTarget) || battleDivision[init.side == 0 ? 1 : 0].TotalP010 == 0 || init.unit.skills.skills.GetSkillIdActiveCount("J026") > 0)
                                {
                                    continue;
                                }
                            }
                        }
                        // A unit with CalcH106 equal to 1 is passed over without acting; any other
                        // value lets it act.
                        if (init.unit.battle.CalcH106 != 1)
                        {
                            // Consecutive entries for the same unit, as produced by I007 copies,
                            // raise attackCount; a different unit restarts it at 1.
                            if (preAttackSide == init.side && preAttackIndex == init.index)
                            {
                                attackCount++;
                            }
                            else
                            {
                                preAttackIndex = init.index;
                                preAttackSide = init.side;
                                attackCount = 1;
                            }
                            BackUpHPNowAll();
                            // Round-timing tricks run for the acting side just before its unit's
                            // skills.
                            battleDivision[init.side].BTL_TrickSkillExecCalc(battleDivision[init.side == 0 ? 1 : 0], SkillBase.SkillTiming.ラウンド);
                            ret.AddRange(init.unit.skills.skills.BattleUnitSkillExecCalc(battleDivision[init.side], battleDivision[(init.side == 0 ? 1 : 0)], init.unit));
                            // Highlights the entry just used, which is the cursor minus one.
                            ViewInitiativeList(initiativeListNo - 1);
                            // Stops after one action so the caller can play its tags before the
                            // next call.
                            break;
                        }
                    }
                }
            }
            // Also true when the list ran out without any unit acting, in which case ret may be
            // empty.
            unitBattleEndFlg = initiativeListNo >= initiativeList.Count;

            return ret;
        }
        /// <summary>
        /// True when either side has no living unit left.
        /// </summary>
        public bool CheckAllDeath()
        {
            if (!battleDivision[0].CheckAllDeath() && !battleDivision[1].CheckAllDeath())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pays for and runs one side's tactic. The cost is tacticsCost plus CalcO001 minus
        /// CalcO002 and is deducted only when positive; example: 1000 + 0 - 200 deducts 800. The
        /// tactic unit copy then runs its round-start, round-end or charged skills according to the
        /// timing. tacticsFlg is set, so the check in the timing overload refuses this side while
        /// the flag stays true.
        /// </summary>
        public List<string> SkillBattleTacticsExec(int att, int def, HDDataSetDef.ENUMTACTICSDATASETTIMING tdst)
        {
            List<string> ret = new List<string>();
            // 戦術コスト減算補正(気力獲得率上昇/低下計算)
            int costa = tacticsCost[att] + battleDivision[att].battle.CalcO001 - battleDivision[att].battle.CalcO002;
            if (costa > 0)
            {
                battleDivision[att].force -= costa;
            }
            switch (tdst)
            {	//戦術・タイミング用のスキルを排出
            	case HDDataSetDef.ENUMTACTICSDATASETTIMING.ラウンド開始時のみ:
                    ret.AddRange(tacticsUD[att].skills.skills.BattleRoundStartSkillExecCalc(battleDivision[att], battleDivision[def]));
                    break;
            	case HDDataSetDef.ENUMTACTICSDATASETTIMING.ラウンド終了時のみ:
                    ret.AddRange(tacticsUD[att].skills.skills.BattleRoundEndSkillExecCalc(battleDivision[att], battleDivision[def]));
                    break;
            	default:
                	ret.AddRange(tacticsUD[att].skills.skills.BattleRoundChargedSkillExecCalc(battleDivision[att], battleDivision[def]));
                	break;
            }
            battleDivision[att].battle.tacticsFlg = true;
            return ret;
        }

        /// <summary>
        /// Clears all O values on both divisions and their living units, then lets every living
        /// unit's skills recompute them, so results never accumulate across calls.
        /// </summary>
        private void TacticsO001O004ExecCalc()
        {
            for (int i = 0; i < battleDivision.Count; i++)
            {
                battleDivision[i].battle.InitO();
                for (int j = 0; j < battleDivision[i].divs.Length; j++)
                {
                    if (battleDivision[i].CheckAlive(j))
                    {
                        battleDivision[i].unit[j].battle.ClearO();
                    }
                }
            }
            for (int i = 0; i < battleDivision.Count; i++)
            {
                for (int j = 0; j < battleDivision[i].divs.Length; j++)
                {
                    if (battleDivision[i].CheckAlive(j))
                    {
                        battleDivision[i].unit[j].skills.skills.BattleO001004SkillExecCalc(battleDivision[i], battleDivision[i == 0 ? 1 : 0]);
                    }
                }
            }
        }

        /// <summary>
        /// A tactic user may act only when alive and not held by CalcH104 above 1, CalcH107 above 0
        /// or CalcH106 above 1.
        /// </summary>
        private bool CheckAilmentTactics(DivisionData d, int u)
        {
            bool ret = true;
            if (d.CheckAlive(u))
            {
                UnitData ud = d.unit[u];
                if (ud.battle.CalcH104 > 1)
                {
                    ret = false;
                }
                if (ud.battle.CalcH107 > 0)
                {
                    ret = false;
                }
                if (ud.battle.CalcH106 > 1)
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;

        }
        /// <summary>
        /// Runs the tactic phase for timing tm, player first and then enemy. A side fires when it
        /// has not used its tactic, has one with this timing, its user can act, and its force
        /// covers the adjusted cost. Damage is then applied, deaths are counted, dead units get
        /// J018 recovery, and statuses and H101 are refreshed. The side's tags go into its
        /// LocalTag: cut-in first, then defend, update and field tags, a delete tag for a one-shot
        /// tactic, and H001 and refresh tags.
        /// </summary>
        public List<string> SkillBattleTacticsExec(HDDataSetDef.ENUMTACTICSDATASETTIMING tm)
        {
            List<string> ret = new List<string>();
            List<bool> tacticFlg = new List<bool>();
            int tacticsPwd = -1;
            int tacticsUser = -1;
            tacticFlg.Add(false);
            tacticFlg.Add(false);
            string effectType = "unit";
            string file = string.Empty;
            string voice = string.Empty;
            string text = string.Empty;
            List<int> display = new List<int>();
            display.Add(-1); display.Add(-1);
            tags.Clear();
            List<LocalTag> tagLists = HDDataSetDef.SetInitialize<LocalTag>(2);
            battleDivision[0].UnitBattleInitAll();
            battleDivision[1].UnitBattleInitAll();
            TacticsO001O004ExecCalc();
            for (int att = 0, def = 1; att < 2; att++, def--)
            {
                // Each side's turn starts from a fresh snapshot with cleared damage and field
                // values, so the second side's tags do not repeat the first side's changes.
                BackUpDivision();
                battleDivision[0].BattleDamagesInit();
                battleDivision[1].BattleDamagesInit();
                battleDivision[0].battle.InitTacticsField();
                battleDivision[1].battle.InitTacticsField();
                //気力足りているかチェック
                if (!battleDivision[att].battle.tacticsFlg && battleDivision[att].tactics.index > HDDataSetDef.NONINDEX && battleDivision[att].tactics.timing == (int)tm
                		&& CheckAilmentTactics(battleDivision[att],battleDivision[att].tactics.user)
                		&& tacticsCost[att] + battleDivision[att].battle.CalcO001 - battleDivision[att].battle.CalcO002 <= battleDivision[att].force)
                {
                    // Skill values are recalculated right before the tactic, so it works from
                    // current figures.
                    AllBattleCalcTimingSkillExecCalc();
                    ret.AddRange(SkillBattleTacticsExec(att, def, tm));
                    tacticFlg[att] = true;
                    tacticsPwd = att;
                    tacticsUser = battleDivision[att].tactics.user;
                    // The tactic's presentation data, namely cut-in type, image, voice, text and
                    // display effects, comes from tacticsDatas by id.
                    TacticsDataSet tds = GameDatas.Instance.userData.tacticsDatas.Find(a => a.id == battleDivision[att].tactics.id);
                    effectType = tds.type == false ? "unit" : "cg";
                    file = tds.image;
                    voice = tds.voice;
                    text = tds.text;
                    for (int i = 0; i < 2; i++)
                    {
                        display[i] = tds.display[i];
                    }
                    if (tacticFlg[att])
                    {
                        for (int dd = 0; dd < battleDivision.Count; dd++)
                        {
                            for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                            {
                                // Living units take their pending damage, and so do dead units
                                // with maximum HP and a pending resuscitation, so a revive can
                                // land in the same step.
                                if (battleDivision[dd].CheckUnit(i) && (battleDivision[dd].CheckAlive(i) || (battleDivision[dd].CheckUnit(i) && battleDivision[dd].unit[i].hp.max > 0 && battleDivision[dd].unit[i].battle.Resuscitation > 0)))
                                {
                                    battleDivision[dd].unit[i].battle.BattleDamages = HugeStature(battleDivision[dd].unit[i].battle.BattleDamages, battleDivision[dd].unit[i]);
                                    int brbuf = battleDivision[dd].barrier;
                                    battleDivision[dd].unit[i].battle.BattleDamages -= battleDivision[dd].SubHP(battleDivision[dd].unit[i].location, battleDivision[dd].unit[i].battle.BattleDamages);
                                    battleDivision[dd].unit[i].battle.Death = battleDivision[dd].unit[i].DEATH;
                                    if (battleDivision[dd].unit[i].DEATH == true && dd == 0)
                                    {
                                        // In this loop resultNow[3] counts deaths on side 0 and
                                        // resultNow[2] deaths on side 1.
                                        GameDatas.Instance.userData.forceData.resultNow[3]++;
                                    }
                                    if (battleDivision[dd].unit[i].DEATH == true && dd == 1)
                                    {
                                        GameDatas.Instance.userData.forceData.resultNow[2]++;
                                    }
                                }
                            }
                            // Force gained from the tactic is added to each side, and then its
                            // tacticsForce is reset through InitTacticsForce.
                            battleDivision[0].force += battleDivision[0].battle.tacticsForce;
                            battleDivision[1].force += battleDivision[1].battle.tacticsForce;
                            battleDivision[0].battle.InitTacticsForce();
                            battleDivision[1].battle.InitTacticsForce();
                        }
                        for (int dd = 0; dd < battleDivision.Count; dd++)
                        {
                            for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                            {
                                // Units that died get their J018 skills evaluated and, if
                                // RecoveryExec sets a positive Recoverys, regain that much HP.
                                if (battleDivision[dd].CheckDeath(i))
                                {
                                    battleDivision[dd].unit[i].skills.skills.BattleJ018ExecCalc(battleDivision[dd], battleDivision[dd], battleDivision[dd].unit[i], battleDivision[dd].unit.ToList());
                                    RecoveryExec(battleDivision[dd], battleDivision[dd].unit[i], battleDivision[dd].unit[i].battle.CalcJ018, "リカバリ", "J018");
                                    if (battleDivision[dd].unit[i].battle.Recoverys > 0)
                                    {
                                        battleDivision[dd].unit[i].hp.now += battleDivision[dd].unit[i].battle.Recoverys;
                                    }
                                }
                            }
                        }
                        StatusDivisionAll();
                        SetH101();
                        // The marker strings returned by the skill calls decide which tags are
                        // needed. Damage, ailment or status markers produce defend tags; special,
                        // status or cure markers produce update and field tags.
                        if (ret.FindIndex(a => a == "Damages") != -1 || ret.FindIndex(a => a == "Ailment") != -1 || ret.FindIndex(a => a == "Status") != -1 || ret.FindIndex(a => a == "Ailment") != -1)
                        {
                            SetRefreshDefens(true, display);
                            // Moves the defend tags out of tags, leaving it empty for the next
                            // block.
                            tagLists[att].Add(tags);
                        }
                        if (ret.FindIndex(a => a == "Special") != -1 || ret.FindIndex(a => a == "Status") != -1 || ret.FindIndex(a => a == "Cure") != -1)
                        {
                            tagLists[att].Add(SetUpDate(true));
                            SetField(true, display, tacticsPwd);
                            tagLists[att].Add(tags);
                        }
                        // Inserted at the front so the tactic cut-in plays before its effects.
                        tagLists[att].tags.InsertRange(0, SetTacticsAttack(tacticsPwd, tacticsUser, effectType, file, voice, text, new List<int>() { -1, -1 }, false));
                        // A one-shot tactic is cleared, and a delete tag removes it from the
                        // display.
                        if (!battleDivision[att].tactics.permanency)
                        {
                            battleDivision[att].ClearTacticsData();
                            TacticsCode tc = new TacticsCode();
                            tc.powered = att;
                            tc.delete = true;
                            tagLists[att].tags.Add(tc.Encode());
                        }
                        SetTagH001();
                        SetRefreshTag();
                        tagLists[att].Add(tags);
                    }
                }
            }
            tags.AddRange(tagLists[0].tags);
            tags.AddRange(tagLists[1].tags);
            return tags;
        }
        /// <summary>
        /// Tactic phase for the チャージ後即発動 timing.
        /// </summary>
        public List<string> SkillBattleTactics2()
        {
            return SkillBattleTacticsExec(HDDataSetDef.ENUMTACTICSDATASETTIMING.チャージ後即発動);
        }
        /// <summary>
        /// Tactic phase for the ラウンド開始時のみ timing.
        /// </summary>
        public List<string> SkillBattleTactics3()
        {
            return SkillBattleTacticsExec(HDDataSetDef.ENUMTACTICSDATASETTIMING.ラウンド開始時のみ);
        }
        /// <summary>
        /// Tactic phase for the ラウンド終了時のみ timing.
        /// </summary>
        public List<string> SkillBattleTactics4()
        {
            return SkillBattleTacticsExec(HDDataSetDef.ENUMTACTICSDATASETTIMING.ラウンド終了時のみ);
        }
        /// <summary>
        /// Continuing phase of a round, built like SkillBattleStart but with continuation-timing
        /// skills. It adds C001, E003, E004 and E001/E002 stacking, continuation tricks, poison,
        /// damage application with death counting and J018 recovery, then the status refresh and
        /// the defend, H001, barrier and force tags.
        /// </summary>
        public List<string> SkillBattleContinuation()
        {
            float deltatime = Time.realtimeSinceStartup;
            BackUpDivision();
            InitClear();
            BackUpHPNowAll();
            AllBattleCalcTimingSkillExecCalc();
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        battleDivision[dd].unit[i].skills.skills.BattleRoundContinueSkillExecCalc0(battleDivision[dd], battleDivision[dd == 0 ? 1 : 0]);
                    }
                }
            }
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        battleDivision[dd].unit[i].skills.skills.BattleRoundContinueSkillExecCalc1(battleDivision[dd], battleDivision[dd == 0 ? 1 : 0]);
                    }
                }
            }
            CalcC001();
            CalcE003();
            CalcE004();
            CalcE001002();
            battleDivision[0].BTL_TrickSkillExecCalc(battleDivision[1], SkillBase.SkillTiming.継続);
            battleDivision[1].BTL_TrickSkillExecCalc(battleDivision[0], SkillBase.SkillTiming.継続);
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        battleDivision[dd].unit[i].skills.skills.BattleRoundContinueSkillExecCalc2(battleDivision[dd], battleDivision[dd == 0 ? 1 : 0], battleDivision[dd].unit[i]);
                    }
                }
            }
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        // Poison is added on top of other pending damage before the E004 split and
                        // HugeStature; the division's own CalcG001 halves it.
                        if (battleDivision[dd].unit[i].battle.CalcH103 > 0)
                        {
                            battleDivision[dd].unit[i].battle.BattleDamages += (int)SkillPoison(battleDivision[dd].unit[i], "H105", "毒化攻撃", battleDivision[dd].unit[i].battle.CalcH103, battleDivision[dd].battle.CalcG001);
                        }
                    }
                }
            }
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckAlive(i))
                    {
                        battleDivision[dd].unit[i].battle.BattleDamages -= battleDivision[dd].battle.CalcE004 / battleDivision[dd].CheckUnit();
                        battleDivision[dd].unit[i].battle.BattleDamages = HugeStature(battleDivision[dd].unit[i].battle.BattleDamages, battleDivision[dd].unit[i]);
                        battleDivision[dd].unit[i].battle.BattleDamages -= battleDivision[dd].SubHP(battleDivision[dd].unit[i].location, battleDivision[dd].unit[i].battle.BattleDamages);
                        battleDivision[dd].unit[i].battle.Death = battleDivision[dd].unit[i].DEATH;
                        if (battleDivision[dd].unit[i].DEATH == true && dd == 0)
                        {
                            GameDatas.Instance.userData.forceData.resultNow[3]++;
                        }
                        if (battleDivision[dd].unit[i].DEATH == true && dd == 1)
                        {
                            GameDatas.Instance.userData.forceData.resultNow[2]++;
                        }
                    }
                }
            }
            for (int dd = 0; dd < battleDivision.Count; dd++)
            {
                for (int i = 0; i < battleDivision[dd].divs.Length; i++)
                {
                    if (battleDivision[dd].CheckDeath(i))
                    {
                        battleDivision[dd].unit[i].skills.skills.BattleRoundContinueSkillExecCalc3(battleDivision[dd], battleDivision[dd == 0 ? 1 : 0], battleDivision[dd].unit[i]);
                        RecoveryExec(battleDivision[dd], battleDivision[dd].unit[i], battleDivision[dd].unit[i].battle.CalcJ018, "リカバリ", "J018");
                        if (battleDivision[dd].unit[i].battle.Recoverys > 0)
                        {
                            battleDivision[dd].unit[i].hp.now += battleDivision[dd].unit[i].battle.Recoverys;
                        }
                    }
                }
            }
            SetH101();
            StatusDivisionAll();
            List<int> dsp = new List<int>();
            dsp.Add(0);
            dsp.Add(0);
            SetRefreshDefens(dsp);
            SetTagH001();
            SetTagBarrier(2);
            // A result[1] of 0 sends only changed force; any other value sends both sides starting
            // from 0.
            if (gamedata.result[1] == 0)
            {
                SetTagForce(2);
            }
            else
            {
                SetTagForceEncount(2);
            }
            return tags;
        }

        /// <summary>
        /// Only the player side pays; the reward-timing tricks are then evaluated against the enemy
        /// and their tags appended.
        /// </summary>
        public List<string> SkillBattlePay()
        {
            List<string> ret;
            ret = battleDivision[0].SkillBattlePay();
            ret.AddRange(battleDivision[0].BTL_TrickSkillExecCalc(battleDivision[1], SkillBase.SkillTiming.報酬));
            return ret;
        }

        /// <summary>
        /// Builds the pre-battle script lines for event n (type 0). Nothing is returned when
        /// BattleView's scriptEvent is 2, or when it is 1 and the event was already seen. That
        /// check reads cs[0], so with scriptEvent 1 the event must have at least one line. Each
        /// line becomes a script tag, a paused wait and scriptEnd, and the last line is marked as
        /// the end.
        /// </summary>
        public List<string> PreScriptEvent(int n)
        {
            List<ScriptEventData> esds = new List<ScriptEventData>();
            List<ScriptEventData> cs = new List<ScriptEventData>();
            List<string> code = new List<string>();
            esds = BinaryLoad.ReadDataSet<ScriptEventData>("ScriptEventDataSet");
            cs.AddRange(esds.FindAll(a => a.id == n && a.type == 0));
            if (BV.scriptEvent == 2 || (BV.scriptEvent == 1 && gamedata.scriptEvents[cs[0].id]))
            {
                return code;
            }
            for (int i = 0; i < cs.Count; i++)
            {

                code.AddRange(TagScriptEvent(cs[i].side, cs[i].name, cs[i].image, cs[i].voice, cs[i].text, i == (cs.Count - 1)));
                if (BV.waitType)
                {
                    code.Add("waitunlock pause");
                }
                else
                {
                    code.Add("waitunlock pause");
                }
                code.Add("scriptEnd");
            }
            return code;
        }

        /// <summary>
        /// Builds post-battle lines for event n: type 1 after a win, type 2 after a loss. Returns
        /// nothing when no lines exist, when scriptEvent is 1, or after a loss whose event was
        /// already seen. Otherwise the event is marked seen, so a later loss skips it.
        /// </summary>
        public List<string> PostScriptEvent(int n, bool result)
        {
            List<ScriptEventData> esds = BinaryLoad.ReadDataSet<ScriptEventData>("ScriptEventDataSet");
            List<ScriptEventData> cs = new List<ScriptEventData>();
            List<string> code = new List<string>();
            cs.AddRange(esds.FindAll(a => a.id == n && a.type == (result == true ? 1 : 2)));
            if (cs.Count == 0 || (BV.scriptEvent == 1 || (result == false && gamedata.scriptEvents[cs[0].id])))
            {
                return code;
            }
            for (int i = 0; i < cs.Count; i++)
            {
                code.AddRange(TagScriptEvent(cs[i].side, cs[i].name, cs[i].image, cs[i].voice, cs[i].text, i == (cs.Count - 1)));
                if (BV.waitType)
                {
                    code.Add("waitunlock pause");
                }
                else
                {
                    code.Add("waitunlock pause");
                }
                code.Add("scriptEnd");
            }
            gamedata.scriptEvents[cs[0].id] = true;
            return code;
        }

        /// <summary>
        /// Writes the result code into battleSettingData[0].result[0]: -3 for a skip win (enemy set
        /// to 1 HP), 3 for a retreat, or from the HP difference -1 at exactly 100, -2 at 50 or
        /// more, 1 at exactly 0, and 2 otherwise. A negative difference also sets the enemy to 1
        /// HP. Example: 75 gives -2 and 30 gives 2. The enemy index and the code are appended to
        /// resultBattle, and only -1 or -3 return true.
        /// </summary>
        public bool CheckResult(HDDataSetDef.ENUMRESULT0 res)
        {
            switch (res)
            {
                case HDDataSetDef.ENUMRESULT0.skip勝利:

                    gamedata.battleSettingData[0].result[0] = -3;
                    battleDivision[1].HP1All();
                    break;
                case HDDataSetDef.ENUMRESULT0.撤退:
                    gamedata.battleSettingData[0].result[0] = 3;
                    break;
                default:
                    float temp = divisionData.GetDifference(battleDivision[0], battleDivision[1]);
                    if (temp == 100f)
                    {
                        gamedata.battleSettingData[0].result[0] = -1;
                    }
                    else if (temp >= 50f)
                    {
                        gamedata.battleSettingData[0].result[0] = -2;
                    }
                    else if (temp == 0)
                    {
                        gamedata.battleSettingData[0].result[0] = 1;
                    }
                    else
                    {
                        gamedata.battleSettingData[0].result[0] = 2;
                        if (temp < 0)
                        {
                            battleDivision[1].HP1All();
                        }
                    }
                    break;
            }            
            defaultNodeEventClass.EventBattleRes = (gamedata.battleSettingData[0].result[0] == -1 || gamedata.battleSettingData[0].result[0] == -3) ? true : false;
            gamedata.resultBattle.Add(gamedata.battleSettingData[0].battling[1]);
            gamedata.resultBattle.Add(gamedata.battleSettingData[0].result[0]);
            if (gamedata.battleSettingData[0].result[0] == -1 || gamedata.battleSettingData[0].result[0] == -3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// All medallions (equipType 13) of rarity 0.
        /// </summary>
        public List<ItemDataSet> CheckMedallionList0()
        {
            return itemdata.FindAll(a => a.equipType.id == 13 && a.rare == 0);
        }
        /// <summary>
        /// Each rarity whose table rate is above -1 is rolled with CalcR003 / 2 plus that rate as a
        /// percent chance, and 100 or more always succeeds. On success, every medallion of that
        /// rarity whose force.medals entry is 0 or more joins the list. The medal index is the
        /// number in the id after its first four characters, minus one.
        /// </summary>
        public List<ItemDataSet> CheckMedallionList()
        {
            List<ItemDataSet> rare = new List<ItemDataSet>();
            for (int i = 0; i < HDDataSetDef.ITEMRARECOUNT; i++)
            {
                if (HDDataSetDef.REMMEDALLIONLISTRATE[i] > -1)
                {
                    int rate = battleDivision[0].battle.CalcR003 / 2 + HDDataSetDef.REMMEDALLIONLISTRATE[i];
                    if (rate >= 100 || rate > UnityEngine.Random.Range(0, 100))
                    {
                        rare.AddRange(itemdata.FindAll(a => a.equipType.id == 13 && a.rare == i && force.medals[int.Parse(a.id.Substring(4)) - 1] >= 0));
                    }
                }
            }
            return rare;
        }
        /// <summary>
        /// Draws medals after a battle. Common draws: one if sqrt((difficulty + 1) × 2.5) reaches a
        /// random value in the MIN..MAX range, plus two for an event battle that is not a free
        /// battle. Rare attempts: CalcR003 / 100 plus the truncated square root of difficulty +
        /// difficulty2, each succeeding at 50 percent. Example: difficulty 3 gives sqrt(10) ≈ 3.16,
        /// so the common draw happens on a roll of 3 or less. Each drawn id raises its medal count
        /// and the item's max.
        /// </summary>
        public List<string> CheckMedallion()//Random medal
        {
            int maxRate = HDDataSetDef.MAXMEDALLIONRATE;
            int minRate = HDDataSetDef.MINMEDALLIONRATE;
            int rand = UnityEngine.Random.Range(minRate, maxRate);
            int rate = System.Math.Sqrt((gamedata.difficulty + 1) * 2.5) >= rand ? 1 : 0;
            int rate2 = gamedata.eventBattle == true && !SetFreeBattle() ? 2 : 0; //通常戦闘及びイベント戦闘はフリーバトル以外で判断
            rate += rate2;
            double diff = (float)(gamedata.difficulty + gamedata.difficulty2);
            int rate3 = battleDivision[0].battle.CalcR003 /100 + (int)(System.Math.Sqrt(diff));
            List<string> code = new List<string>();
            List<ItemDataSet> WK = new List<ItemDataSet>();
            WK = CheckMedallionList0();
            if (WK.Count > 0)
            {
                for (int i = 0; i < rate; i++)
                {
                    code.Add(WK[UnityEngine.Random.Range(0, WK.Count)].id);
                }
            }
            WK = CheckMedallionList();
            if (WK.Count > 0)
            {
                for (int i = 0; i < rate3; i++)
                {
                    if (UnityEngine.Random.Range(0, 100) < 50)
                    {
                        code.Add(WK[UnityEngine.Random.Range(0, WK.Count)].id);
                    }
                }
            }
            foreach (string wk in code)
            {
                ItemDataSet wg;
                ItemDataSet it = wg = GameDatas.Instance.userData.itemDatas.Find(a => a.id == wk);
                if (wg != null)
                {
                    int fnd = GameDatas.Instance.userData.medalData.FindIndex(a => a.id == it.id);
                    GameDatas.Instance.userData.forceData.medals[fnd] += 1;
                    it.max++;
                }
            }
            return code;
        }
        /// <summary>
        /// True for the listed yx mission ids; CheckMedallion uses it to withhold the event bonus
        /// from those missions.
        /// </summary>
        private bool SetFreeBattle()
		{
			bool flg = false;
			switch (GameDatas.Instance.userData.gameData.mission)
			{
			case "yx01":
			case "yx11":
			case "yx21":
			case "yx02":
			case "yx12":
			case "yx22":
			case "yx03":
			case "yx13":
			case "yx23":
			case "yx04":
			case "yx14":
			case "yx05":
			case "yx15":
			case "yx06":
			case "yx16":
			case "yx07":
			case "yx17":
			case "yx08":
			case "yx18":
			case "yx09":
			case "yx19":
			case "yx10":
			case "yx20":
				flg = true;
				break;
			}
			return flg;
		}
        /// <summary>
        /// Item id of category 11 for the given rarity, made by ItemDrop.
        /// </summary>
        public string MakeItem11ID(int rareNo)
        {
            ItemDrop id = new ItemDrop();
            return id.MakeItemID(11, rareNo);
        }
        public string MakeIngot(int rareNo)
        {
            ItemDrop id = new ItemDrop();
            return id.MakeIngotID(rareNo);
        }
        /// <summary>
        /// For each rarity i, CalcR004[i] attempts each succeed with REMCRUSHMONEYRATE[i] percent,
        /// and each success yields one ingot id of rarity i + 1. Each found item gets its max
        /// raised by one; a max of -1 is set to 1 instead and calls OpenRankItems for that rarity.
        /// </summary>
        public List<string> CheckCrushMoney()
        {
            List<int> ingotRate = HDDataSetDef.SetInitialize<int>(HDDataSetDef.ITEMRARECOUNT, 0);
            List<string> ret = new List<string>();
            // 契印レア度別獲得
            for (int i = 0; i < HDDataSetDef.ITEMRARECOUNT; i++)
            {
                for (int j = 0; j < battleDivision[0].battle.CalcR004[i]; j++)
                {
                    if (HDDataSetDef.REMCRUSHMONEYRATE[i] > UnityEngine.Random.Range(0, 100))
                    {
                        ingotRate[i]++;
                    }
                }
            }
            for (int i = 0; i < HDDataSetDef.ITEMRARECOUNT; i++)
            {
                for (int j = 0; j < ingotRate[i]; j++)
                {
                    ret.Add(MakeIngot(i + 1));
                }
            }
            foreach (var r in ret)
            {
                ItemDataSet id;
                if ((id = GameDatas.Instance.userData.itemDatas.Find(a => a.id == r)) != null)
                {
                    if (id.max == -1)
                    {
                        id.max = 1;
                        ItemDrop.OpenRankItems(id.rare);
                    }
                    else
                    {
                        id.max++;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Adds a quarter of the price of each equipType 11 item in the list, then halves the
        /// running total. Example: prices 400 and 800 from a zero start give 100 + 200 = 300,
        /// stored as 150.
        /// </summary>
        public void AutoSale(List<string> retlst)
        {
            ForceData fd = GameDatas.Instance.userData.forceData;
            foreach (var id in retlst)
            {
                ItemDataSet it;
                if ((it = GameDatas.Instance.userData.itemDatas.Find(a => a.id == id && a.equipType.id == 11)) != null)
                {
                    saleIngot += (int)((float)it.price*0.25f);
                }
            }
            saleIngot = (int)(saleIngot / 2f);
        }
        /// <summary>
        /// Charges upkeep for each occupied player unit. It pays from the unit's own pay resource
        /// if that is enough, otherwise from resource 3, otherwise the unit loses 15 loyalty and
        /// slot 4 of the result is set to 1. Returns the amounts paid per resource index.
        /// </summary>
        public List<int> TotalPayment()
        {
            List<int> ingotRo = new List<int>() { 0, 0, 0, 0, 0 };
            ForceData fd = GameDatas.Instance.userData.forceData;
            int payment;
            DivisionData days = battleDivision[0];
            days.SkillR005ExecCalc();
            for (int i = 0; i < days.divs.Length; i++)
            {
                if (days.CheckUnit(i))
                {
                    UnitData unit = days.unit[i];
                    payment = unit.Payment(days.battle.CalcR005);

                    if (fd.resource[unit.pay].now >= payment)
                    {
                        fd.resource[unit.pay].now -= payment;
                        ingotRo[unit.pay] += payment;
                    }
                    else if(fd.resource[3].now >= payment)
                    {
                        fd.resource[3].now -= payment;
                        ingotRo[3] += payment;
                    }
                    else
                    {
                        unit.loyalty -= 15;
                        ingotRo[4] = 1;
                    }
                }
            }
            return ingotRo;
        }
        /// <summary>
        /// Same upkeep for several divisions at half the amount, truncated. When neither resource
        /// covers it, the unit loses loyalty equal to that halved amount. Example: a payment of 45
        /// becomes 22.
        /// </summary>
        public List<int> TotalPayment(List<DivisionData> divisions)
        {
            // ingot-dia-shield-bean-s
            List<int> ingotRo = new List<int>() { 0, 0, 0, 0, 0 };
            ForceData fd = GameDatas.Instance.userData.forceData;
            for (int i = 0; i < divisions.Count; i++)
            {
                int payment;
                DivisionData days = divisions[i];
                days.SkillR005ExecCalc();
                for (int j = 0; j < days.divs.Length; j++)
                {
                    if (days.CheckUnit(j))
                    {
                        UnitData unit = days.unit[j];
                        payment = (int)(unit.Payment(days.battle.CalcR005) / 2f);


                        if (fd.resource[unit.pay].now >= payment)
                        {
                            fd.resource[unit.pay].now -= payment;
                            ingotRo[unit.pay] += payment;
                        }
                        else if (fd.resource[3].now >= payment)
                        {
                            fd.resource[3].now -= payment;
                            ingotRo[3] += payment;
                        }
                        else
                        {
                            unit.loyalty -= payment;
                            ingotRo[4] = 1;
                        }
                    }
                }
            }
            return ingotRo;
        }
        /// <summary>
        /// Needs at least six entries: the first four go to reward and the last two to totals.
        /// </summary>
        public string SetFinalResult(List<int> reward)
        {
            FinalResultCode fc = new FinalResultCode();
            fc.reward.Add(reward[0]);   //ingot
            fc.reward.Add(reward[1]);   //dia
            fc.reward.Add(reward[2]);   //shield
            fc.reward.Add(reward[3]);   //bean
            fc.totals.Add(reward[4]);   //heap
            fc.totals.Add(reward[5]);   //small
            return fc.Encode();
        }

        public void SetTagMake()
        {
            tags.AddRange(TagMake());
        }
        public void SetTagRegist()
        {
            tags.AddRange(TagRegist());
        }
        public void SetTagDifference()
        {
            // Argument order matters: the first argument reads the previous differenceOld before
            // the second stores and passes the new difference.
            tags.AddRange(TagDifference(differenceOld, differenceOld = GameDatas.Instance.userData.Divisions.GetDifference(battleDivision[0], battleDivision[1]), -1));
        }
        private Double differenceOld = 0;
        /// <summary>
        /// Recomputes O values, then emits a force tag for side 0, side 1 or both (pwd 2), running
        /// from the last shown value to the current force. A tag is emitted when the force changed,
        /// O002 and O001 differ, or sw is set.
        /// </summary>
        public void SetTagForce(int pwd, bool sw = false)
        {
            TacticsO001O004ExecCalc();
            if (pwd == 0 || pwd == 2)
            {
                if (forceOld[0] != battleDivision[0].force || battleDivision[0].battle.CalcO002 - battleDivision[0].battle.CalcO001 != 0 || sw==true)
                {
                    int buff = forceOld[0];
                    // buff captures the old value before forceOld[0] is overwritten inside the
                    // argument list, so the next tag starts from the value sent now.
                    tags.AddRange(TagForce(0, buff, forceOld[0] = battleDivision[0].force, -1, battleDivision[0].battle.CalcO002 - battleDivision[0].battle.CalcO001));
                }
            }
            if (pwd == 1 || pwd == 2)
            {
                if (forceOld[1] != battleDivision[1].force || battleDivision[1].battle.CalcO002 - battleDivision[1].battle.CalcO001 != 0 || sw==true)
                {
                    int buff = forceOld[1];
                    tags.AddRange(TagForce(1, buff, forceOld[1] = battleDivision[1].force, -1, battleDivision[1].battle.CalcO002 - battleDivision[1].battle.CalcO001));
                }
            }
        }
        private List<int> forceOld = HDDataSetDef.SetInitialize<int>(2, 0);
        /// <summary>
        /// Always emits force tags starting from 0 for the chosen side or both, without reading or
        /// updating forceOld.
        /// </summary>
        public void SetTagForceEncount(int pwd, bool sw = false)
        {
            TacticsO001O004ExecCalc();
            if (pwd == 0 || pwd == 2)
            {
                tags.AddRange(TagForce(0, 0, battleDivision[0].force, -1, battleDivision[0].battle.CalcO002 - battleDivision[0].battle.CalcO001));
            }
            if (pwd == 1 || pwd == 2)
            {
                tags.AddRange(TagForce(1, 0, battleDivision[1].force, -1, battleDivision[1].battle.CalcO002 - battleDivision[1].battle.CalcO001));
            }
        }
        /// <summary>
        /// Barrier tags follow the same pattern as force. A tag is emitted when the barrier
        /// changed, sw is set, or a tactic barrier panel is pending, and barrierOld is updated as
        /// it goes.
        /// </summary>
        public void SetTagBarrier(int pwd, bool sw = false)
        {
            if (pwd == 0 || pwd == 2)
            {
                if (barrierOld[0] != battleDivision[0].barrier || sw == true || !string.IsNullOrEmpty(battleDivision[0].battle.tacticsBarrier))
                {
                    int buff = barrierOld[0];
                    tags.AddRange(TagBarrier(0, buff, barrierOld[0] = battleDivision[0].barrier, -1, battleDivision[0].battle.tacticsBarrier));
                }
            }
            if (pwd == 1 || pwd == 2)
            {
                if (barrierOld[1] != battleDivision[1].barrier || sw == true || !string.IsNullOrEmpty(battleDivision[1].battle.tacticsBarrier))
                {
                    int buff = barrierOld[1];
                    tags.AddRange(TagBarrier(1, buff, barrierOld[1] = battleDivision[1].barrier, -1, battleDivision[1].battle.tacticsBarrier));
                }
            }
        }
        private List<int> barrierOld = HDDataSetDef.SetInitialize<int>(2, 0);
        /// <summary>
        /// Walls follow the same pattern using wallsOld and the tactic wall panel.
        /// </summary>
        public void SetTagWalls(int pwd, bool sw = false)
        {
            if (pwd == 0 || pwd == 2)
            {
                if (wallsOld[0] != battleDivision[0].wall || sw == true || !string.IsNullOrEmpty(battleDivision[0].battle.tacticsWall))
                {
                    int buff = wallsOld[0];
                    tags.AddRange(TagWalls(0, buff, wallsOld[0] = battleDivision[0].wall, -1, battleDivision[0].battle.tacticsWall));
                }
            }
            if (pwd == 1 || pwd == 2)
            {
                if (wallsOld[1] != battleDivision[1].wall || sw == true || !string.IsNullOrEmpty(battleDivision[1].battle.tacticsWall))
                {
                    int buff = wallsOld[1];
                    tags.AddRange(TagWalls(1, buff, wallsOld[1] = battleDivision[1].wall, -1, battleDivision[1].battle.tacticsWall));
                }
            }
        }
        private List<int> wallsOld = HDDataSetDef.SetInitialize<int>(2, 0);
        /// <summary>
        /// An empty tactic name sends a delete tag. Otherwise the level is the tactic's cost
        /// divided by 100, read from tacticsData at the stored index.
        /// </summary>
        public void SetTagTactics(int pwd)
        {
            if (pwd == 0 || pwd == 2)
            {
                if (battleDivision[0].tactics.name == string.Empty)
                {
                    tags.AddRange(TagTactics(0, 0, string.Empty, string.Empty, true));
                }
                else
                {
                    tags.AddRange(TagTactics(0, (int)tacticsData[battleDivision[0].tactics.index].cost / 100, battleDivision[0].tactics.id, battleDivision[0].tactics.name, false));
                }
            }
            if (pwd == 1 || pwd == 2)
            {
                if (battleDivision[1].tactics.name == string.Empty)
                {
                    tags.AddRange(TagTactics(1, 0, string.Empty, string.Empty, true));
                }
                else
                {
                    tags.AddRange(TagTactics(1, (int)tacticsData[battleDivision[1].tactics.index].cost / 100, battleDivision[1].tactics.id, battleDivision[1].tactics.name, battleDivision[1].tactics.name == string.Empty ? true : false));
                }
            }
        }
        /// <summary>
        /// Picks each side's current target, stores them in Player2EnemyTarget and
        /// Enemy2PlayerTarget, and asks each division for its layout tags with that target and its
        /// shift.
        /// </summary>
        public List<string> TagMake()
        {
            List<int> target = new List<int>();
            List<string> code = new List<string>();
            target.Add(battleDivision[0].GetTarget(battleDivision[1].target));
            target.Add(battleDivision[1].GetTarget(battleDivision[0].target));
            Player2EnemyTarget = target[1];
            Enemy2PlayerTarget = target[0];
            for (int i = 0; i < battleDivision.Count; i++)
            {
                code.AddRange(battleDivision[i].TagMake(target[i], shift[i]));
            }
            return code;
        }
        /// <summary>
        /// Dominions above 13 use flag 00; others are padded to two digits, so 7 gives
        /// ui_icon_flag07.
        /// </summary>
        private string GetEnemyFlags(int dominion)
        {
            if (dominion > 13)
            {
                return "ui_icon_flag00";
            }
            else
            {
                return "ui_icon_flag" + dominion.ToString("00");
            }
        }

        /// <summary>
        /// Builds the battle registration tag. It includes encounter flags and scripts, division
        /// and field names, background and music, the footstep sound, the surprise code and the
        /// non-zero ground effects.
        /// </summary>
        public List<string> TagRegist()
        {
            RegistCode code = new RegistCode();
            int geo = gamedata.battleField;
            GeographDataSet geographData = fieldMap.geographData[geo];
            int[] eff = geographData.effect;
            List<string> tag = new List<string>();
            // A result[1] of 1 marks an encounter battle.
            code.encount = (gamedata.result[1] == 1 ? true : false);
            if (code.encount)
            {
                code.flag[0] = "ui_icon_flag01";
                code.flag[1] = GetEnemyFlags(battleDivision[1].enemyDivision.dominion);
                List<string> div = new List<string>();
                List<int> num = new List<int>();
                for (int i = 0; i < 2; i++)
                {
                    div.AddRange(battleDivision[i].GetEncountScript(ref num));
                }
                code.script = div.ToArray();
                code.num = num.ToArray();
            }
            code.name.pDivi = battleDivision[0].unique;
            code.name.eDivi = battleDivision[1].unique;
            code.name.garrison = geographData.name;
            // The enemy's own background is used unless it is HDDataSetDef.NULL; music likewise
            // falls back to GetBGM.
            code.scenery = battleDivision[1].enemyDivision.bg != HDDataSetDef.NULL ? battleDivision[1].enemyDivision.bg : geographData.image[0];
            code.music = battleDivision[1].enemyDivision.bgm == HDDataSetDef.NULL ? GetBGM() : "bgm/" + battleDivision[1].enemyDivision.bgm;
            code.sound = GetSound(battleDivision);
            // Surprise code: -1 when both shifts are 0, 2 when both are at least 1, 0 when only
            // the player shift is 1 or more and the enemy's is 0, otherwise 1. Example: shifts (1,
            // 0) give 0 and (0, 1) give 1.
            code.surprise = shift[0] == 0 && shift[1] == 0 ? -1 : shift[0] < 1 || shift[1] < 1 ? (shift[0] >= 1 && shift[1] == 0 ? 0 : 1) : 2;
            for (int i = 0; i < eff.Length; i++)
            {
                if (eff[i] != 0)
                {
                    code.ground.Add(HDDataSetDef.STREFFECT[i], eff[i]);
                }
            }
            tag.Add(code.Encode());
            return tag;
        }
        /// <summary>
        /// Counts 飛 tribe markers over every occupied unit of both sides; more than seven switches
        /// to the second sound.
        /// </summary>
        private string GetSound(List<DataSet.DivisionData> dv)
        {
            int flygeCount = 0;
            string sound = "se/SE0013_sandboxstep";
            for (int i = 0; i < dv.Count; i++)
            {
                for (int j = 0; j < dv[i].divs.Length; j++)
                {
                    if (dv[i].CheckUnit(j))
                    {
                        flygeCount += dv[i].unit[j].tribe.NTCountStr("飛");
                    }
                }
            }
            if (flygeCount > 7)
            {
                sound = "se/SE0014_attackaction_sfx";
            }
            return sound;
        }
        /// <summary>
        /// With flag 80 above 27, the second BGM pair is used, chosen by whether time is 0.
        /// Otherwise STR_BATTLEBGM_D1 is used, switching to STR_BATTLEBGM_N1 only when time is 1.
        /// </summary>
        private string GetBGM()
        {
            string bgmname = HDDataSetDef.STR_BATTLEBGM_D1;
            if (GameDatas.Instance.userData.Flags[80] > 27)
            {
                bgmname = (gamedata.weekTime.time == 0) ? HDDataSetDef.STR_BATTLEBGM_D2 : HDDataSetDef.STR_BATTLEBGM_N2;
            }
            else
            {
                bgmname = (gamedata.weekTime.time == 1) ? HDDataSetDef.STR_BATTLEBGM_N1 : bgmname;
            }
            return bgmname;
        }

        /// <summary>
        /// Emits a defend tag for each occupied unit whose pending damage is nonzero or whose cure
        /// flag is set, then clears the cure flag. A living unit with zero pending damage is
        /// instead reported with its HP loss against the unitPre snapshot. With cin set and still
        /// no damage, a unit flagged with a new ailment gets an ailment tag.
        /// </summary>
        public List<string> TagDefensAll(bool cin = false, List<int> display = null)
        {
            List<string> code = new List<string>();
            for (int i = 0; i < battleDivision.Count; i++)
            {
                for (int j = 0; j < battleDivision[i].unit.Length; j++)
                {
                    if (battleDivision[i].CheckUnit(j))
                    {
                        int dmg = battleDivision[i].unit[j].battle.BattleDamages;
                        List<int> ailment = battleDivision[i].unit[j].skills.skills.GetAilment();

                        if (dmg == 0 && battleDivision[i].unit[j].DEATH == false)
                        {
                            dmg = unitPre[i].unit[j].HP - battleDivision[i].unit[j].HP;
                        }
                        if (dmg != 0 || battleDivision[i].unit[j].battle.cure == true)
                        {
                            code.AddRange(TagDefend(cin, i, j, new List<int>() { dmg }, display));
                            battleDivision[i].unit[j].battle.cure = false;

                        }
                        if (dmg == 0 && cin && battleDivision[i].unit[j].battle.Ailment)
                        {
                            code.AddRange(TagDefendAilment(cin, i, j, new List<int>() { dmg }, display));
                        }
                    }
                }
            }
            return code;
        }

        public string TagGetItem(List<string> items)
        {
            GetItemCode code = new GetItemCode();
            code.gets = AggregateItems(items);
            return code.Encode();
        }

        /// <summary>
        /// Counts item ids under a key made of the two-digit equipType followed by the item id; ids
        /// not found in itemDatas are skipped. Example: the same id twice with equipType 13 gives
        /// one key starting with 13 and a count of 2.
        /// </summary>
        private Dictionary<string, int> AggregateItems(List<string> id)
        {
            var list = new Dictionary<string, int>();
            for (int i = 0; i < id.Count; i++)
            {
                var data = GameDatas.Instance.userData.itemDatas.Find(a => a.id == id[i]);
                bool flag = false;
                if (data != null)
                {
                    string code = data.equipType.id.ToString("00") + data.id;
                    foreach (string str in list.Keys)
                    {
                        if (str == code)
                        {
                            list[str]++;
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        list.Add(code, 1);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Shows a random living unit from the enemy division when result[0] is 0 or more,
        /// otherwise from the player division. The loop retries slots 0..5 until one is alive, so
        /// that division needs at least one living unit.
        /// </summary>
        public string TagViewUnit()
        {
            ViewUnitOfBattleEnd vu = new ViewUnitOfBattleEnd();
            DivisionData dd = gamedata.result[0] >= 0 ? battleDivision[1] : battleDivision[0];
            string file = string.Empty;
            string name = string.Empty;
            string title = string.Empty;
            string script = string.Empty;
            int i;
            do
            {
                // Random.Range(0, 6) returns slots 0 to 5.
                i = UnityEngine.Random.Range(0, 6);
            } while (!dd.CheckAlive(i));
            file = dd.unit[i].image1[(int)Image1Code.Scale.大];
            title = dd.unit[i].title[(int)TitleCode.Rank.C].name + dd.unit[i].title[(int)TitleCode.Rank.D].name;
            name = dd.unit[i].unique;
            script = dd.unit[i].winComm[CoreSystem.TextResource.iMode(UnityEngine.Random.Range(0, (int)ViewCommentCode.Wow.COUNT), (int)ViewCommentCode.Wow.COUNT)];
            vu.file = file;
            vu.name.Add(name);
            vu.name.Add(title);
            vu.script = script;
            return vu.Encode();
        }

        /// <summary>
        /// Result summary for the player division. It carries icons per slot with * appended for
        /// dead units and empty text for empty slots, HP values from GetDivsWisHPTotalHPMax, enemy
        /// HP lost as veteran, own HP lost as damage, and a label chosen from result[0].
        /// </summary>
        public string TagDivisionResult()
        {
            ResultDivisionListCode This = new ResultDivisionListCode();

            This.number = gamedata.battling[0];
            for (int i = 0; i < 6; i++)
            {
			
                if (battleDivision[0].CheckUnit(i))
                {
                    This.playerIcon.Add(battleDivision[0].unit[i].unitDatas.image1[4] + (battleDivision[0].unit[i].DEATH == false ? string.Empty : "*"));
                }
            else
                {
                    This.playerIcon.Add(string.Empty);
                }
                if (battleDivision[1].CheckUnit(i))
                {
                    This.enemysIcon.Add(battleDivision[1].unit[i].unitDatas.image1[4] + (battleDivision[1].unit[i].DEATH == false ? string.Empty : "*"));
                }
                else
                {
                    This.enemysIcon.Add(string.Empty);
                }
            }
            List<Float> hps = battleDivision[0].GetDivsWisHPTotalHPMax();
            This.hp.Add((int)hps[1]); This.hp.Add((int)hps[2]);
            This.veteran = battleDivision[1].HPMAXALL - battleDivision[1].HPALL;
            This.damage = battleDivision[0].HPMAXALL - battleDivision[0].HPALL;
            // -1 gives 完勝, -2 勝利, -3 勝略, 1 全滅, 2 敗北, 3 撤退, and any other value 戦中.
            This.resultText = (gamedata.result[0] == -1 ? "完勝" : (gamedata.result[0] == -2 ? "勝利" : (gamedata.result[0] == -3 ? "勝略" : (gamedata.result[0] == 1 ? "全滅" : (gamedata.result[0] == 2 ? "敗北" : (gamedata.result[0] != 3 ? "戦中" : "撤退"))))));
            This.resultLog.Add(battleDivision[0].unique);
            This.resultLog.Add(battleDivision[1].unique);
            This.resultLog.Add(gamedata.baseName);
            return This.Encode();
        }

        /// <summary>
        /// Encounter result: HP lost per side and killed slots coded as side × 10 + slot. It is
        /// followed by forced difference, force, barrier and wall tags and a 2.5 second modal wait.
        /// tags is cleared along the way.
        /// </summary>
        public List<string> TagEncountResult()
        {
            List<string> code = new List<string>();
            EncountCode ec = new EncountCode();
            ec.damages.Add(battleDivision[0].HPMAXALL - battleDivision[0].HPALL);
            ec.damages.Add(battleDivision[1].HPMAXALL - battleDivision[1].HPALL);

            for (int i = 0; i < battleDivision.Count; i++)
            {
                for (int j = 0; j < battleDivision[i].unit.Length; j++)
                {

                    if (battleDivision[i].CheckDeath(j))
                    {
                        ec.killed.Add(i * 10 + j);
                    }
                }
            }
            ec.result = gamedata.result[0];
            code.Add(ec.Encode());
            tags.Clear();
            SetTagDifference();
            // sw true forces force, barrier and wall tags even when nothing changed.
            SetTagForce(2, true);
            SetTagBarrier(2, true);
            SetTagWalls(2, true);
            code.AddRange(tags);
            code.Add("wait");
            code.Add("modal");
            code.Add("waitunlock " + BV.SetWait(2.5f, true).ToString());
            code.Add("restore");
            code.Add("wait");
            return code;

        }
        /// <summary>
        /// Result tag. view is -2 after a win code (negative) and 2 otherwise, damages list the
        /// enemy's HP lost first, and the second score is the sum of all recorded result scores
        /// minus this battle's score.
        /// </summary>
        public string TagResult(int exp, int gold, int sale, List<int> pay, List<int> vl)
        {
            ResultCode This = new ResultCode();
            This.battles.Add(battleDivision[0].unique);
            This.battles.Add(battleDivision[1].unique);
            This.battles.Add(fieldMap.geographData[gamedata.battleField].name);
            if (gamedata.result[0] < 0)
            {
                This.view = -2;
            }
            else
            {
                This.view = 2;
            }
            This.exp = exp;
            This.gold = gold;
            This.sale = sale;
            This.valor = vl[0];
            This.loyalty = vl[1];
            This.damages.Add(battleDivision[1].HPMAXALL - battleDivision[1].HPALL);
            This.damages.Add(battleDivision[0].HPMAXALL - battleDivision[0].HPALL);
            This.score.Add(score);
            This.score.Add(force.result.Sum(a => a.score) - score);
            for (int i = 0; i < pay.Count; i++)
            {
                This.reward.Add(pay[i]);
            }
            return This.Encode();
        }

        /// <summary>
        /// Replaces tags with defend tags and, only if there were any, the refresh sequence.
        /// </summary>
        private void SetRefreshDefens(List<int> display)
        {
            List<string> code = TagDefensAll(false, display);
            tags.Clear();
            if (code.Count > 0)
            {
                tags.AddRange(code);
                SetRefreshTag();
            }
        }
        /// <summary>
        /// Same replacement without the refresh sequence, and with cut-in passed through.
        /// </summary>
        private void SetRefreshDefens(bool cin, List<int> display)
        {
            List<string> code = TagDefensAll(cin, display);
            tags.Clear();
            if (code.Count > 0)
            {
                tags.AddRange(code);
            }
        }
        private void SetRefreshAttack()
        {
            List<string> code = TagDefensAll(false);
            code.AddRange(TagDefensAll(false));
            tags.Clear();
            if (code.Count > 0)
            {
                tags.AddRange(code);
                SetRefreshTag();
            }
        }
        /// <summary>
        /// Appends the standard refresh: difference, force (always), barrier and walls, then a
        /// modal wait that either pauses or waits BattleView's waitTime, and delete. It then clears
        /// both sides' tactic fields, so their panels are sent only once.
        /// </summary>
        private void SetRefreshTag()
        {
            tags.Add("wait");
            SetTagDifference();
            SetTagForce(2, true);
            SetTagBarrier(2);
            SetTagWalls(2);
            tags.Add("wait");
            tags.Add("modal");
            if (BV.waitType)
            {
                tags.Add("waitunlock pause");
            }
            else
            {
                tags.Add("waitunlock " + BV.waitTime.ToString());
            }
            tags.Add("delete");
            battleDivision[0].battle.InitTacticsField();
            battleDivision[1].battle.InitTacticsField();
        }
        /// <summary>
        /// Decrements the stored battleRound before building the round tag, so each call changes
        /// the saved value.
        /// </summary>
        public List<string> SetRoundUp()
        {
            List<string> code = new List<string>();
            code.AddRange(TagRound(--gamedata.battleRound, (string)null));
            return code;
        }

        /// <summary>
        /// Appends one field tag per side with its tactic status values. The side under H101 gets
        /// powerH101 as fool and the other gets 100, which TagField omits. Cut-in is turned off
        /// when BattleView disables it, and tactic statuses are reset after each tag.
        /// </summary>
        public void SetField(bool cin, List<int> display, int side)
        {
            List<string> code = new List<string>();
            if (!BV.viewCutin)
            {
                cin = false;
            }

            for (int i = 0; i < battleDivision.Count; i++)
            {
                int h01 = 100;
                DivisionData dd = battleDivision[i];
                if (GetTargetH101() == i)
                {
                    h01 = GetPowerH101();
                }
                code.AddRange(TagField(i, dd.battle.tacticsStatus[0], dd.battle.tacticsStatus[1], dd.battle.tacticsStatus[2], dd.battle.tacticsStatus[3], h01, dd.battle.cure, cin, dd.battle.CalcK, display, side));
                dd.battle.TacticsStatusInit();
            }
            tags.AddRange(code);
        }
        /// <summary>
        /// Returns field tags without touching tags. A cure value of 1 is reset to 0 before it is
        /// sent, and tactic statuses are left as they are.
        /// </summary>
        public List<string> SetField()
        {
            List<string> code = new List<string>();

            for (int i = 0; i < battleDivision.Count; i++)
            {
                int h01 = 100;
                DivisionData dd = battleDivision[i];
                if (GetTargetH101() == i)
                {
                    h01 = GetPowerH101();
                }
                if (dd.battle.cure == 1)
                {
                    dd.battle.cure = 0;
                }
                code.AddRange(TagField(i, dd.battle.tacticsStatus[0], dd.battle.tacticsStatus[1], dd.battle.tacticsStatus[2], dd.battle.tacticsStatus[3], h01, dd.battle.cure, false, dd.battle.CalcK, null, -1));
            }
            return code;
        }
        /// <summary>
        /// Update tags for every occupied unit with current HP and base status values and no wait.
        /// </summary>
        public List<string> SetUpDate(bool cutin)
        {
            List<string> code = new List<string>();
            for (int i = 0; i < battleDivision.Count; i++)
            {
                for (int j = 0; j < battleDivision[i].unit.Length; j++)
                {
                    if (battleDivision[i].CheckUnit(j))
                    {
                        UnitData ud = battleDivision[i].unit[j];
                        code.AddRange(TagUpdate(i, j, ud.hp.now, ud.hp.max, ud.status.pow, ud.status.def, ud.status.spd, ud.status.wis, ud.skills.skills.GetAilment(), cutin, 0f));
                    }
                }
            }
            return code;
        }
        public List<string> TagTacticsDelete()
        {
            List<string> code = new List<string>();
            code.Add("tactics powered=0 delete");
            code.Add("wait");
            return code;
        }

        public List<string> TagDivisionInfo()
        {
            List<string> code = new List<string>();
            code.Add("clearDiviInfo");
            code.AddRange(TagMakeDiviInfo());
            List<string> geographics = TagGeographic();
            if (geographics != null)
            {
                code.AddRange(geographics);
            }
            code.Add("viewDiviInfo");
            code.Add("waitunlock pause");
            code.Add("diviInfoEnd");
            code.Add("wait");
            return code;
        }

        /// <summary>
        /// Chooses the life effect, with later checks overriding earlier ones: dead gives 死亡演出,
        /// alive but still marked dead in battle gives 再生演出, and alive with a pending resuscitation
        /// gives 蘇生演出. Scream sounds go with death and 再生. The effect id is display[1] when the
        /// damage sum is positive, display[0] otherwise, and 0 without a display list.
        /// </summary>
        public List<string> TagDefend(bool cin, int side, int uidx, List<int> dmg, List<int> display)
        {
            string script = string.Empty;
            HDDataSetDef.ENUMTAGLIFE life = HDDataSetDef.ENUMTAGLIFE.演出無し;
            if (battleDivision[side].unit[uidx].DEATH)
            {
                life = HDDataSetDef.ENUMTAGLIFE.死亡演出;
            }
            if (!battleDivision[side].unit[uidx].DEATH && battleDivision[side].unit[uidx].battle.Death)
            {
                life = HDDataSetDef.ENUMTAGLIFE.再生演出;
            }
            if (!battleDivision[side].unit[uidx].DEATH && battleDivision[side].unit[uidx].battle.Resuscitation > 0)
            {
                life = HDDataSetDef.ENUMTAGLIFE.蘇生演出;
            }
            if (life == HDDataSetDef.ENUMTAGLIFE.死亡演出 || life == HDDataSetDef.ENUMTAGLIFE.再生演出)
            {
                script = SetScream(battleDivision[side].unit[uidx]);
            }
            int effvar = display != null ? dmg.Sum(a => a) > 0 ? display[1] : display[0] : 0;
            return TagDefend(side, uidx, dmg, -1, -1, -1, effvar, null, EffectSound.SetEffectSound(effvar), null, null, null, -1, HDDataSetDef.STRTAGLIFE[(int)life], battleDivision[side].unit[uidx].battle.Recoverys, cin, 0f, script);
        }
        /// <summary>
        /// Ailment-only variant: the effect id is display[0], or display[1] when display[0] is -1.
        /// </summary>
        public List<string> TagDefendAilment(bool cin, int side, int uidx, List<int> dmg, List<int> display)
        {
            string script = string.Empty;
            HDDataSetDef.ENUMTAGLIFE life = HDDataSetDef.ENUMTAGLIFE.演出無し;
            if (battleDivision[side].unit[uidx].DEATH)
            {
                life = HDDataSetDef.ENUMTAGLIFE.死亡演出;
            }
            if (!battleDivision[side].unit[uidx].DEATH && battleDivision[side].unit[uidx].battle.Death)
            {
                life = HDDataSetDef.ENUMTAGLIFE.再生演出;
            }
            if (!battleDivision[side].unit[uidx].DEATH && battleDivision[side].unit[uidx].battle.Resuscitation > 0)
            {
                life = HDDataSetDef.ENUMTAGLIFE.蘇生演出;
            }
            if (life == HDDataSetDef.ENUMTAGLIFE.死亡演出 || life == HDDataSetDef.ENUMTAGLIFE.再生演出)
            {
                script = SetScream(battleDivision[side].unit[uidx]);
            }
            int effvar = display != null ? (display[0] != -1 ? display[0] : display[1]) : 0;
            return TagDefend(side, uidx, dmg, -1, -1, -1, effvar, null, EffectSound.SetEffectSound(effvar), null, null, null, -1, HDDataSetDef.STRTAGLIFE[(int)life], battleDivision[side].unit[uidx].battle.Recoverys, cin, 0f, script);
        }
        /// <summary>
        /// Encodes one defend record with missing sounds, panels and life replaced by defaults. The
        /// target is coded tside × 10 + tuidx, so -1 and -1 give -11. It also clears the unit's
        /// Ailment flag and syncs battle.Death with DEATH, so a later tag does not repeat a death
        /// or 再生 effect.
        /// </summary>
        public List<string> TagDefend(int side, int uidx, List<int> dmg, int tside, int tuidx, int effA, int effD, string sndA, string sndD, List<string> pAtt, List<string> pDef, List<string> pEnv, int pro, string lif, int rec, bool cut, float wait, string scream)
        {
            DefendCode code = new DefendCode();

            code.unit.Add(side);
            code.unit.Add(uidx);
            // HP comes from the pre-step snapshot while every other stat is current.
            code.status.Add(unitPre[side].unit[uidx].HP);
            code.status.Add(battleDivision[side].unit[uidx].MAXHP);
            code.status.Add(battleDivision[side].unit[uidx].POW);
            code.status.Add(battleDivision[side].unit[uidx].DEF);
            code.status.Add(battleDivision[side].unit[uidx].SPD);
            code.status.Add(battleDivision[side].unit[uidx].WIS);
            code.ailment = battleDivision[side].unit[uidx].skills.skills.GetAilment();
            if (dmg.Count > 0)
            {
                code.viewDamage = true;
                code.damage.AddRange(dmg);
            }
            code.target = tside * 10 + tuidx;
            code.effectA = effA;
            code.effectD = effD;
            code.soundA = (sndA != null) ? sndA : HDDataSetDef.STRTAGNONE;
            code.soundD = (sndD != null) ? sndD : HDDataSetDef.STRTAGNONE;
            code.panelAtt = (pAtt != null) ? pAtt : new List<string>();
            code.panelDef = (pDef != null) ? pDef : new List<string>();
            code.panelEnv = (pEnv != null) ? pEnv : new List<string>();
            code.protection = pro;
            code.life = (lif != null) ? lif : HDDataSetDef.STRTAGNONE;
            code.recovery = rec;
            code.cutin = cut;
            code.wait = wait;
            code.scream = scream;
            battleDivision[side].unit[uidx].battle.Ailment = false;
            battleDivision[side].unit[uidx].battle.Death = battleDivision[side].unit[uidx].DEATH;

            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        /// <summary>
        /// Tactic cut-in sent as an attack tag without damage: display[1] becomes the attack effect
        /// and display[0] the defend effect.
        /// </summary>
        public List<string> SetTacticsAttack(int side, int loc, string type, string file, string voice, string script, List<int> display, bool all)
        {
            return TagAttack(side, loc, null, null, null, display[1], display[0], string.Empty, string.Empty, null, null, null, null, null, type, file, voice, script, all);
        }
        //攻撃演出・動作用
        public List<string> TagAttack(int side, int uidx, List<int> dmg, List<int> tside, List<int> tuidx, int effA, int effD, string sndA, string sndD, List<string> pAtt, List<string> pDef, List<string> pEnv, string scnam, string scser, string ctunitcg, string ctfile, string ctvoice, string ctserif, bool all)
        {
            AttackCode code = new AttackCode();
            code.unit.Add(side);
            code.unit.Add(uidx);
            code.status.Add(unitPre[side].unit[uidx].HP);
            code.status.Add(battleDivision[side].unit[uidx].MAXHP);
            code.status.Add(battleDivision[side].unit[uidx].POW);
            code.status.Add(battleDivision[side].unit[uidx].DEF);
            code.status.Add(battleDivision[side].unit[uidx].SPD);
            code.status.Add(battleDivision[side].unit[uidx].WIS);
            code.ailment = battleDivision[side].unit[uidx].skills.skills.GetAilment();

            if (dmg != null)
            {
                code.damage.AddRange(dmg);
                for (int i = 0; i < tside.Count; i++)
                {
                    code.target.Add(tside[i] * 10 + tuidx[i]);
                }
            }
            else
            {
                code.viewDamage = false;
            }
            code.effectA = effA;
            code.effectD = effD;
            code.soundA = !string.IsNullOrEmpty(sndA) ? EffectSound.SetEffectSound(effA) : sndA;
            code.soundD = !string.IsNullOrEmpty(sndD) ? EffectSound.SetEffectSound(effA) : sndA;
            code.panelAtt = (pAtt != null) ? pAtt : new List<string>();
            code.panelDef = (pDef != null) ? pDef : new List<string>();
            code.panelEnv = (pEnv != null) ? pEnv : new List<string>();
            if (scnam == null && scser == null)
            {
                code.script = null;
            }
            else
            {
                code.script.Add(scnam);
                code.script.Add(scser);
            }
            code.cutin.Add(ctunitcg);
            code.cutin.Add(ctfile);
            code.cutin.Add(ctvoice);
            code.cutin.Add(ctserif);
            code.displayAll = all;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        /// <summary>
        /// This and the other small builders below wrap one encoded record in a new single-element
        /// list.
        /// </summary>
        public List<string> TagBarrier(int pwd, int vfrom, int vto, int eff, string panel)
        {
            BarrierValueCode code = new BarrierValueCode();
            code.powered = pwd;
            code.value.Add(vfrom);
            code.value.Add(vto);
            code.effect = eff;
            code.panel = panel;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        public List<string> TagWalls(int pwd, int vfrom, int vto, int eff, string panel)
        {
            WallsValueCode code = new WallsValueCode();
            code.powered = pwd;
            code.value.Add(vfrom);
            code.value.Add(vto);
            code.effect = eff;
            code.panel = panel;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        public List<string> TagForce(int pwd, int vfrom, int vto, int eff, int skill)
        {
            ForceValueCode code = new ForceValueCode();
            code.powered = pwd;
            code.value.Add(vfrom);
            code.value.Add(vto);
            code.skill = skill;
            code.effect = eff;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        public List<string> TagDifference(Double vfrom, Double vto, int eff)
        {
            DifferenceCode code = new DifferenceCode();
            code.value.Add((float)vfrom);
            code.value.Add((float)vto);
            code.effect = eff;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        /// <summary>
        /// Per-tribe values defaulting to 100. An index where both lists are 0 or missing stays
        /// 100; otherwise the after value is used, so before 20 and after 0 gives 0.
        /// </summary>
        public List<int> SetTagSP(List<int> bef, List<int> aft)
        {
            List<int> ret = HDDataSetDef.SetInitialize<int>(HDDataSetDef.STRTRIBE.Count,100);

            for (int i = 0; i < ret.Count; i++)
            {

                int t1 = i < bef.Count ? bef[i] : 0;
                int t2 = i < aft.Count ? aft[i] : 0;
                ret[i] = (t1 <= t2 && t1 == 0 && t2 == 0) ? 100 : t2;
            }
            return ret;
        }
        /// <summary>
        /// A value of 100 means unchanged and is left out of the tag. side and effect are only set
        /// on the tag whose pwd equals side.
        /// </summary>
        public List<string> TagField(int pwd, int pow, int def, int spd, int wis, int fool, int cure, bool cin, List<int> sp, List<int> display, int side)
        {
            FieldCode code = new FieldCode();
            code.powered = pwd;
            if (pow != 100)
            {
                code.pow = pow;
            }
            if (def != 100)
            {
                code.def = def;
            }
            if (spd != 100)
            {
                code.spd = spd;
            }
            if (wis != 100)
            {
                code.wis = wis;
            }
            if (fool != 100)
            {
                code.fool = fool;
            }
            if (cure != 100)
            {
                code.cure = cure;
            }
            code.sp = sp;
            code.cutin = cin;
            if (pwd == side)
            {
                code.side = side;
                code.effect = display;
            }
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        /// <summary>
        /// The ailment list is read from battleDivision[pwd].unit[unit], not from the ail
        /// parameter.
        /// </summary>
        public List<string> TagUpdate(int pwd, int unit, int hp, int mhp, int pow, int def, int spd, int wis, List<int> ail, bool cutin = false, float wait = 1.5f)
        {
            UpdateCode code = new UpdateCode();
            code.powered = pwd;
            code.unit = unit;
            code.status.Add(hp);
            code.status.Add(mhp);
            code.status.Add(pow);
            code.status.Add(def);
            code.status.Add(spd);
            code.status.Add(wis);
            code.ailment = battleDivision[pwd].unit[unit].skills.skills.GetAilment();
            code.cutin = cutin;
            code.wait = wait;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        public List<string> TagRound(int val, string plate)
        {
            return TagRound(val, gamedata.weekTime.week, gamedata.weekTime.time, plate);
        }
        public List<string> TagRound(int val, int wk, int tm, string pl)
        {
            RoundCode code = new RoundCode();
            code.value = val;
            code.week = wk;
            code.time = tm;
            code.plate = pl;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        public List<string> TagTactics(int pwd, int lvl, string id, string sknm, bool del)
        {
            TacticsCode code = new TacticsCode();
            code.powered = pwd;
            code.level = lvl;
            code.id = id;
            code.skill = sknm;
            code.delete = del;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        /// <summary>
        /// Killed slots are coded as the player slot and 10 plus the enemy slot; only positive
        /// values are added.
        /// </summary>
        public List<string> TagEncount(int pdmg, int edmg, int pkill, int ekill, int res)
        {
            EncountCode code = new EncountCode();
            code.damages.Add(pdmg);
            code.damages.Add(edmg);
            if (pkill > 0)
            {
                code.killed.Add(pkill);
            }
            if (ekill > 0)
            {
                code.killed.Add(10 + ekill);
            }
            code.result = res;
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }
        /// <summary>
        /// An empty name, image or voice becomes STRTAGNONE.
        /// </summary>
        public List<string> TagScriptEvent(int side, string name, string image, string voice, string line, bool end = false)
        {
            ScriptCode code = new ScriptCode();
            code.side = side;
            code.name = (name == string.Empty) ? HDDataSetDef.STRTAGNONE : name;
            code.image = (image == string.Empty) ? HDDataSetDef.STRTAGNONE : image;
            code.voice = (voice == string.Empty) ? HDDataSetDef.STRTAGNONE : voice;
            code.lines = line;
            if (end)
            {
                code.end = true;
            }
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }

        /// <summary>
        /// Returns null when the field has no non-zero effects; otherwise names come from STRTRIBE
        /// at each effect index.
        /// </summary>
        public List<string> TagGeographic()
        {
            GeographicCode code = new GeographicCode();
            int[] eff = fieldMap.geographData[gamedata.battleField].effect;
            for (int i = 0; i < eff.Length; i++)
            {
                if (eff[i] != 0)
                {
                    code.name.Add(HDDataSetDef.STRTRIBE[i]);
                    code.value.Add(eff[i]);
                }
            }
            if (code.value.Count == 0)
            {
                return null;
            }
            List<string> ret = new List<string>();
            ret.Add(code.Encode());
            return ret;
        }

        /// <summary>
        /// Scales damage down by the larger of CalcJ014 and CalcJ015 percent, using J014 on a tie.
        /// Example: J014 20 and J015 30 turn 100 into 70. Negative amounts are scaled the same way.
        /// </summary>
        private int HugeStature(int sttdmg, UnitData unit)
        {
            if (unit.battle.CalcJ015 > 0 || unit.battle.CalcJ014 > 0)
            {
                Double FX = 1.0f;
                if (unit.battle.CalcJ015 <= unit.battle.CalcJ014)
                {
                    FX = 1.0 - unit.battle.CalcJ014 / 100.0;
                }
                else
                {
                    FX = 1.0 - unit.battle.CalcJ015 / 100.0;
                }

                sttdmg = (int)((float)sttdmg * FX);
            }
            return sttdmg;

        }

        /// <summary>
        /// Start or area skill against every living unit of divTo whose tribe is not among the
        /// listed ones. The caster does nothing while CalcH107 is above 0 or CalcH106 above 1.
        /// </summary>
        public void SkillExec01(DataSet.DivisionData divTo, DataSet.DivisionData divFrom, int index, SkillBase.SkillTiming timing, DataSet.UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str)
        {
            if (unitFrom.battle.CalcH107 > 0 || unitFrom.battle.CalcH106 > 1)
            {
                return;
            }
            DataSet.DivisionData ddx;
            List<DataSet.UnitData> udx;
            // SetSelectTarget fills udx; only udx[0] is used here, as the receiver of the
            // redirected E003 share.
            divTo.SetSelectTarget(divFrom, HDDataSetDef.STREFFECTTARGET[0], divTo.GetDivsIndex(index), divTo.dominions != 0 ? Enemy2PlayerTarget : Player2EnemyTarget, out ddx, out udx, timing);

            for (int i = 0; i < divTo.divs.Length; i++)
            {
                if (divTo.CheckAlive(i))
                {
                    if (!divTo.unit[i].tribe.NTCompareStr(str))
                    {
                        // The coefficient uses the caster's WIS minus the target's, or POW minus
                        // DEF at the opening timing; half of it is added to 100 and clamped to the
                        // start limits. Example: caster HP 1000, power 20 and a difference of 40
                        // give 1000 × 20 / 100 = 200, then 200 × 120 / 100 = 240 if 120 is within
                        // the limits. Integer division truncates at each step.
                        int sa = timing != SkillBase.SkillTiming.開幕 ? (unitFrom.WIS - divTo.unit[i].WIS) : (unitFrom.POW - divTo.unit[i].DEF);
                        int BuffLimit = (100 + sa / 2);
                        BuffLimit = HDDataSetDef.MAXSTARTCOEFF < BuffLimit ? HDDataSetDef.MAXSTARTCOEFF : HDDataSetDef.MINSTARTCOEFF > BuffLimit ? HDDataSetDef.MINSTARTCOEFF : BuffLimit;
                        int dmgbuf = unitFrom.battle.HP * power / 100 * BuffLimit / 100;
                        // CalcC001_2 percent raises the result, so 60 turns 240 into 384.
                        dmgbuf = ((int)((float)dmgbuf * (1.0 + unitFrom.battle.CalcC001_2 / 100d)));
                        int dmg2 = 0;
                        // When not invalid, the E003 share is redirected to udx[0], the E004 share
                        // joins the division pool, and the hit is reduced by E001, E003 and E004,
                        // or only by E005 at the opening. Example: E001 20, E003 0 and E004 10
                        // turn 240 into 172.
                        if (!invalid)
                        {
                            dmg2 = ((int)((float)dmgbuf * (divTo.unit[i].battle.CalcE003_2 / 100d)));
                            divTo.battle.CalcE004 += ((int)((float)dmgbuf * (divTo.unit[i].battle.CalcE004_2 / 100d)));
                            dmgbuf = timing != SkillBase.SkillTiming.開幕 ? (int)((float)dmgbuf * (1.0f - divTo.unit[i].battle.CalcE001_2 / 100d) * (1.0f - divTo.unit[i].battle.CalcE003_2 / 100d) * (1.0f - divTo.unit[i].battle.CalcE004_2 / 100d)) : ((int)((float)dmgbuf * (1.0f - divTo.unit[i].battle.CalcE005_2 / 100d)));
                        }
                        else
                        {
                            // Invalid skills are instead halved for the listed ids when divTo has
                            // the named treatment skill active.
                            if (id == "A005" || id == "B012")
                            {
                                if (divTo.GetActiveSkills("解毒治療") > 0)
                                {
                                    dmgbuf = dmgbuf / 2;
                                }
                            }
                            if (id == "A008" || id == "B016")
                            {
                                if (divTo.GetActiveSkills("削減治療") > 0)
                                {
                                    dmgbuf = dmgbuf / 2;
                                }
                            }
                        }
                        // Added to pending BattleDamages rather than to HP directly.
                        divTo.unit[i].battle.BattleDamages += dmgbuf;
                        udx[0].battle.BattleDamages += dmg2;
                    }
                }
            }
        }

        /// <summary>
        /// Poison damage is capped at 50 percent of the unit's HP and halved when G001 is present.
        /// Example: HP 800 with power 70 gives 400, or 200 with G001.
        /// </summary>
        private Double SkillPoison(DataSet.UnitData unitFrom, string id, string name, int power, int G001)
        {
            power = power <= 50 ? power : 50;
            Double dmgbuf = unitFrom.battle.HP * power / 100f;
            if (G001 > 0)
            {
                dmgbuf /= 2d;
            }
            return dmgbuf;
        }

        /// <summary>
        /// Single-target variant. udx[0] from the caster side's selection takes the damage and
        /// udxv[0] from the target side's selection takes the redirected E003 share; nothing
        /// happens when the first selection is empty.
        /// </summary>
        public void SkillExec02(DataSet.DivisionData divTo, DataSet.DivisionData divFrom, int index, SkillBase.SkillTiming timing, DataSet.UnitData unitFrom, string id, string name, int power, bool invalid, params string[] str)
        {
            if (unitFrom.battle.CalcH107 > 0 || unitFrom.battle.CalcH106 > 1)
            {
                return;
            }
            DataSet.DivisionData ddx;
            List<DataSet.UnitData> udx;
            divFrom.SetSelectTarget(divTo, HDDataSetDef.STREFFECTTARGET[0], divFrom.GetDivsIndex(index), divFrom.dominions != 0 ? Enemy2PlayerTarget : Player2EnemyTarget, out ddx, out udx, timing);
            DataSet.DivisionData ddx2;
            List<DataSet.UnitData> udxv;
            divTo.SetSelectTarget(divFrom, HDDataSetDef.STREFFECTTARGET[0], divTo.GetDivsIndex(index), divTo.dominions != 0 ? Enemy2PlayerTarget : Player2EnemyTarget, out ddx2, out udxv, timing);
            if (udx.Count > 0)
            {
                if (!udx[0].tribe.NTCompareStr(str))
                {
                    int BuffLimit = (100 + (unitFrom.WIS - udx[0].WIS) / 2);
                    BuffLimit = HDDataSetDef.MAXSTARTCOEFF < BuffLimit ? HDDataSetDef.MAXSTARTCOEFF : HDDataSetDef.MINSTARTCOEFF > BuffLimit ? HDDataSetDef.MINSTARTCOEFF : BuffLimit;

                    int dmgbuf = (int)((float)unitFrom.battle.HP * (double)power / 100d * (double)BuffLimit / 100d);
                    dmgbuf = (int)((float)dmgbuf * (1.0 + unitFrom.battle.CalcC001_2 / 100d));
                    int dms2 = 0;
                    if (!invalid)
                    {
                        dms2 = ((int)((float)dmgbuf * (udx[0].battle.CalcE003_2 / 100d)));
                        divTo.battle.CalcE004 += ((int)((float)dmgbuf * (udx[0].battle.CalcE004_2 / 100d)));
                        dmgbuf = (int)((float)dmgbuf * (1.0f - udx[0].battle.CalcE001_2 / 100d) * (1.0f - udx[0].battle.CalcE003_2 / 100d) * (1.0f - udx[0].battle.CalcE004_2 / 100d));
                    }
                    else
                    {
                        if (id == "B005" && divTo.GetActiveSkills("解毒治療") > 0)
                        {
                            dmgbuf = dmgbuf / 2;
                        }
                        if (id == "B015" && divTo.GetActiveSkills("削減治療") > 0)
                        {
                            dmgbuf = dmgbuf / 2;
                        }
                    }
                    udx[0].battle.BattleDamages += dmgbuf;
                    udxv[0].battle.BattleDamages += dms2;
                }
            }
        }

        /// <summary>
        /// A caster with ailment flag 4 or 5 set heals nothing. The heal uses 100 + WIS clamped to
        /// the recovery limits and is subtracted from the target's pending damage, unless the
        /// target has ailment flag 3.
        /// </summary>
        public void SkillHeeling(DataSet.UnitData unitFrom, DataSet.UnitData unitTo, int power, string name)
        {
            List<int> stt = unitFrom.skills.skills.GetAilment();
            if (stt[5] != 1 && (stt[4] != 1))
            {
                int healBfr = 0;
                int BuffLimit = (100 + unitFrom.WIS);
                BuffLimit = HDDataSetDef.MAXRECOVERYCOEFF < BuffLimit ? HDDataSetDef.MAXRECOVERYCOEFF : HDDataSetDef.MINRECOVERYCOEFF > BuffLimit ? HDDataSetDef.MINRECOVERYCOEFF : BuffLimit;
                healBfr = (int)((float)unitFrom.battle.HP * (double)power / 100d * (double)BuffLimit / 100d);
                healBfr = (int)((float)healBfr * (1.0 + unitFrom.battle.CalcC001_2 / 100d));
                stt = unitTo.skills.skills.GetAilment();
                if (stt[3] != 1)
                {
                    unitTo.battle.BattleDamages -= healBfr;
                }
            }
        }
        /// <summary>
        /// n of -1 adds power to every CalcK1 entry; any other n adds it only to entry n.
        /// </summary>
        public void SkillExec11(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, DataSet.UnitData[] unitTo, int power, string name, string id, string str, int n)
        {
            if (n == -1)
            {
                for (int i = 0; i < unitFrom.battle.CalcK1.Count; i++)
                {
                    unitFrom.battle.CalcK1[i] += power;
                }
            }
            else
            {
                unitFrom.battle.CalcK1[n] += power;
            }
        }
        /// <summary>
        /// Adds power to CalcL1 of every other unit not under H108 whose tribe contains str.
        /// </summary>
        public void SkillExec12A(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int power, string name, string id, string str)
        {
            foreach (DataSet.UnitData tod in divFrom.unit)
            {
                if (tod != null)
                {
                    if (tod.index != unitFrom.index)
                    {
                        if (tod.battle.CalcH108 <= 0)
                        {
                            if (tod.tribe.NTCountStr(str) > 0 || str == null)
                            {
                                tod.battle.CalcL1 += power;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds power to one of CalcL031..L034 chosen by type 31 to 34, for every unit including
        /// the caster, but only while more than three units are alive. Other types do nothing.
        /// </summary>
        public void SkillExec12B(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int power, string name, string id, int type)
        {
            if (divFrom.CheckAlive() <= 3)
            {
                return;
            }
            foreach (DataSet.UnitData tod in divFrom.unit)
            {
                if (tod != null)
                {
                    if (tod.battle.CalcH108 <= 0)
                    {
                        switch (type)
                        {
                            case 31:
                                tod.battle.CalcL031 += power;
                                break;
                            case 32:
                                tod.battle.CalcL032 += power;
                                break;
                            case 33:
                                tod.battle.CalcL033 += power;
                                break;
                            case 34:
                                tod.battle.CalcL034 += power;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds power to CalcL1 once per matching divine entry, so a unit that lists type twice
        /// gains twice.
        /// </summary>
        public void SkillExec12C(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int power, string name, string id, int type)
        {
            foreach (DataSet.UnitData tod in divFrom.unit)
            {
                if (tod != null)
                {
                    if (tod.index != unitFrom.index)
                    {
                        if (tod.battle.CalcH108 <= 0)
                        {
                            foreach (int divine in tod.divine)
                            {
                                if (divine == type)
                                {
                                    tod.battle.CalcL1 += power;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// M counterpart of SkillExec12A, adding to CalcM1.
        /// </summary>
        public void SkillExec13A(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int power, string name, string id, string str)
        {
            foreach (DataSet.UnitData tod in divFrom.unit)
            {
                if (tod != null)
                {
                    if (tod.index != unitFrom.index)
                    {
                        if (tod.battle.CalcH108 <= 0)
                        {
                            if (tod.tribe.NTCountStr(str) > 0 || str == null)
                            {
                                tod.battle.CalcM1 += power;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// M counterpart of SkillExec12B, with the same more-than-three-alive rule.
        /// </summary>
        public void SkillExec13B(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int power, string name, string id, int type)
        {
            if (divFrom.CheckAlive() <= 3)
            {
                return;
            }
            foreach (DataSet.UnitData tod in divFrom.unit)
            {
                if (tod != null)
                {
                    if (tod.battle.CalcH108 <= 0)
                    {
                        switch (type)
                        {
                            case 31:
                                tod.battle.CalcM031 += power;
                                break;
                            case 32:
                                tod.battle.CalcM032 += power;
                                break;
                            case 33:
                                tod.battle.CalcM033 += power;
                                break;
                            case 34:
                                tod.battle.CalcM034 += power;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Recoverys to power percent of max HP for a dead unit. Example: max 500 and power 30
        /// give 150. Living units are left unchanged.
        /// </summary>
        public void RecoveryExec(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int power, string name, string id)
        {
            // An active H105 or H107 on the dead unit blocks recovery.
            if (unitFrom.DEATH && unitFrom.skills.skills.GetSkillIdActiveCount("H105") + unitFrom.skills.skills.GetSkillIdActiveCount("H107") <= 0)
            {
                unitFrom.battle.Recoverys = unitFrom.hp.max * power / 100;
            }
        }

        /// <summary>
        /// M counterpart of SkillExec12C.
        /// </summary>
        public void SkillExec13C(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, int power, string name, string id, int type)
        {
            foreach (DataSet.UnitData tod in divFrom.unit)
            {
                if (tod != null)
                {
                    if (tod.index != unitFrom.index)
                    {
                        if (tod.battle.CalcH108 <= 0)
                        {
                            foreach (int divine in tod.divine)
                            {
                                if (divine == type)
                                {
                                    tod.battle.CalcM1 += power;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stores power in the CalcK slot selected from id. When the current value is not 100 and
        /// is at least power, the current value stays and null is returned; otherwise power
        /// replaces it and Special is returned.
        /// </summary>
        public string TacticsSpecials(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string id, string name, int power, string target, int index, SkillBase.SkillTiming timing)
        {
            DivisionData ddx;
            List<UnitData> udx;
            divFrom.SetSelectTarget(divFrom.dominions != 0 ? battleDivision[1] : battleDivision[0], target, divFrom.GetDivsIndex(index), divFrom.dominions != 0 ? Player2EnemyTarget : Enemy2PlayerTarget, out ddx, out udx, timing);
            // The two characters at position 4 of id, parsed as a number, minus 20 give the slot;
            // 21 there selects slot 1.
            int n = int.Parse(id.Substring(4, 2)) - 20;
            // 100 counts as unset here, matching TagField, which treats 100 as no change.
            if (divFrom.battle.CalcK[n] != 100 && divFrom.battle.CalcK[n] >= power)
            {
                return null;
            }
            divFrom.battle.CalcK[n] = power;
            return "Special";
        }

        /// <summary>
        /// Maps the 付与 names to their attack names; other names pass through unchanged.
        /// </summary>
        string GetTacticsAilmentName(string name)
        {
            string ret = name;
            switch (name)
            {
                case "毒化付与":ret = "毒化攻撃"; break;
                case "麻痺付与":ret = "麻痺攻撃"; break;
                case "呪い付与":ret = "呪の一撃"; break;
                case "魅了付与":ret = "魅了攻撃"; break;
                case "封印付与":ret = "封印攻撃"; break;
                case "解除付与":ret = "解除攻撃"; break;
            }
            return ret;
        }

        /// <summary>
        /// Returns the division guard for the named ailment, or 0 when that name has none.
        /// </summary>
        int GetAntiAilment(string name, DataSet.DivisionDataBattle anti)
        {
            int ret = 0;
            switch (name)
            {
                case "毒化攻撃": ret = anti.CalcG001; break;
                case "呪の一撃": ret = anti.CalcG002; break;
                case "麻痺攻撃": ret = anti.CalcG003; break;
                case "解除攻撃": ret = anti.CalcG004; break;
            }
            return ret;
        }
        /// <summary>
        /// Applies a tactic ailment to the selected targets and returns Ailment, or Cure for 治療付与.
        /// 魅了攻撃 charms targets of the other gender among 男 and 女 and gives H104 to the rest. 封印攻撃
        /// needs no G006, no 勇猛果敢 and no excluded tribe. 治療付与 adds G005 to the caster and cures the
        /// selected division. Any other ailment also needs no division G005 and no matching guard.
        /// </summary>
        public string TacticsAilment(DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, string id, string name, int power, string target, int index, SkillBase.SkillTiming timing, params string[] tribes)
        {
            DivisionData ddx;
            List<UnitData> udx;
            divFrom.SetSelectTarget(divFrom.dominions != 0 ? battleDivision[0] : battleDivision[1], target, divFrom.GetDivsIndex(index), divFrom.dominions != 0 ? Enemy2PlayerTarget : Player2EnemyTarget, out ddx, out udx, timing);
            name = GetTacticsAilmentName(name);
            string ret = "Ailment";
            switch (name)
            {
                case "魅了攻撃":
                    foreach (UnitData sud in udx)
                    {
                        // Charm targets need no G006, no active 思考停止 or 勇猛果敢, and no excluded
                        // tribe.
                        if (sud.battle.CalcG006 == 0 && sud.skills.skills.GetSkillNameActiveCount("思考停止") == 0 && sud.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 && !sud.tribe.NTCompareStr(tribes))
                        {
                            if ((unitFrom.tribe.NTCompareStr("女") && sud.tribe.NTCompareStr("男")) || (unitFrom.tribe.NTCompareStr("男") && sud.tribe.NTCompareStr("女")))
                            {
                                sud.skills.AddSkillsId(HDDataSetDef.TAGAILMENTNAME[name], new int[] { power, unitFrom.location, divFrom.dominions, SkillBase.MAXCOUNT });
                                sud.battle.Ailment = true;
                            }
                            else
                            {
                                sud.skills.AddSkillsId("H104", new int[] { 1 });
                                sud.battle.Ailment = true;
                            }
                        }
                    }
                    break;
                case "封印攻撃":
                    foreach (UnitData sud in udx)
                    {
                        if (sud.battle.CalcG006 == 0 && sud.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 && !sud.tribe.NTCompareStr(tribes))
                        {
                            sud.skills.AddSkillsId(HDDataSetDef.TAGAILMENTNAME[name], new int[] { power, unitFrom.location, divFrom.dominions, SkillBase.MAXCOUNT });
                            sud.battle.Ailment = true;
                        }
                    }
                    break;
                case "治療付与":
                    unitFrom.skills.AddSkillsId("G005", new int[] { power, unitFrom.location, divFrom.dominions, 0 });
                    // Each occupied unit's cure flag is set from the matching DelAilment2All
                    // result, so TagDefensAll reports it.
                    List<bool> divsDelAilment = ddx.DelAilment2All();
                    for (int i = 0; i < divsDelAilment.Count; i++)
                    {
                        if (ddx.CheckUnit(i))
                        {
                            ddx.unit[i].battle.cure = divsDelAilment[i];
                        }
                    }
                    ddx.battle.cure = 1;
                    ret = "Cure";
                    break;
                default:
                    foreach (UnitData sud in udx)
                    {
                        if (!sud.DEATH)
                        {
                            // The guard is the selected division's G value for this ailment name,
                            // as given by GetAntiAilment.
                            int guard = GetAntiAilment(name, ddx.battle);
                            if (sud.battle.CalcG006 == 0 && ddx.battle.CalcG005 == 0 && guard == 0 && !sud.tribe.NTCompareStr(tribes))
                            {
                                sud.skills.AddSkillsId(HDDataSetDef.TAGAILMENTNAME[name], new int[] { power, unitFrom.location, divFrom.dominions, SkillBase.MAXCOUNT });
                                sud.battle.Ailment = true;
                            }
                        }
                    }
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Trick variant of SkillExec01 in floating point, with the attacker stat passed in as staA
        /// and the base HP as hp. The target's DEF is used for T001 and T002 and its WIS for every
        /// other id. Only T005 redirects the E003 share and feeds the E004 pool.
        /// </summary>
        public void SkillExec20A(DataSet.DivisionData divTo, DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, SkillBase.SkillTiming timing, string id, int staA, int hp, bool invalid, int skill, params string[] str)
        {
            DataSet.DivisionData ddx;
            List<DataSet.UnitData> udx;
            divTo.SetSelectTarget(divFrom, HDDataSetDef.STREFFECTTARGET[0], -1, divTo.dominions != 0 ? Enemy2PlayerTarget : Player2EnemyTarget, out ddx, out udx, timing);
            for (int i = 0; i < divTo.divs.Length; i++)
            {
                if (divTo.CheckAlive(i))
                {
                    if (!divTo.unit[i].tribe.NTCompareStr(str))
                    {
                        int sa = id != "T001" && id != "T002" ? divTo.unit[i].WIS : divTo.unit[i].DEF;
                        int BuffLimit = System.Math.Min(HDDataSetDef.MAXSTARTCOEFF, System.Math.Max(HDDataSetDef.MINSTARTCOEFF, (int)(100d + (staA - sa) / 2d)));
                        // Example: hp 1000, skill 20 and coefficient 110 give 1000 × 20 × 0.01 ×
                        // 1.1 = 220.
                        Double dmgbuf = hp * skill * 0.01 * BuffLimit / 100d;
                        Double dmg2 = 0;
                        if (!invalid)
                        {
                            if (id == "T005")
                            {
                                dmg2 = dmgbuf * (divTo.unit[i].battle.CalcE003_2 / 100d);
                                divTo.battle.CalcE004 += (int)(dmgbuf * (divTo.unit[i].battle.CalcE004_2 / 100d));
                            }
                            // At the opening only E005 applies; at other timings E001, E003 and
                            // E004 multiply together.
                            if (timing == SkillBase.SkillTiming.開幕)
                            {
                                dmgbuf *= 1.0f - divTo.unit[i].battle.CalcE005_2 / 100d;
                            }
                            else
                            {
                                dmgbuf *= (1.0f - divTo.unit[i].battle.CalcE001_2 / 100d) * (1.0f- divTo.unit[i].battle.CalcE003_2 / 100d) * (1.0f- divTo.unit[i].battle.CalcE004_2 / 100d);
                            }
                        }
                        else if (divTo.GetActiveSkills("解毒治療") > 0)
                        {
                            dmgbuf /= 2d;
                        }
                        divTo.unit[i].battle.BattleDamages += (int)dmgbuf;
                        udx[0].battle.BattleDamages += (int)dmg2;
                    }
                }
            }
        }
        /// <summary>
        /// Single-target trick damage in integer arithmetic, built like SkillExec02.
        /// </summary>
        public void SkillExec20B(DataSet.DivisionData divTo, DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, SkillBase.SkillTiming timing, string id, int staA, int hp, bool invalid, int skill, params string[] str)
        {
            DataSet.DivisionData ddx;
            List<DataSet.UnitData> udx;
            divFrom.SetSelectTarget(divTo, HDDataSetDef.STREFFECTTARGET[0], -1, divFrom.dominions != 0 ? Enemy2PlayerTarget : Player2EnemyTarget, out ddx, out udx, timing);
            DataSet.DivisionData ddx2;
            List<DataSet.UnitData> udxv;
            divTo.SetSelectTarget(divFrom, HDDataSetDef.STREFFECTTARGET[0], -1, divTo.dominions != 0 ? Enemy2PlayerTarget : Player2EnemyTarget, out ddx2, out udxv, timing);
            if (udx.Count > 0)
            {
                if (!udx[0].tribe.NTCompareStr(str))
                {
                    int BuffLimit = System.Math.Min(HDDataSetDef.MAXSTARTCOEFF, System.Math.Max(HDDataSetDef.MINSTARTCOEFF, 100 + (staA - udx[0].WIS) / 2));
                    int dmg = hp * skill / 100 * BuffLimit / 100;
                    int dmg2 = 0;
                    if (!invalid)
                    {
                        dmg2 = ((int)((float)dmg * (udx[0].battle.CalcE003_2 / 100d)));
                        divTo.battle.CalcE004 += ((int)((float)dmg * (udx[0].battle.CalcE004_2 / 100d)));
                        dmg = (int)((float)dmg * (1.0f - udx[0].battle.CalcE001_2 / 100d) * (1.0f- udx[0].battle.CalcE003_2 / 100d) * (1.0f- udx[0].battle.CalcE004_2 / 100d));
                    }
                    else if (divTo.GetActiveSkills("解毒治療") > 0)
                    {
                        dmg /= 2;
                    }
                    udx[0].battle.BattleDamages += dmg;
                    udxv[0].battle.BattleDamages += dmg2;
                }
            }
        }
        /// <summary>
        /// Trick heal of hp × skill percent × the recovery coefficient (100 + staA, clamped),
        /// skipped when the target has ailment flag 3.
        /// </summary>
        public void SkillExec20C(DataSet.UnitData to, DataSet.DivisionData divFrom, DataSet.UnitData unitFrom, SkillBase.SkillTiming timing, string id, int staA, int hp, bool invalid, int skill)
        {
            int BuffLimit = System.Math.Min(HDDataSetDef.MAXRECOVERYCOEFF, System.Math.Max(HDDataSetDef.MINRECOVERYCOEFF, 100 + staA));
            Double dmg = hp * skill * 0.01 * BuffLimit / 100d;
            if (to.skills.skills.GetAilment()[3] != 1)
            {
                to.battle.BattleDamages -= (int)dmg;
            }
        }

        /// <summary>
        /// Marks the currently active H101..H113 (without H102) in ret slots 0..11, then applies
        /// on-hit ailments. For attacks (type 0) it stops on G006, and on later targets when the
        /// attacker lacks CalcH014. For counters (type 1) only the first target counts, and 反撃異常 is
        /// needed. H006 charms a target of the opposite gender and otherwise applies
        /// STRTAGAILMENT[2]; H007 applies unless the target has 勇猛果敢 or 超.
        /// </summary>
        private List<int> SetAilmentAfter(List<int> ret, int type, DataSet.UnitData unitFrom, DataSet.UnitData unitTo, DataSet.DivisionData divTo, int i, ref List<string> panelAtt, ref List<string> panelDef)
        {
            if (unitTo.skills.skills.GetSkillIdActiveCount("H101") > 0) { ret[0] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H103") > 0) { ret[1] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H104") > 0) { ret[2] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H105") > 0) { ret[3] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H106") > 0) { ret[4] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H107") > 0) { ret[5] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H108") > 0) { ret[6] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H109") > 0) { ret[7] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H110") > 0) { ret[8] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H111") > 0) { ret[9] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H112") > 0) { ret[10] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H113") > 0) { ret[11] = 1; }

            if (type == 0)
            {
                // For attacks, later targets only receive these ailments when the attacker has
                // CalcH014.
                if (unitTo.battle.CalcG006 > 0 || (i > 0 && unitFrom.battle.CalcH014 == 0))
                {
                    return ret;
                }
                else
                {
                    if (unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") > 0)
                    {
                        if (panelAtt.FindIndex(a => a == "H014") == -1)
                        {
                            panelAtt.Add("H014");
                        }
                    }
                }
            }
            else
            {
                if (i > 0 || unitTo.battle.CalcG006 > 0 || unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常") == 0)
                {
                    return ret;
                }
                else
                {
                    if (unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常") > 0)
                    {
                        if (panelDef.FindIndex(a => a == "H015") == -1)
                        {
                            panelDef.Add("H015");
                        }
                    }
                }
            }
            if (unitFrom.battle.CalcH006 > 0 && unitTo.skills.skills.GetSkillNameActiveCount("思考停止") == 0 && unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 && !unitTo.tribe.NTCompareStr(new string[]{"炎","超"}))
            {
                if ((unitFrom.tribe.NTCompareStr("男") && unitTo.tribe.NTCompareStr("女")) || (unitFrom.tribe.NTCompareStr("女") && unitTo.tribe.NTCompareStr("男")))
                {
                    unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[4], new int[] { unitFrom.battle.CalcH006 });
                    if (panelAtt.FindIndex(a => a == "H006") == -1)
                    {
                        panelAtt.Add("H006");
                    }
                    ret[4] = 1;
                }
                else
                {
                    unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[2], new int[] { 1 });
                    if (panelAtt.FindIndex(a => a == "H004") == -1)
                    {
                        panelAtt.Add("H004");
                    }
                    ret[2] = 1;
                }
            }
            if (unitFrom.battle.CalcH007 > 0 && unitTo.skills.skills.GetSkillNameActiveCount("勇猛果敢") == 0 && !unitTo.tribe.NTCompareStr(new string[]{"超"}))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[5], new int[] { });
                if (panelAtt.FindIndex(a => a == "H007") == -1)
                {
                    panelAtt.Add("H007");
                }
                ret[5] = 1;
            }

            return ret;
        }
        /// <summary>
        /// Before-hit variant. It does the same status capture and the same gating by 複数異常 or 反撃異常,
        /// then tries each of H003, H004, H005 and H008..H012 through CheckAilment with the
        /// matching division guard and excluded tribes.
        /// </summary>
        private List<int> SetAilmentBefore(List<int> ret, int type, DataSet.UnitData unitFrom, DataSet.UnitData unitTo, DataSet.DivisionData divTo, int i, ref List<string> panelAtt, ref List<string> panelDef)
        {
            if (unitTo.skills.skills.GetSkillIdActiveCount("H101") > 0) { ret[0] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H103") > 0) { ret[1] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H104") > 0) { ret[2] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H105") > 0) { ret[3] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H106") > 0) { ret[4] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H107") > 0) { ret[5] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H108") > 0) { ret[6] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H109") > 0) { ret[7] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H110") > 0) { ret[8] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H111") > 0) { ret[9] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H112") > 0) { ret[10] = 1; }
            if (unitTo.skills.skills.GetSkillIdActiveCount("H113") > 0) { ret[11] = 1; }

            if (type == 0)
            {
                // Here later targets need 複数異常 instead of CalcH014, and G006 is checked inside
                // CheckAilment.
                if (i > 0 && unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") == 0)
                {
                    return ret;
                }
                else
                {
                    if (unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") > 0)
                    {
                        if (panelAtt.FindIndex(a => a == "H014") == -1)
                        {
                            panelAtt.Add("H014");
                        }
                    }
                }
            }
            else
            {
                if (i > 0 || unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常") == 0)
                {
                    return ret;
                }
                else
                {
                    if (unitFrom.skills.skills.GetSkillNameActiveCount("反撃異常") > 0)
                    {
                        if (panelDef.FindIndex(a => a == "H015") == -1)
                        {
                            panelDef.Add("H015");
                        }
                    }
                }
            }
            // Each ailment is tried independently, so one hit can apply several.
            if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.battle.CalcH003, divTo.battle.CalcG001, new string[] { "死", "毒", "超" }))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[1], new int[] { unitFrom.battle.CalcH003 });
                if (panelAtt.FindIndex(a => a == "H003") == -1)
                {
                    panelAtt.Add("H003");
                }
                ret[1] = 1;
            }
            if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.battle.CalcH004, divTo.battle.CalcG003, new string[]{ "雷", "超" }))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[2], new int[] { unitFrom.battle.CalcH004 });
                if (panelAtt.FindIndex(a => a == "H004") == -1)
                {
                    panelAtt.Add("H004");
                }
                ret[2] = 1;
            }
            if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.battle.CalcH005, divTo.battle.CalcG002, new string[]{ "神", "超" }))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[3], new int[] { });
                if (panelAtt.FindIndex(a => a == "H005") == -1)
                {
                    panelAtt.Add("H005");
                }
                ret[3] = 1;
            }
            if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.battle.CalcH008, divTo.battle.CalcG004, new string[] { "超" }))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[6], new int[] { });
                if (panelAtt.FindIndex(a => a == "H008") == -1)
                {
                    panelAtt.Add("H008");
                }
                ret[6] = 1;
            }
            if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.battle.CalcH009, divTo.battle.CalcG004, new string[] { "超" }))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[7], new int[] { unitFrom.battle.CalcH009 });
                if (panelAtt.FindIndex(a => a == "H009") == -1)
                {
                    panelAtt.Add("H009");
                }
                ret[7] = 1;
            }
            if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.battle.CalcH010, divTo.battle.CalcG004, new string[] { "超" }))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[8], new int[] { unitFrom.battle.CalcH010 });
                if (panelAtt.FindIndex(a => a == "H010") == -1)
                {
                    panelAtt.Add("H010");
                }
                ret[8] = 1;
            }
            if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.battle.CalcH011, divTo.battle.CalcG004, new string[] { "超" }))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[9], new int[] { unitFrom.battle.CalcH011 });
                if (panelAtt.FindIndex(a => a == "H011") == -1)
                {
                    panelAtt.Add("H011");
                }
                ret[9] = 1;
            }
            if (CheckAilment(unitFrom, unitTo, divTo, unitFrom.battle.CalcH012, divTo.battle.CalcG004, new string[] { "超" }))
            {
                unitTo.skills.AddSkillsId(HDDataSetDef.STRTAGAILMENT[10], new int[] { unitFrom.battle.CalcH012 });
                if (panelAtt.FindIndex(a => a == "H012") == -1)
                {
                    panelAtt.Add("H012");
                }
                ret[10] = 1;
            }
            return ret;
        }
        /// <summary>
        /// Returns 0.5 when the target shares the caster's divine, 2.0 when it has the paired one
        /// (0-1, 2-3, 4-5), and 1.0 otherwise. When several pairs match, the last one checked wins.
        /// </summary>
        private float GetAilmentDivine(List<int> from, List<int> to)
        {
            float ret = 1.0f;
            foreach (int f in from)
            {
                if (f != HDDataSetDef.NONDIVINE)
                {
                    switch (f)
                    {
                        case 0:
                            foreach (int t in to)
                            {
                                if (t == 0) ret = 0.5f;
                                if (t == 1) ret = 2.0f;
                            }
                            break;
                        case 1:
                            foreach (int t in to)
                            {
                                if (t == 1) ret = 0.5f;
                                if (t == 0) ret = 2.0f;
                            }
                            break;
                        case 2:
                            foreach (int t in to)
                            {
                                if (t == 2) ret = 0.5f;
                                if (t == 3) ret = 2.0f;
                            }
                            break;
                        case 3:
                            foreach (int t in to)
                            {
                                if (t == 3) ret = 0.5f;
                                if (t == 2) ret = 2.0f;
                            }
                            break;
                        case 4:
                            foreach (int t in to)
                            {
                                if (t == 4) ret = 0.5f;
                                if (t == 5) ret = 2.0f;
                            }
                            break;
                        case 5:
                            foreach (int t in to)
                            {
                                if (t == 5) ret = 0.5f;
                                if (t == 4) ret = 2.0f;
                            }
                            break;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Certain when power is positive and no guard, no G006 and no excluded tribe blocks it.
        /// Otherwise, with CalcH016 and positive power, a roll decides; with neither, the result is
        /// false.
        /// </summary>
        private bool CheckAilment(DataSet.UnitData unitFrom, DataSet.UnitData unitTo, DataSet.DivisionData divTo, int ailmentPower, int ailmentGuard, params string[] tribe)
        {
            bool ret = false;
            int AilRate = unitFrom.battle.CalcH016;
            if (ailmentPower > 0 && ailmentGuard == 0 && unitTo.battle.CalcG006 == 0 && !unitTo.tribe.NTCompareStr(tribe))
            {
                ret = true;
            }
            else if (AilRate > 0 && ailmentPower > 0)
            {
                double spd = (unitFrom.SPD - unitTo.SPD) >= 0 ? (float)(unitFrom.SPD - unitTo.SPD) : 0;
                float divine = GetAilmentDivine(unitFrom.divine, unitTo.divine);
                // Guard: 10 per active 異常耐性 on the target, 15 per 超 marker in its tribe, and 10
                // per active 絶対治療 in its division.
                int spGuard = (unitTo.skills.skills.GetSkillNameActiveCount("異常耐性") * 10) + (unitTo.tribe.NTCountStr("超") * 15) + (divTo.GetActiveSkills("絶対治療") * 10);
                // Level gap, target minus caster, clamped to the H016 limits.
                int levGuard = System.Math.Min(HDDataSetDef.MAXH016, System.Math.Max(HDDataSetDef.MINH016, unitTo.level - unitFrom.level));
                int proc = (int)((AilRate + System.Math.Sqrt(spd) - spGuard - levGuard) * divine);
                int rand = UnityEngine.Random.Range(0, 100);
                // Example: 30 + sqrt(16) - 10 - 0 = 24 at factor 1.0 lands when the roll 0..99 is
                // below 24, a 24 in 100 chance.
                ret = (proc > rand) ? true : false;
            }
            return ret;
        }
        /// <summary>
        /// Resolves one normal attack against one or more targets. Per target it checks parry
        /// (J009) and evasion (J010), applies pre-hit ailments, builds damage through critical,
        /// special and multi-hit steps and reductions, and for the first target builds a
        /// counterattack the same way. Blocked hits drop to 0, heals adjust both sides and area
        /// damage is reduced. Damage is applied with scoring, deaths and J018 revivals. Then
        /// counter and destruct damage hit the attacker, force changes, and attack, defend and
        /// refresh tags fill tags.
        /// </summary>
        public List<string> SkillExecAttack(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData unitFrom, List<DataSet.UnitData> unitTo)
        {
            tags.Clear();
            int death = 0;
            bool[] damageOverHeal = new bool[6];
            // Current target slot on the defending side, used for the exclusive defense check.
            int target = divFrom.dominions != 0 ? Enemy2PlayerTarget : Player2EnemyTarget;
            AttackCode ac = new AttackCode();
            List<DefendCode> dc = new List<DefendCode>();
            List<double> dcdmg = new List<double> { 0d, 0d, 0d, 0d, 0d, 0d };
            Double attackDmg = 0;
            Double healDmg = 0;
            Double healDmg2 = 0;
            Double CounterDmg = 0;
            Double destructDmg = 0;
            int Destruct = 0;
            int Destruct2 = 0;
            List<int> forceUD = new List<int>() { 0, 0, 0 };
            bool Avoid = false;
            bool Defensed = false;
            for (int i = 0; i < unitTo.Count; i++)
            {
                dc.Add(new DefendCode());
                // A repeated entry from I007 copies shows its count as an I007 panel, added once
                // per count.
                if (attackCount > 1)
                {
                    if (ac.panelAtt.FindIndex(a => a == "I007;" + attackCount.ToString()) == -1)
                    {
                        ac.panelAtt.Add("I007;" + attackCount.ToString());
                    }
                }
                // 渾身到達クリッティカルのチェック対象を対象指定
                unitFrom.BTL_CriticalDamageUp(unitTo[i]);
                // A parry needs no 次元斬撃 on the attacker and no critical bonus.
                if (unitFrom.skills.skills.GetSkillNameActiveCount("次元斬撃") == 0 && unitTo[i].BTL_CheckParrying(unitFrom.battle.CalcI017) && unitFrom.battle.criticalDamageUP == 0)
                {
                    dc[i].panelDef.Add("J009");
                    Defensed = true;
                }
                // Evasion replaces a parry in the panels.
                if (unitTo[i].BTL_CheckEvade(divTo, unitFrom,0))
                {
                    dc[i].panelDef.Add("J010");
                    dc[i].panelDef.Remove("J009");
                }
                unitTo[i].BTL_CheckI010I012(unitFrom, ref ac.panelAtt);

                if (dc[i].panelDef.FindIndex(a => a == "J010") == -1)
                {
                // Pre-hit ailments are skipped for an evaded target.
                dc[i].ailment = SetAilmentBefore(dc[i].ailment, 0, unitFrom, unitTo[i], divTo, i, ref ac.panelAtt, ref dc[i].panelDef);
                }

                // Base damage, then critical, then the special bonus (skipped on parry or
                // evasion), then the full-power and multi-hit adjustments.
                attackDmg = unitFrom.BTL_GetAttackDamage(divTo, unitTo[i]);
                attackDmg = unitFrom.BTL_GetCriticalDamage(attackDmg);
                if (unitFrom.battle.criticalDamageUP > 0)
                {
                    dc[i].panelDef.Add("V001");
                    if (unitFrom.battle.CalcI011 > 0)
                    {
                        dc[i].panelEnv.Add("I011");
                    }
                }
                if (dc[i].panelDef.FindIndex(a => a == "J009" || a == "J010") == -1)
                {
                    attackDmg = unitFrom.BTL_GetTokkouDamage(divFrom, unitTo[i], attackDmg, ref dc[i].panelEnv, ref dc[i].panelDef);
                }
                attackDmg = unitFrom.BTL_GetZenryokuDamage(attackDmg, ref ac.panelAtt);
                attackDmg = unitFrom.BTL_GetMultiAttack(attackDmg, ref ac.dmgCount,ref ac.panelAtt);
                // J025 reduces damage only when the attacker has neither I018 nor J025.
                if (unitTo[i].battle.CalcJ025 > 0 && unitFrom.battle.CalcI018 == 0 && unitFrom.battle.CalcJ025 == 0)
                {
                    attackDmg -= (attackDmg * unitTo[i].battle.CalcJ025 / 100d);
                    dc[i].panelDef.Add("J025");
                }
                if (unitFrom.battle.CalcI018 > 0)
                {
                    attackDmg += (attackDmg * unitFrom.battle.CalcI018 / 100d);
                    if (ac.panelAtt.FindIndex(a => a == "I018") != -1)
                    {
                        ac.panelAtt.Add("I018");
                    }
                }
                attackDmg = unitTo[i].BTL_GetDiffBody(attackDmg, ref dc[i].panelDef);
                // Exclusive defense is enabled when the target lacks J026, the attacker's division
                // has TotalP010, and the target is the current target slot.
                attackDmg = unitTo[i].BTL_ExclusiveDefense(attackDmg, ref dc[i].panelDef, ref ac.panelAtt, (unitTo[i].skills.skills.GetSkillIdActiveCount("J026") == 0 && divFrom.TotalP010 > 0 && unitTo[i].location == target));
                attackDmg = unitFrom.BTL_JobCorrect(unitTo[i], attackDmg, ref dc[i].panelEnv);

                bool counterAttack = false;
                // Only the first target can counter, and only when it is not held by CalcH104 of 2
                // or more or by any CalcH106, the attacker is not ranged (or ranged is nullified),
                // and the attacker has no 次元斬撃.
                if (i == 0 && unitTo[i].battle.CalcH104 < 2 && unitTo[i].battle.CalcH106 == 0)
                {
                    if (unitFrom.skills.skills.GetSkillNameActiveCount("遠隔攻撃") == 0 || divTo.GetActiveSkills("遠隔無効") > 0)
                    {
                        if (unitFrom.skills.skills.GetSkillNameActiveCount("次元斬撃") == 0)
                        {
                            counterAttack = true;
                            CounterDmg = 0;
                            // The counter targets the attacker, coded side × 10 + slot.
                            dc[i].target = divFrom.dominions * 10 + unitFrom.location;
                            dc[i].effectA = unitTo[i].unitDatas.effects[(int)UnitCode.effecttiming.攻撃時];
                            dc[i].soundA = unitTo[i].unitDatas.sounds[(int)UnitCode.soundtiming.攻撃時];

                            // 渾身到達クリッティカルのチェック対象を対象指定
                            unitTo[i].BTL_CriticalDamageUp(unitFrom);
                            // The attacker can parry the counter with BTL_CheckParrying(0) unless
                            // the counter is critical.
                            if (unitFrom.BTL_CheckParrying(0) && unitTo[i].battle.criticalDamageUP == 0)
                            {
                                ac.panelDef.Add("V008");
                                Avoid = true;
                            }
                            ac.ailment = SetAilmentBefore(ac.ailment, 1, unitTo[i], unitFrom, divFrom,i, ref dc[i].panelAtt, ref dc[i].panelDef);

                            CounterDmg = unitFrom.BTL_GetAttackDamageCounter(divFrom, unitTo[i]);
                            CounterDmg = unitTo[i].BTL_GetCriticalDamage(CounterDmg);
                            if (unitTo[i].battle.criticalDamageUP > 0)
                            {
                                ac.panelDef.Add("V007");
                                if (unitTo[i].battle.CalcI011 > 0)
                                {
                                    dc[i].panelAtt.Add("I011");
                                }
                            }
                            if(ac.panelDef.FindIndex(a => a == "V008") == -1)
                            {
                                CounterDmg = unitTo[i].BTL_GetTokkouDamageCounter(divTo, unitFrom, CounterDmg, ref ac.panelEnv, ref ac.panelDef);
                            }
                            CounterDmg = unitFrom.BTL_GetResistDamageCounter(CounterDmg, ref ac.panelDef);
                            if (unitFrom.battle.CalcJ025 > 0 && unitTo[i].battle.CalcI018 == 0 && unitTo[i].battle.CalcJ025 == 0)
                            {
                                CounterDmg -= (CounterDmg * unitFrom.battle.CalcJ025 / 100d);
                                ac.panelDef.Add("J025");
                            }
                            if (unitTo[i].battle.CalcI018 > 0)
                            {
                                CounterDmg += (CounterDmg * unitTo[i].battle.CalcI018 / 100d);
                                if (dc[i].panelAtt.FindIndex(a => a == "I018") != -1)
                                {
                                    dc[i].panelAtt.Add("I018");
                                }
                            }
                            CounterDmg = unitFrom.BTL_GetDiffBody(CounterDmg, ref ac.panelDef);
                            CounterDmg = unitTo[i].BTL_JobCorrect(unitFrom, CounterDmg, ref ac.panelEnv);
                            // Each side's RyurinProtect step is skipped when the other side
                            // already avoided or parried.
                            if (!Avoid)
                            {
                                attackDmg = unitTo[i].BTL_RyurinProtect(unitFrom, attackDmg, CounterDmg, ref dc[i].panelDef);
                            }
                            if (!Defensed)
                            {
                                CounterDmg = unitFrom.BTL_RyurinProtect(unitTo[i], CounterDmg, attackDmg, ref ac.panelDef);
                            }
                        }
                    }
                }
                if (!counterAttack)
                {
                    dc[i].target = -1;
                    dc[i].effectA = -1;
                    dc[i].soundA = HDDataSetDef.STRTAGNONE;
                }


                //防御側：防御実装補正計算
                if (i == 0)
                {
                    // Protection and target-change panels are reported on the first target only,
                    // and the force change is computed there too.
                    dc[i].protection = divTo.battle.targetBackUp;
                    // changeTargetSkill values 1, 0 and 2 show J012, J013 and L032.
                    if (divTo.battle.changeTargetSkill == 1) { dc[i].panelDef.Add("J012"); }
                    if (divTo.battle.changeTargetSkill == 0) { dc[i].panelDef.Add("J013"); }
                    if (divTo.battle.changeTargetSkill == 2) { dc[i].panelDef.Add("L032"); }
                    forceUD = unitFrom.BTL_ForceUp(unitTo[i], divTo);
                }
                // A parried or evaded hit deals nothing, and a counter avoided with V008 deals
                // nothing.
                if (dc[i].panelDef.FindIndex(a => a == "J009" || a == "J010") != -1)
                {
                    attackDmg = 0;
                    dc[i].panelDef.Remove("V007");
                }
                if (ac.panelDef.FindIndex(a => a == "V008") != -1)
                {
                    CounterDmg = 0;
                    ac.panelDef.Remove("V007");
                }
                // Attack heal: the attacker must not be under H105 or H106. With 複数異常 every
                // damaged target heals it; otherwise only the first does.
                if (unitFrom.skills.skills.GetSkillIdActiveCount("H105") == 0 && unitFrom.battle.CalcH106 == 0 && attackDmg > 0)
                {
                    //攻撃時HEAL発動
                    if (unitFrom.skills.skills.GetSkillNameActiveCount("複数異常") > 0 || i == 0)
                    {
                        healDmg += unitFrom.BTL_DamageHeal(unitTo[i], ref ac.panelAtt);
                    }
                }
                healDmg2 = 0;
                if (i == 0)
                {
                    //反撃時HEAL発動
                    if (unitTo[0].skills.skills.GetSkillIdActiveCount("H105") == 0 && unitTo[0].battle.CalcH106 == 0 && CounterDmg > 0 && unitTo[0].skills.skills.GetSkillNameActiveCount("反撃異常") > 0)
                    {
                        healDmg2 = unitTo[0].BTL_DamageHeal(unitFrom, ref dc[0].panelAtt);
                    }
                }
                if (attackDmg > 0)
                {
                    dc[i].ailment = SetAilmentAfter(dc[i].ailment, 0, unitFrom, unitTo[i], divTo,i, ref ac.panelAtt, ref dc[i].panelDef);
                }
                if (CounterDmg > 0)
                {
                    ac.ailment = SetAilmentAfter(ac.ailment, 1, unitTo[i], unitFrom, divFrom,i, ref dc[i].panelAtt, ref dc[i].panelDef);
                }
                // The counter heal reduces the damage the defender takes.
                attackDmg -= healDmg2;

                unitFrom.SpriteAttack(attackDmg, i, unitTo[i], divFrom, divTo, ref ac.panelAtt);
                //全体攻撃、決戦による範囲減少 
                if (unitFrom.skills.skills.GetSkillNameActiveCount("軍団攻撃") > 0 && (unitFrom.skills.skills.GetSkillNameActiveCount("全域攻撃") <= 0 || divTo.GetActiveSkills("全域無効") != 0 || divTo.GetActiveSkills("範囲無効") != 0))
                {
                    // Army attacks without a working 全域攻撃 halve every hit, and 範囲無効 halves it
                    // again; otherwise hits after the first are halved. Example: 200 becomes 100,
                    // or 50 with 範囲無効.
                    attackDmg /= 2d;

                    if (divTo.GetActiveSkills("範囲無効") > 0)
                    {
                        attackDmg /= 2d;
                    }
                }
                else if (i > 0)
                {
                    attackDmg /= 2d;
                }
                // J023/J024 stacking is recomputed for every target from the currently living
                // units.
                CalcJ023024();
                // A target with I013 whose barrier plus HP cannot absorb the hit deals destruct
                // damage back to the attacker.
                if (unitTo[i].battle.CalcI013 > 0 && (Double)(float)(divTo.barrier + unitTo[i].HP) - attackDmg <= 0.0f)
                {
                    dcdmg[unitTo[i].location] = (double)unitTo[i].BTL_DestructDamage(unitFrom, false);
                    // Halved when the attacker has attack-skill flag 1 or 2, 神魔体躯, or a 炎 or 超
                    // tribe.
                    if (unitFrom.battle.CheckAttackSkill[1] || unitFrom.battle.CheckAttackSkill[2] || unitFrom.skills.skills.GetSkillNameActiveCount("神魔体躯") > 0 || unitFrom.tribe.NTCompareStr(new string[]{"炎","超"}))
                    {
                        dcdmg[unitTo[i].location] /= 2d;
                    }
                    dc[i].panelAtt.Add("I013");
                }
                destructDmg = 0;
                //拠点破壊時攻撃力半減
                if (i == 0 && unitFrom.battle.CalcI013 > 0 && (Double)(float)(divFrom.barrier + unitFrom.HP) - CounterDmg <= 0.0f)
                {
                    // The attacker's own I013 triggers when its barrier plus HP cannot absorb the
                    // counter, adding destruct damage to this target.
                    Double dmgVSUnit = unitFrom.BTL_DestructDamage(unitTo[i], true);
                    if (unitTo[i].skills.skills.GetSkillNameActiveCount("遠隔攻撃") > 0 && divFrom.GetActiveSkills("遠隔無効") == 0 || (unitTo[i].skills.skills.GetSkillNameActiveCount("次元斬撃") > 0 || unitTo[i].skills.skills.GetSkillNameActiveCount("神魔体躯") > 0 || unitTo[i].tribe.NTCompareStr(new string[]{"炎","超"})))
                    {
                        destructDmg += dmgVSUnit / 2d;
                    }
                    else
                    {
                        destructDmg += dmgVSUnit;
                    }
                    ac.panelAtt.Add("I013");
                }

                // Final damage on the target; whatever SubHP returns is sent as the barrier field.
                unitTo[i].battle.BattleDamages = (int)(attackDmg + destructDmg);
                Destruct2 = divTo.SubHP(unitTo[i].location, unitTo[i].battle.BattleDamages);
                // The attacker's ranking keeps its largest single hit.
                unitFrom.ranking.attack = unitFrom.ranking.attack >= unitTo[i].battle.BattleDamages ? unitFrom.ranking.attack : unitTo[i].battle.BattleDamages;
                // Player attacks add to attack and score; enemy attacks add to damage and subtract
                // from score.
                if (divFrom.dominions == 0)
                {
                    attack += unitTo[i].battle.BattleDamages;
                    score += unitTo[i].battle.BattleDamages	* unitTo[i].cost;
                }
                else
                {
                    damage += unitTo[i].battle.BattleDamages;
                    score -= unitTo[i].battle.BattleDamages	* unitTo[i].cost;
                }

                HDDataSetDef.ENUMTAGLIFE life = HDDataSetDef.ENUMTAGLIFE.演出無し;
                // On death, J018 may revive the unit. A revived unit regains Recoverys HP and
                // shows 再生演出; otherwise it counts as a death for the status refresh below.
                if (unitTo[i].DEATH)
                {

                    life = HDDataSetDef.ENUMTAGLIFE.死亡演出;
                    unitTo[i].skills.skills.BattleJ018ExecCalc(divTo, divTo, unitTo[i], unitTo);
                    RecoveryExec(divTo, unitTo[i], unitTo[i].battle.CalcJ018, "リカバリ", "J018");
                    dc[i].scream = SetScream(unitTo[i]);
                    unitFrom.ranking.kill++;
                    unitTo[i].ranking.death++;
                    if (unitTo[i].battle.Recoverys > 0)
                    {
                        unitTo[i].hp.now += unitTo[i].battle.Recoverys;
                        dc[i].recovery = unitTo[i].battle.Recoverys;
                        life = HDDataSetDef.ENUMTAGLIFE.再生演出;
                    }
                    else
                    {
                        death++;
                    }
                }
                dc[i].life = HDDataSetDef.STRTAGLIFE[(int)life];
                dc[i].unit.Add(divTo.dominions);
                dc[i].unit.Add(unitTo[i].location);
                dc[i].damage.Add(unitTo[i].battle.BattleDamages);
                dc[i].viewDamage = true;
                dc[i].barrier = Destruct2;
                if (attackDmg == 0)
                {
                    dc[i].panelDef.Remove("V001");
                }
                dc[i].effectD = unitFrom.unitDatas.effects[(int)UnitCode.effecttiming.防御時];
                dc[i].soundD = unitFrom.unitDatas.sounds[(int)UnitCode.soundtiming.防御時];
                // The first target's script is sent when it countered or died.
                if (i == 0)
                {
                    if (CounterDmg > 0 || unitTo[i].DEATH)
                    {
                        dc[i].script.Add(unitTo[i].id);
                        dc[i].script.Add(SetAttackScript(unitTo[i]));
                    }
                }
                // Statuses are recomputed after each hit, so the tag shows values after the
                // damage.
                InitAllTimingSkillExecCalc();
                unitTo[i].SetBattleStatusAll(divTo, divFrom);
                dc[i].status.Add(unitTo[i].battle.HP);
                dc[i].status.Add(unitTo[i].hp.max);
                dc[i].status.Add(unitTo[i].POW);
                dc[i].status.Add(unitTo[i].DEF);
                dc[i].status.Add(unitTo[i].SPD);
                dc[i].status.Add(unitTo[i].WIS);
                // Marks slots already reported, so the death refresh below does not resend them.
                damageOverHeal[unitTo[i].location] = true;
            }
            // Heals from attacking reduce the counter damage the attacker takes.
            CounterDmg -= healDmg;
            // forceUD[0] goes to the attacker's side unless the first target shows J010 or J016.
            // forceUD[1] goes to the defender unless the attacker's panel shows them, and
            // forceUD[2] is then taken from the defender when the target's panel does not show
            // them either.
            if (dc[0].panelDef.FindIndex(a => a == "J010") == -1 && dc[0].panelDef.FindIndex(a => a == "J016") == -1)
            {
                divFrom.force += forceUD[0];
            }
            if (ac.panelDef.FindIndex(a => a == "J010") == -1 && ac.panelDef.FindIndex(a => a == "J016") == -1)
            {
                divTo.force += forceUD[1];
                if (dc[0].panelDef.FindIndex(a => a == "J010") == -1 && dc[0].panelDef.FindIndex(a => a == "J016") == -1)
                {
                    divTo.force -= forceUD[2];
                }
            }

            // The attacker takes the counter plus all destruct damage.
            unitFrom.battle.BattleDamages = (int)(CounterDmg + dcdmg.Sum(a => a));
            Destruct = divFrom.SubHP(unitFrom.location, unitFrom.battle.BattleDamages);
            unitTo[0].ranking.strike = unitTo[0].ranking.strike >= unitFrom.battle.BattleDamages ? unitTo[0].ranking.strike : unitFrom.battle.BattleDamages;
            for (int i = 0; i < unitTo.Count; i++)
            {
                // Each target's strike ranking keeps the larger of its record and the destruct
                // damage at its slot.
                unitTo[i].ranking.strike = unitTo[i].ranking.strike >= (int)dcdmg[unitTo[i].location] ? unitTo[i].ranking.strike : (int)dcdmg[unitTo[i].location];
            }
            if (divTo.dominions == 0)
            {
                attack += unitFrom.battle.BattleDamages;
                score += unitFrom.battle.BattleDamages	* unitFrom.cost;
            }
            else
            {
                damage += unitFrom.battle.BattleDamages;
                score -= unitFrom.battle.BattleDamages	* unitFrom.cost;
            }
            HDDataSetDef.ENUMTAGLIFE life2 = HDDataSetDef.ENUMTAGLIFE.演出無し;
            if (unitFrom.DEATH)
            {
                life2 = HDDataSetDef.ENUMTAGLIFE.死亡演出;
                unitFrom.skills.skills.BattleJ018ExecCalc(divFrom, divFrom, unitFrom, new List<UnitData> { unitFrom });
                RecoveryExec(divFrom, unitFrom, unitFrom.battle.CalcJ018, "リカバリ", "J018");
                ac.scream = SetScream(unitFrom);
                unitTo[0].ranking.kill++;
                unitFrom.ranking.death++;
                // Here an attacker's death counts into resultNow[2] for the player side and into
                // resultNow[3] for the enemy side.
                if (divFrom.dominions == 0)
                {
                    force.resultNow[2]++;
                }
                else
                {
                    force.resultNow[3]++;
                }
                if (unitFrom.battle.Recoverys > 0)
                {
                    unitFrom.hp.now += unitFrom.battle.Recoverys;
                    ac.recovery = unitFrom.battle.Recoverys;
                    life2 = HDDataSetDef.ENUMTAGLIFE.再生演出;
                }
                else
                {
                    death++;
                }
            }
            ac.life = HDDataSetDef.STRTAGLIFE[(int)life2];
            unitFrom.battle.Death = unitFrom.DEATH;
            ac.unit.Add(divFrom.dominions);
            ac.unit.Add(unitFrom.location);
            if (CounterDmg == 0)
            {
                ac.panelDef.Remove("V007");
            }
            // Damage on the attacker is hidden in these cases when there was no counter and no
            // destruct damage; otherwise it is shown.
            if(unitTo[0].battle.CalcH104 > 1 ||
                unitTo[0].battle.CalcH106 > 0 ||
                unitFrom.skills.skills.GetSkillNameActiveCount("遠隔攻撃") > 0 && divTo.GetActiveSkills("遠隔無効") == 0 && dcdmg.Sum(a=>a) == 0 ||
                unitFrom.skills.skills.GetSkillNameActiveCount("次元斬撃") > 0 && dcdmg.Sum(a => a) == 0)
            {
                if (CounterDmg == 0 && dcdmg.Sum(a=>a) == 0)
                {
                    ac.viewDamage = false;
                }
                else
                {
                    ac.damage.Add(unitFrom.battle.BattleDamages);
                    ac.viewDamage = true;
                }
            }
            else
            {
                ac.damage.Add(unitFrom.battle.BattleDamages);
                ac.viewDamage = true;
            }
            ac.barrier = Destruct;
            // Attack-kind flags become panels: flag 5 shows both I001 and I002, and flag 2
            // replaces I006 with I010.
            if (unitFrom.battle.CheckAttackSkill[3])
            {
                ac.panelAtt.Add("I001");
            }
            if (unitFrom.battle.CheckAttackSkill[4])
            {
                ac.panelAtt.Add("I002");
            }
            if (unitFrom.battle.CheckAttackSkill[5])
            {
                ac.panelAtt.Add("I001");
                ac.panelAtt.Add("I002");
            }
            if (unitFrom.battle.CheckAttackSkill[6])
            {
                ac.panelAtt.Add("I004");
            }
            if (unitFrom.battle.CheckAttackSkill[7])
            {
                ac.panelAtt.Add("I019");
            }
            if (unitFrom.battle.CheckAttackSkill[0])
            {
                ac.panelAtt.Add("I005");
            }
            if (unitFrom.battle.CheckAttackSkill[1])
            {
                ac.panelAtt.Add("I006");
            }
            if (unitFrom.battle.CheckAttackSkill[2])
            {
                ac.panelAtt.Add("I010");
                ac.panelAtt.Remove("I006");
            }

            InitAllTimingSkillExecCalc();
            unitFrom.SetBattleStatusAll(divFrom, divTo);
            ac.status.Add(unitFrom.battle.HP);
            ac.status.Add(unitFrom.hp.max);
            ac.status.Add(unitFrom.POW);
            ac.status.Add(unitFrom.DEF);
            ac.status.Add(unitFrom.SPD);
            ac.status.Add(unitFrom.WIS);
            for (int i = 0; i < unitTo.Count; i++)
            {
                ac.target.Add(divTo.dominions * 10 + unitTo[i].location);
            }
            ac.effectA = unitFrom.unitDatas.effects[(int)UnitCode.effecttiming.攻撃時];
            ac.soundA = unitFrom.unitDatas.sounds[(int)UnitCode.soundtiming.攻撃時];
            ac.ailment = unitFrom.skills.skills.GetAilment();
            ac.effectD = unitTo[0].unitDatas.effects[(int)UnitCode.effecttiming.防御時];
            ac.soundD = unitTo[0].unitDatas.sounds[(int)UnitCode.soundtiming.防御時];
            ac.script.Add(unitFrom.id);
            ac.script.Add(SetAttackScript(unitFrom));
            // The friendly flag is sent once and then cleared.
            ac.friendly = unitFrom.battle.friendly;
            unitFrom.battle.friendly = false;
            tags.Add(ac.Encode());
            for (int i = 0; i < unitTo.Count; i++)
            {
                tags.Add(dc[i].Encode());
            }
            // After a death or an H104 change, statuses are resent for every attacking slot and
            // for the defending slots not already reported in this attack.
            if (death > 0 || H104)
            {
                H104 = false;
                SetH101();
                for (int i = 0; i < 6; i++)
                {
                    if (!damageOverHeal[i] && divTo.unit[i] != null)
                    {
                        UpdateCode wk = new UpdateCode();
                        wk.powered = divTo.dominions;
                        wk.unit = divTo.unit[i].location;
                        InitAllTimingSkillExecCalc();
                        divTo.unit[i].SetBattleStatusAll(divTo, divFrom);
                        wk.status.Add(divTo.unit[i].HP);
                        wk.status.Add(divTo.unit[i].hp.max);
                        wk.status.Add(divTo.unit[i].POW);
                        wk.status.Add(divTo.unit[i].DEF);
                        wk.status.Add(divTo.unit[i].SPD);
                        wk.status.Add(divTo.unit[i].WIS);
                        wk.ailment = divTo.unit[i].skills.skills.GetAilment();
                        tags.Add(wk.Encode());
                    }
                    if (divFrom.unit[i] != null)
                    {
                        UpdateCode wk = new UpdateCode();
                        wk.powered = divFrom.dominions;
                        wk.unit = divFrom.unit[i].location;
                        InitAllTimingSkillExecCalc();
                        divFrom.unit[i].SetBattleStatusAll(divFrom, divTo);
                        wk.status.Add(divFrom.unit[i].HP);
                        wk.status.Add(divFrom.unit[i].hp.max);
                        wk.status.Add(divFrom.unit[i].POW);
                        wk.status.Add(divFrom.unit[i].DEF);
                        wk.status.Add(divFrom.unit[i].SPD);
                        wk.status.Add(divFrom.unit[i].WIS);
                        wk.ailment = divFrom.unit[i].skills.skills.GetAilment();
                        tags.Add(wk.Encode());
                    }
                }
            }
            // Refresh and H001 field tags follow the attack tags in the returned list.
            SetRefreshTag();
            SetTagH001();
            return tags;
        }

        /// <summary>
        /// 0 for normal, 1 for critical, 2 for dead or revived; 2 takes priority.
        /// </summary>
        private string SetAttackScript(UnitData unit)
        {
            string code = "0";
            if (unit.battle.criticalDamageUP > 0)
            {
                code = "1";
            }
            if (unit.DEATH || (unit.DEATH == false && unit.battle.Recoverys > 0))
            {
                code = "2";
            }
            return code;
        }

        public int GetPowerH101()
        {
            return powerH101;
        }

        public int GetTargetH101()
        {
            return targetH101;
        }
        /// <summary>
        /// Sends one field tag per side: the H101 target gets powerH101 as fool and the other side
        /// 0.
        /// </summary>
        private void SetTagH001()
        {
            List<FieldCode> code = new List<FieldCode>() { new FieldCode(), new FieldCode() };

            for (int i = 0; i < 2; i++)
            {
                if (i == targetH101)
                {
                    code[i].powered = targetH101;
                    code[i].fool = powerH101;
                    tags.Add(code[i].Encode());
                }
                else
                {
                    // With no H101 target each tag carries its own side index; otherwise the
                    // non-target tag carries the other side's index.
                    code[i].powered = targetH101 != -1 ? (targetH101 == 0 ? 1 : 0) : i;
                    code[i].fool = 0;
                    tags.Add(code[i].Encode());
                }
            }

        }

        /// <summary>
        /// Reactivates skills on both sides. Unless any side passes CheckJ020, it compares GetH001
        /// and locks the side with the lower value by the difference. Example: 5 against 2 targets
        /// side 1 with power 3, and a tie clears the target to -1 and 0. When J020 applies, the
        /// previous target and power are left unchanged.
        /// </summary>
        public void SetH101()
        {
            List<int> hit001 = HDDataSetDef.SetInitialize<int>(battleDivision.Count, 0);
            DivisionData hdiv = null;

            //スキル実行状況セットアップ
            flgJ020 = false;
            for (int i = 0; i < battleDivision.Count; i++)
            {
                battleDivision[i].SetExecActiveAll();
                if (battleDivision[i].CheckJ020())
                {
                    flgJ020 = true;
                }
            }
            if (!flgJ020)
            {
                for (int i = 0; i < battleDivision.Count; i++)
                {
                    hit001[i] = battleDivision[i].GetH001();
                }
                if (hit001[0] > hit001[1])
                {
                    hdiv = battleDivision[1];
                    targetH101 = 1;
                    powerH101 = hit001[0] - hit001[1];
                }
                else if (hit001[0] < hit001[1])
                {
                    hdiv = battleDivision[0];
                    targetH101 = 0;
                    powerH101 = hit001[1] - hit001[0];
                }
                if (hdiv != null)
                {
                    hdiv.LockExecActiveBase(powerH101);
                }
                else
                {
                    targetH101 = -1;
                    powerH101 = 0;
                }
            }
        }

        /// <summary>
        /// Side under H101 (-1 for none) and the difference that locks it, both set by SetH101.
        /// </summary>
        public int targetH101 = -1;
        public int powerH101;

        /// <summary>
        /// Picks a scream sound by tribe. Later checks override earlier ones, so 女 beats 男, which
        /// beats 器, 獣, 竜 and 蟲; no match gives an empty string.
        /// </summary>
        private string SetScream(UnitData ud)
        {
            string ret = string.Empty;
            if (ud.tribe.IndexOf("蟲") != -1)
            {
                ret = "se/SE1001_scream06";
            }
            if (ud.tribe.IndexOf("竜") != -1)
            {
                ret = "se/SE1001_scream05";
            }
            if (ud.tribe.IndexOf("獣") != -1)
            {
                ret = "se/SE1001_scream04";
            }
            if (ud.tribe.IndexOf("器") != -1)
            {
                ret = "se/SE1001_scream03";
            }
            if (ud.tribe.IndexOf("男") != -1)
            {
                ret = "se/SE1001_scream02";
            }
            if (ud.tribe.IndexOf("女") != -1)
            {
                ret = "se/SE1001_scream01";
            }

            return ret;
        }
    }
}

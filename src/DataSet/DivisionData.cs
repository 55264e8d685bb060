/*
 * Models one division: up to six unit slots drawn from the shared player or enemy unit list in
 * GameDatas, plus its leader, tactic, map position, reinforcement counter, force and battle-time
 * working data. The divs array holds one entry per slot, and the unit property turns those entries
 * into UnitData references each time it is read, using the player list when dominion is 1 and the
 * enemy list otherwise. Formation methods such as SetUnit, RemoveUnit, ExchangeUnit, ShiftDivs and
 * SetLeader edit divs, then write division and location back into the units and refresh their
 * skills. Battle methods pick targets, route damage through the barrier, gather skill totals and
 * hand out experience, while field methods drive invasion progress and relocation. Most property
 * getters clamp their field into a fixed range and write the clamped value back, so reading a
 * property can change stored state.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using static HDDataSetDef;
using CoreSystem;
using SkillConfig;
using BattleSystem;

namespace DataSet {
[Serializable]
public class DivisionData : ICloneable, IHealControl {
    /// <summary>
    /// Source data set for non-player divisions; Set(DivisionDataSet) stores a clone of it, and
    /// relocation, SetRelocationCounter, AddInvasionRate and GetDominion read it back.
    /// </summary>
    [SerializeField]
    DivisionDataSet _enemyDivision;
    /// <summary>
    /// Created on first read, so the getter never returns null.
    /// </summary>
    public DivisionDataSet enemyDivision {
        get
        {
            if (_enemyDivision == null) {
                _enemyDivision = new DivisionDataSet();
            }
            return _enemyDivision;
        }
        set
        {
            _enemyDivision = value;
        }
    }
    [SerializeField]
    int _index;
    /// <summary>
    /// Clamped into NONINDEX..MAXINDEX on every read, and the clamped value is written back to
    /// _index; most numeric properties below follow this same read-clamp-store pattern with their
    /// own bounds.
    /// </summary>
    public int index {
        get
        {
            return _index = Math.Min(MAXINDEX, Math.Max(NONINDEX, _index));
        }
        set
        {
            _index = value;
        }
    }
    [SerializeField]
    int _listIndex;//選択しているunitのdivisioni内で対象となるIndexNo(リストの位置)
    public int listIndex {
        get
        {
            return _listIndex;
        }
        set
        {
            _listIndex = value;
        }
    }
    [SerializeField]
    string _unique;
    /// <summary>
    /// Reading replaces ASCII '=', '/' and ';' with their full-width forms, strips spaces and
    /// stores the result; a null name reads back as NULL. For example "A / B=C" reads as "A／B＝C".
    /// </summary>
    public string unique {
        get
        {
            return _unique = _unique != null ? _unique.Replace('=','＝').Replace('/', '／').Replace(';', '；').Replace(" ", string.Empty) : NULL;
        }
        set
        {
            _unique = value;
        }
    }
    [SerializeField]
    int _leader;
    /// <summary>
    /// Slot number of the leader within divs, not a unit index; formation code treats -1 and
    /// NONINDEX as no leader.
    /// </summary>
    public int leader {
        get
        {
            return _leader = Math.Min(MAXLEADER, Math.Max(NONLEADER, _leader));
        }
        set
        {
            _leader = value;
        }
    }
    /// <summary>
    /// Not serialized; only BackUpDivs and RestoreDivs use it, so a loaded division has no leader
    /// backup.
    /// </summary>
    [NonSerialized]
    int _leaderBack;
    public int leaderBack {
        get
        {
            return _leaderBack = Math.Min(MAXLEADER, Math.Max(NONLEADER, _leaderBack));
        }
        set
        {
            _leaderBack = value;
        }
    }
    [SerializeField]
    int _position;
    public int position {
        get
        {
            // While the reinforcement counter is non-zero, reading either position also resets
            // both position fields to NONPOSITION, so a division that is counting down has no map
            // position.
            if (_reinforcements != 0)
            {
                _position = NONPOSITION;
                _positionback = NONPOSITION;
            }
            return _position = Math.Min(MAXPOSITION, Math.Max(NONPOSITION, _position));
        }
        set
        {
            _position = value;
        }
    }
    [SerializeField]
    int _positionback;
    public int positionback {
        get
        {
            if (_reinforcements != 0)
            {
                _position = NONPOSITION;
                _positionback = NONPOSITION;
            }
            return _positionback = Math.Min(MAXPOSITION, Math.Max(NONPOSITION, _positionback));
        }
        set
        {
            _positionback = value;
        }
    }
    [SerializeField]
    int _move;
    /// <summary>
    /// move also steers SelectTacticsData: its sign picks how a tactic is chosen and its size is a
    /// percent chance.
    /// </summary>
    public int move {
        get
        {
            return _move = Math.Min(MAXMOVE, Math.Max(MINMOVE, _move));
        }
        set
        {
            _move = value;
        }
    }
    [SerializeField]
    int _reinforcements;
    public int reinforcements {
        get
        {
            // The getter clears only _position, while the setter with a non-zero value clears both
            // _position and _positionback.
            if (_reinforcements != 0)
            {
                _position = NONPOSITION;
            }
            return _reinforcements = Math.Min(MAXREINFORCEMENTS, Math.Max(NONREINFORCEMENTS, _reinforcements));
        }
        set
        {
            if (value != 0)
            {
                _position = NONPOSITION;
                _positionback = NONPOSITION;
            }
            _reinforcements = value;
        }
    }
    [SerializeField]
    int _target;
    /// <summary>
    /// GetTarget reads this value as a targeting type; SetSelectTargetComand keeps its low byte and
    /// stores a chosen slot above it.
    /// </summary>
    public int target {
        get
        {
            return _target = Math.Min(MAXTARGET, Math.Max(MINTARGET, _target));
        }
        set
        {
            _target = value;
        }
    }
    [SerializeField]
    int _dominion;
    /// <summary>
    /// 1 makes unit and unitdata use the player unit list; any other value uses the enemy list.
    /// </summary>
    public int dominion {
        get
        {
            return _dominion = Math.Min(MAXDOMINION, Math.Max(MINDOMINION, _dominion));
        }
        set
        {
            _dominion = value;
        }
    }
    public int dominions {
        get
        {
            // 0 when _dominion is 1 and 1 for any other value, e.g. _dominion 2 gives 1; skill and
            // status calls receive this value.
            return (_dominion != 1) ? 1 : 0;
        }
    }
    /// <summary>
    /// One entry per slot; a value of -1 or below marks an empty slot for CheckUnit. Formation
    /// methods store UnitData.index here, while the unit property uses the same value as a position
    /// in the side's list, so the two must agree for a slot to reach its unit.
    /// </summary>
    [SerializeField]
    int[] _divs;
    [SerializeField]
    public UnitData[] unit {
        get
        {
            // Builds a new six-entry array on every read, so loops that index unit[i] repeat the
            // lookup each time; the entries are the shared UnitData objects, so changes to a
            // unit's fields persist even though the array is thrown away. Empty slots stay null.
            UnitData[] unit = new UnitData[6];
            List<UnitData> lst = _dominion != 1 ? GameDatas.Instance.userData.UnitData.enemy : GameDatas.Instance.userData.UnitData.player;
            for (int i = 0; i < 6; i++)
            {
                if (_divs[i] != NONINDEX)
                {
                    unit[i] = lst[_divs[i]];
                }
            }
            return unit;
        }
    }
    public int[] divs {
        get
        {
            // Created on first read with DIVISIONDATA_DIVS entries, all NONINDEX, when missing.
            return _divs = _divs != null ? _divs : SetInitialize(DIVISIONDATA_DIVS, NONINDEX).ToArray();
        }
        set
        {
            _divs = value;
        }
    }
    [NonSerialized]
    int[] _divsBack;
    /// <summary>
    /// Slot snapshot for BackUpDivs and RestoreDivs; not serialized, so a loaded division starts
    /// with an all-NONINDEX backup.
    /// </summary>
    public int[] divsBack {
        get
        {
            return _divsBack = _divsBack != null ? _divsBack : SetInitialize(DIVISIONDATA_DIVS, NONINDEX).ToArray();
        }
        set
        {
            _divsBack = value;
        }
    }
    [SerializeField]
    List<SkillData> _trick;
    /// <summary>
    /// Holds clones of the leader unit's tricks; SetTrick, Set and GetTemp rebuild it and removing
    /// the leader empties it.
    /// </summary>
    public List<SkillData> trick {
        get
        {
            if (_trick == null)
            {
                _trick = new List<SkillData>();
            }
            return _trick;
        }
        set
        {
            _trick = value;
        }
    }
    [SerializeField]
    int _force;
    public int force {
        get
        {
            // A division with no occupied slot always reads MINFORCE, and that value is stored.
            if (CheckUnit() == 0)
            {
                _force = MINFORCE;
            }
            return _force = Math.Min(MAXFORCE, Math.Max(MINFORCE, _force));
        }
        set
        {
            _force = value;
        }
    }
    [NonSerialized]//保持しない
    int _barrier;
    /// <summary>
    /// Absorbs damage in SubHP and Sub1HP before units lose HP; ExecSkillD raises it and
    /// InitDividsionField zeroes it.
    /// </summary>
    public int barrier {
        get
        {
            return _barrier = Math.Min(MAXBARRIER, Math.Max(MINBARRIER, _barrier));
        }
        set
        {
            _barrier = value;
        }
    }
    [NonSerialized]//保持しない
    int _wall;
    /// <summary>
    /// Changed by ExecSkillD from the D001 and D002 totals and zeroed by InitDividsionField.
    /// </summary>
    public int wall {
        get
        {
            return _wall = Math.Min(MAXWALL, Math.Max(MINWALL, _wall));
        }
        set
        {
            _wall = value;
        }
    }
    [SerializeField]
    int _progress;
    public int progress {
        get
        {
            // Invasion progress; CheckMove uses it as a percent chance, AddInvasionRate raises it
            // and relocation sets it to MAXPROGRESS.
            return _progress = Math.Min(MAXPROGRESS, Math.Max(MINPROGRESS, _progress));
        }
        set
        {
            _progress = value;
        }
    }
    [SerializeField]
    int _strategy;
    public int strategy {
        get
        {
            return _strategy = Math.Min(MAXSTRATEGY, Math.Max(MINSTRATEGY, _strategy));
        }
        set
        {
            _strategy = value;
        }
    }
    [SerializeField]
    int _state;
    public int state {
        get
        {
            return _state = Math.Min(MAXSTATE, Math.Max(MINSTATE, _state));
        }
        set
        {
            _state = value;
        }
    }
    [SerializeField]
    bool _stage;
    public bool stage {
        get
        {
            return _stage;
        }
        set
        {
            _stage = value;
        }
    }
    [SerializeField]
    bool _enable;
    public bool enable {
        get
        {
            return _enable;
        }
        set
        {
            _enable = value;
        }
    }
    [SerializeField]
    List<string> _image1;
    public List<string> image1 {
        get
        {
            // Null entries are replaced in place with NULL; a missing list is created with
            // DIVISIONDATA_IMAGE1 NULL entries.
            if (_image1 != null)
            {
                for (int i = 0; i < _image1.Count; i++)
                {
                    _image1[i] = _image1[i] != null ? _image1[i] : NULL;
                }
            }
            else
            {
                _image1 = SetInitialize<string>(DIVISIONDATA_IMAGE1, NULL);
            }
            return _image1;
        }
        set
        {
            _image1 = value;
        }
    }
    [SerializeField]
    TacticalData _tactics;
    public TacticalData tactics {
        get
        {
            if (_tactics == null)
            {
                _tactics = new TacticalData();
            }
            // If user does not name an occupied slot, the stored tactic is discarded and replaced
            // with a new TacticalData, so emptying the user slot drops the tactic on the next
            // read.
            if (!CheckUnit(_tactics.user))
            {
                _tactics = new TacticalData();
            }
            return _tactics;
        }
        set
        {
            _tactics = value;
        }
    }
    [NonSerialized]//保持しない
    DivisionDataBattle _battle;
    public DivisionDataBattle battle {
        get
        {
            // Battle-time data that is not serialized; created on demand and replaced by
            // CreateBattle, Init or Clone.
            if (_battle == null)
            {
                _battle = new DivisionDataBattle();
            }
            return _battle;
        }
        set
        {
            _battle = value;
        }
    }
    public bool CheckActive {
        // True when the map position is not -1; because position resets while reinforcements is
        // non-zero, a division waiting to relocate is never active.
        get{ return (position != -1 ) ? true : false; }
    }
    //計略時
    public int WISALL {
        get
        {
            // Sums WIS over occupied slots with dead units included; HPALL and HPMAXALL below
            // follow the same rule with HP and MAXHP.
            int i = 0;
            for (int c = 0; c < divs.Length; c++)
            {
                i += CheckUnit(c) ? unit[c].WIS : 0;
            }
            return i;
        }
    }
    public int HPALL {
        get
        {
            int i = 0;
            for (int c = 0; c < divs.Length; c++)
            {
                i += CheckUnit(c) ? unit[c].HP : 0;
            }
            return i;
        }
    }
    public int HPMAXALL {
        get
        {
            int i = 0;
            for (int c = 0; c < divs.Length; c++)
            {
                i += CheckUnit(c) ? unit[c].MAXHP : 0;
            }
            return i;
        }
    }
    public Double WIS_T {
        get
        {
            // Only living units count. The square root of the WIS sum is capped at 25: a sum of
            // 400 gives 20, a sum of 900 gives 30 and is cut to 25.
            Double sum = (Double)0f;
            for (int h = 0; h < divs.Length; h++)
            {
                if (CheckAlive(h))
                {
                    sum += (double)unit[h].WIS;
                }
            }
            return (Double)((sum.Sqrt < 25d) ? sum.Sqrt : 25d);
        }
    }
    public GameData gamedata {
        get{ return GameDatas.Instance.userData.gameData; }
    }
    public List<UnitData> unitdata {
        get
        {
            if (_dominion == 1)
            {
                return GameDatas.Instance.userData.UnitData.player;
            }
            else
            {
                return GameDatas.Instance.userData.UnitData.enemy;
            }
        }
    }
    public FieldMapSaveSet fieldmap {
        get{ return GameDatas.Instance.userData.fieldMap; }
    }
    public List<TacticsDataSet> tacticsdata {
        get{ return GameDatas.Instance.userData.tacticsDatas; }
    }
    public int FORCEPOWER {
        get
        {
            // Sums UNITFORCE over occupied slots, dead units included.
            int i = 0;
            for (int c = 0; c < divs.Length; c++)
            {
                if (CheckUnit(c))
                {
                    i += unit[c].UNITFORCE;
                }
            }
            return i;
        }
    }
    public int TotalP010 {
        get
        {
            // Reading this property overwrites the division's own CalcP010 with the sum of the
            // living units' CalcP010, so it also refreshes that field.
            battle.CalcP010 = 0;
            for (int i = 0; i < divs.Length; i++)
            {
                if (CheckAlive(i))
                {
                    battle.CalcP010 += unit[i].battle.CalcP010;
                }
            }
            return battle.CalcP010;
        }
    }
    public DivisionData ()
    {
        Init();
    }
    public DivisionData (DivisionData dat)
    {
        Set(dat);
    }
    public DivisionData (DivisionDataSet dat)
    {
        Set(dat);
    }
    public void Init()
    {
        // Resets every field except _barrier, _wall and _leaderBack; RemoveUnit and Reset call it
        // and restore index themselves.
        _enemyDivision = new DivisionDataSet();
        _index = NONINDEX;
        _unique = NULL;
        _leader = NONLEADER;
        _position = NONPOSITION;
        _positionback = NONPOSITION;
        _move = MINMOVE;
        _reinforcements = MINREINFORCEMENTS;
        _target = MINTARGET;
        _dominion = MINDOMINION;
        _divs = SetInitialize(DIVISIONDATA_DIVS, NONINDEX).ToArray();
        _divsBack = SetInitialize(DIVISIONDATA_DIVS, NONINDEX).ToArray();
        _trick = SetInitialize<SkillData>(DIVISIONDATA_TRICK);
        _force = MINFORCE;
        _progress = MINPROGRESS;
        _strategy = MINSTRATEGY;
        _state = MINSTATE;
        _stage = false;
        _enable = false;
        _image1 = SetInitialize(DIVISIONDATA_IMAGE1, NULL);
        _tactics = new TacticalData();
        _battle = new DivisionDataBattle();
    }
    public void Set(DivisionData dat)
    {
        // Values are copied through the source's getters, so they arrive clamped; enemyDivision,
        // divs, image1, tactics and battle are copied, while the slot backup is reset instead.
        _enemyDivision = (DivisionDataSet)dat.enemyDivision.Clone();
        _index = dat.index;
        _unique = dat.unique;
        _leader = dat.leader;
        _position = dat.position;
        _positionback = dat.positionback;
        _move = dat.move;
        _reinforcements = dat.reinforcements;
        _target = dat.target;
        _dominion = dat.dominion;
        _divs = (int[])dat.divs.Clone();
        _divsBack = SetInitialize(DIVISIONDATA_DIVS, NONINDEX).ToArray();
        _trick = new List<SkillData>();
        // _dominion and _divs must already be copied at this point, because unit resolves the
        // leader's UnitData from them; the trick list is rebuilt from clones of that unit's
        // tricks, not taken from the source.
        if (leader != -1)
        {
            foreach (SkillData skillData in unit[leader].trick)
            {
                _trick.Add((SkillData)skillData.Clone());
            }
        }
        _force = dat.force;
        _progress = dat.progress;
        _strategy = dat.strategy;
        _state = dat.state;
        _stage = dat.stage;
        _enable = dat.enable;
        _image1 = new List<string>(dat.image1);
        _tactics = (TacticalData)dat.tactics.Clone();
        _battle = (DivisionDataBattle)dat.battle.Clone();
        // Writes this division's index and each slot number back into the shared units.
        SetUnitDivision();
    }
    public void SetTemp(DivisionDataTemp dat)
    {
        // Copies the editable subset (name, leader, target, slots, strategy, state, tactic) into a
        // DivisionDataTemp; GetTemp reads the same subset back.
        dat.unique = _unique;
        dat.leader = _leader;
        dat.target = _target;
        dat.divs = (int[])_divs.Clone();
        dat.strategy = _strategy;
        dat.state = _state;
        dat.tactics = (TacticalData)_tactics.Clone();
    }
    public void GetTemp(DivisionDataTemp dat)
    {
        _unique = dat.unique;
        _leader = dat.leader;
        _target = dat.target;
        _divs = (int[])dat.divs.Clone();
        // Tricks are rebuilt from the restored leader's unit, looked up with the current
        // _dominion, and force is set to 0 instead of restored.
        _trick = new List<SkillData>();
        if (_leader != -1){
            foreach (SkillData skillData in unit[_leader].trick)
            {
                _trick.Add((SkillData)skillData.Clone());
            }
        }
        _force = 0;
        _strategy = dat.strategy;
        _state = dat.state;
        _tactics = (TacticalData)dat.tactics.Clone();
        SetUnitDivision();
    }
    public bool Test (DivisionData dat)
    {
        // Returns true when any compared field or any of the six summed stats from GetStatusAll
        // differ, and false when all match; position, move, tactics and battle data are not
        // compared.
        List<int> bfd = GetStatusAll().ToList<int>();
        List<int> rdd = dat.GetStatusAll().ToList<int>();
        if(
        _index != dat.index ||
        _unique != dat.unique ||
        _leader != dat.leader ||
        _dominion != dat.dominion ||
        _divs[0] != dat.divs[0] ||
        _divs[1] != dat.divs[1] ||
        _divs[2] != dat.divs[2] ||
        _divs[3] != dat.divs[3] ||
        _divs[4] != dat.divs[4] ||
        _divs[5] != dat.divs[5] ||
        _force != dat.force ||
        _stage != dat.stage ||
        _enable != dat.enable ||
        bfd[0] != rdd[0] ||
        bfd[1] != rdd[1] ||
        bfd[2] != rdd[2] ||
        bfd[3] != rdd[3] ||
        bfd[4] != rdd[4] ||
        bfd[5] != rdd[5]
        )
        {
            return true;
        }
        return false;
    }
    public void Set (DivisionDataSet dat)
    {
        // Only a source whose dominion is not 1 is kept as enemyDivision.
        if (dat.dominion != 1)
        {
            _enemyDivision = (DivisionDataSet)dat.Clone();
        }
        _index = dat.index;
        _unique = dat.unique;
        _leader = dat.leader;
        // The division starts off the map with target 0, strategy 0 and a new tactic, enabled and
        // on stage; state comes from the set's role.
        _position = -1;
        _positionback = -1;
        _move = dat.move;
        _reinforcements = dat.reinforcements;
        _target = 0;
        _dominion = dat.dominion;
        _divs = SetInitialize(DIVISIONDATA_DIVS, NONINDEX).ToArray();
        for (int i = 0; i < 6; i++)
        {
            // Each slot is filled by searching the enemy unit list for the unit whose division
            // equals this index and whose location equals the slot; FindIndex gives -1 when none
            // matches, which leaves the slot empty.
            _divs[i] = GameDatas.Instance.userData.UnitData.enemy.FindIndex(a => a.division == _index && a.location == i);
        }
        _force = dat.force;
        _progress = dat.progress;
        _strategy = 0;
        _state = dat.role;
        _stage = true;
        _enable = true;
        _image1 = new List<string>(dat.image1);
        _tactics = new TacticalData();
        _battle = new DivisionDataBattle();
        SetUnitDivision();
    }
    public void SetBattleHPAll()
    {
        // These HP loops skip empty slots through CheckUnit only, so dead units are included.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].SetBattleHP();
            }
        }
    }
    public void ClearBattleHPAll()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].ClearBattleHP();
            }
        }
    }
    public int GetHealthCost(float per)
    {
        // Sums each occupied unit's cost for the given ratio; GetHealthCost2 below leaves out
        // units on standby.
        int i = 0;
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h))
            {
                i += unit[h].GetHealthCost(per);
            }
        }
        return i;
    }
    public int GetHealthCost2(float per)
    {
        int i = 0;
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h) && !unit[h].IsStandBy)
            {
                i += unit[h].GetHealthCost(per);
            }
        }
        return i;
    }
    public void Heal(int unitArrayNo, float per)
    {
        if (CheckUnit(unitArrayNo))
        {
            unit[unitArrayNo].hp.Heal(per);
        }
    }
    public void Heal(float per)
    {
        // Walks all six entries; Heal(int, float) skips empty slots.
        for (int i = 0; i < unit.Length; i++)
        {
            Heal(i, per);
        }
    }
    public void Heal2(float per)
    {
        // Heals only units that exist and are not on standby.
        for (int i = 0; i < unit.Length; i++)
        {
            if (unit[i] != null && !unit[i].IsStandBy)
            {
                Heal(i, per);
            }
        }
    }
    public bool CheckMove ()
    {
        bool flg = false;
        // Only a division whose first occupied unit has standby 0 can move; an empty division
        // reads -1 and never moves. Random.Range(0, 100) returns 0 to 99, so progress 30 moves on
        // 30 of 100 rolls, and a move halves progress to 15.
        if (GetStandby() == 0)
        {
            if (progress > UnityEngine.Random.Range(0,100))
            {
                flg = true;
            }
            if (flg)
            {
                HalfInvasionRate();
            }
        }
        return flg;
    }
    public void BTL_TrickInit()
    {
        battle.trick.Init(this);
    }
    public List<string> BTL_TrickSkillExecCalc(DivisionData defdd, SkillBase.SkillTiming tm)
    {
        return battle.trick.TrickSkillExecCalc(tm, this, defdd);
    }
    public int BTL_CalcTrickSkillPower(List<string> idlst, int divval)
    {
        // Adds the power of every matching trick skill held by living units, then scales by
        // divval: with divval 30 a total of 75 gives 2 and a total of 20 gives 1.
        List<SkillBase> sklst = new List<SkillBase>();
        int pow = 0;
        int rtn;
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckAlive(i))
            {
                sklst.AddRange(unit[i].skills.skills.TrickSkillCount(idlst));
            }
        }
        foreach (var item in sklst)
        {
            pow += item.power;
        }
        // divval 0 returns 0 before any division; a total equal to or below divval returns 1.
        if (divval == 0)
        {
            return 0;
        }
        if (pow > divval)
        {
            rtn = (int)(pow / divval);
        }
        else
        {
            rtn = 1;
        }
        return rtn;
    }
    /// <summary>
    /// Holds the skills collected for one id group; SetInitialize creates one holder per group.
    /// </summary>
    private class CalcTrickSkillList {
        public List<SkillBase> sblst;
        public CalcTrickSkillList()
        {
            sblst = new List<SkillBase>();
        }
    }
    public int BTL_CalcTrickSkillPower()
    {
        // For every occupied unit, dead ones included, the trick skills of each STRF001007 group
        // are collected into that group's own list and their power summed below.
        List<CalcTrickSkillList> ctsblst = SetInitialize<CalcTrickSkillList>(STRF001007.Count);
        List<int> powlst = SetInitialize(STRF001007.Count, 0);
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                for (int j = 0; j < STRF001007.Count; j++)
                {
                    ctsblst[j].sblst.AddRange(unit[i].skills.skills.TrickSkillCount(STRF001007[j]));
                }
            }
        }
        for (int j = 0; j < STRF001007.Count; j++)
        {
            foreach (var item in ctsblst[j].sblst)
            {
                powlst[j] += item.power;
            }
        }
        // Groups 0, 1, 5 and 6 give one point per 30 power and groups 2 to 4 one per 10, each with
        // integer division: totals of 35 and 25 give 1 + 2 = 3. STRF001007 needs at least seven
        // groups, and the result is never below 1.
        int rtn = (int)((powlst[0] + powlst[1] + powlst[5] + powlst[6]) / 30 + (powlst[2] + powlst[3] + powlst[4]) / 10);
        return rtn > 0 ? rtn : 1;
    }
    public List<int> BTL_CalcTrickSkillT039()
    {
        List<CalcTrickSkillList> ctsblst = SetInitialize<CalcTrickSkillList>(STRT039.Count);
        // Returns a histogram with ITEMRARECOUNT buckets where a skill of power p adds one to
        // bucket p-1.
        List<int> rtnlst = SetInitialize(ITEMRARECOUNT, 0);
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                for (int j = 0; j < STRT039.Count; j++)
                {
                    ctsblst[j].sblst.AddRange(unit[i].skills.skills.TrickSkillCount(STRT039[j]));
                }
            }
        }
        for (int j = 0; j < STRT039.Count; j++)
        {
            foreach (var item in ctsblst[j].sblst)
            {
                // Only powers below ITEMRARECOUNT are counted; with 5 buckets, a power of 5 or
                // more is skipped.
                if (item.power < rtnlst.Count)
                {
                    rtnlst[item.power - 1]++;
                }
            }
        }
        return rtnlst;
    }
    public void TrickAbilityInit()
    {
        // Gives the division and every occupied unit a new empty list; TrickAbilityAdd then
        // appends the same AbilityTrick object to all of them, so this must run first.
        battle.trickAbility = new List<AbilityTrick>();
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].battle.trickAbility = new List<AbilityTrick>();
            }
        }
    }
    public void TrickAbilityAdd(AbilityTrick ab)
    {
        battle.trickAbility.Add(ab);
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].battle.trickAbility.Add(ab);
            }
        }
    }
    public void SetTrick()
    {
        // Replaces the trick list with clones of the leader unit's tricks; leader must name an
        // occupied slot.
        _trick = new List<SkillData>();
        foreach (SkillData item in unit[leader].trick)
        {
            _trick.Add((SkillData)item.Clone());
        }
    }
    public SkillData GetTrick()
    {
        // Returns the leader unit's first trick object itself, not a clone; null when there is no
        // leader.
        if (leader == -1)
        {
            return null;
        }
        return unit[leader].trick[0];
    }
    public object Clone ()
    {
        // MemberwiseClone shares every reference field; divs, image1, tactics and battle are then
        // copied, while enemyDivision, the trick list and the slot backup stay shared with the
        // original.
        DivisionData cloneDat = (DivisionData)this.MemberwiseClone();
        cloneDat._divs = (int[])_divs.Clone();
        cloneDat._image1 = new List<string>(_image1);
        cloneDat._tactics = (TacticalData)_tactics.Clone();
        cloneDat._battle = (DivisionDataBattle)battle.Clone();
        return cloneDat;
    }
    public AbilityTrick GetTrickAbility ()
    {
        // Accumulates POW, DEF, SPD, WIS and HP of every occupied unit and passes 6 to DivAll
        // whatever the number of occupied slots.
        AbilityTrick abt = new AbilityTrick();
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h))
            {
                abt.AddAll(unit[h].POW, unit[h].DEF, unit[h].SPD, unit[h].WIS, unit[h].HP);
            }
        }
        abt.DivAll(6);
        return abt;
    }
    public List<int> GetStatusAll ()
    {
        // Adds each occupied unit's six GetStatus values position by position.
        List<int> sts = SetInitialize(6, 0);
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h))
            {
                List<int> ud = unit[h].GetStatus();
                for (int i = 0; i < sts.Count; i++)
                {
                    sts[i] += ud[i];
                }
            }
        }
        return sts;
    }
    public int SubHP(int idx, int damage)
    {
        // The barrier absorbs damage first and the return value is the absorbed amount. Barrier 30
        // and damage 50: the unit loses 20, the barrier drops to 0 and 30 is returned. Barrier 60
        // and damage 50: the barrier becomes 10, the unit is untouched and 50 is returned.
        int a = 0;
        if (damage > 0)
        {
            if (barrier < damage)
            {
                a = barrier;
                unit[idx].hp.now -= damage - barrier;
                barrier = 0;
                if (unit[idx].DEATH)
                {
                    // When the hit kills the unit, skills it placed on the other units of this
                    // division are removed; divs[idx] is the unit's own index value.
                    RemoveDeathUnitSkill(divs[idx], -1);//死んだ場合にsetされているスキルを削除する
                }
            }
            else
            {
                a = damage;
                barrier -= damage;
            }
        }
        else
        {
            // Zero or negative damage skips the barrier and goes straight into hp.now, so a
            // negative value raises it, and 0 is returned.
            unit[idx].hp.now -= damage;
        }
        return a;
    }
    public int Sub1HP(int idx, int damage)
    {
        // Same barrier rule as SubHP, but the HP loss goes through hp.Sub1 and no skill cleanup
        // runs on death.
        int a = 0;
        if (damage > 0)
        {
            if (barrier < damage)
            {
                a = barrier;
                unit[idx].hp.Sub1(damage - barrier);
                barrier = 0;
            }
            else
            {
                a = damage;
                barrier -= damage;
            }
        }
        else
        {
            unit[idx].hp.now -= damage;
        }
        return a;
    }
    public void BTL_InitCalcL1M1N1()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].BTL_InitCalcL1M1N1();
            }
        }
    }
    public void BTL_InitCalcCE()
    {
        // Resets the C, E and K calculations, continuation damage and recovery for every occupied
        // unit.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].BTL_InitCalcC();
                unit[i].BTL_InitCalcE();
                unit[i].BTL_InitCalcK();
                unit[i].BTL_InitContinuationDamages();
                unit[i].BTL_InitRecovery();
            }
        }
    }
    public void BTL_BackUpHPNowAll()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].BTL_BackUpHPNow();
            }
        }
    }
    public void BackUpDivs()
    {
        // Copies the current slots and leader into the unserialized backup that RestoreDivs puts
        // back.
        for (int i = 0; i < divs.Length; i++)
        {
            divsBack[i] = divs[i];
        }
        leaderBack = leader;
    }
    public void RestoreDivs()
    {
        // The tactic user is remapped before the slots are restored, while unit still reads the
        // current slots: the loop finds the backup slot holding the user's unit index. If no
        // backup slot matches, tactics.user stays as it is.
        if (tactics.index > NONINDEX)
        {
            for (int i = 0; i < divs.Length; i++)
            {
                if (unit[tactics.user].index == divsBack[i])
                {
                    tactics.user = i;
                    break;
                }
            }
        }
        for (int j = 0; j < divs.Length; j++)
        {
            divs[j] = divsBack[j];
        }
        leader = leaderBack;
    }
    public void ShiftDivs (int shift)
    {
        // Rotates slots forward by shift modulo DIVISIONDATA_DIVS; zero, whole multiples and
        // negative shifts change nothing because the remainder is not above 0. With six slots and
        // shift 2, old slot 0 moves to 2 and old slot 4 to 0.
        int i = shift % DIVISIONDATA_DIVS;
        bool f = false, g = false;
        if (i > 0)
        {
            // Copy of the old slots, so writing into divs during the rotation never reads an
            // already moved value.
            List<int> bfd = SetInitialize(6, -1);
            for (int j = 0; j < DIVISIONDATA_DIVS; j++)
            {
                bfd[j] = divs[j];
            }
            for (int j = 0; j < DIVISIONDATA_DIVS; j++)
            {
                divs[i] = bfd[j];
                // f and g let leader and tactics.user move only once; without them a later j equal
                // to the new slot number would move them again.
                if (!f && leader == j)
                {
                    leader = i;
                    f = true;
                }
                if (tactics.index > NONINDEX && !g && tactics.user == j)
                {
                    tactics.user = i;
                    g = true;
                }
                i = ((i + 1) < DIVISIONDATA_DIVS) ? (i + 1) : 0;
            }
            // Units take their new slot numbers as location.
            SetUnitLocation();
        }
    }
    public void SetUnitLocation ()
    {
        // Updates location only; SetUnitDivision below also writes this division's index into each
        // unit.
        for (int h = 0; h < unit.Length; h++)
        {
            if (CheckUnit(h))
            {
                unit[h].location = h;
            }
        }
    }
    public void SetUnitDivision ()
    {
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h))
            {
                unit[h].division = index;
                unit[h].location = h;
            }
        }
    }
    public void SetUnit (int divsIndex, int unitIndex)
    {
        // Looks the unit up by its index field in this side's list; nothing happens if it is not
        // found.
        UnitData ud = unitdata.Find(a => a.index == unitIndex);
        if(ud != null)
        {
            SetUnit(divsIndex, ud);
        }
    }
    public void SetUnit (int divsIndex, UnitData ud)
    {
        // An occupied slot is cleared first without resetting the division, so the previous unit
        // is detached and its skills on others are removed.
        if(CheckUnit(divsIndex))
        {
            //異常値対策
            RemoveUnit(divsIndex, false);
        }
        // The stored value is the unit's index field, which unit then reads as a list position.
        divs[divsIndex] = ud.index;
        SetUnitDivision();
        // Base skills are set with dominions, 0 when _dominion is 1 and 1 otherwise.
        unit[divsIndex].SetBaseSkill(ud.unitDatas, dominions);
    }
    public void SetUnitPlayer (int divsIndex, UnitData ud)
    {
        if(CheckUnit(divsIndex))
        {
            //異常値対策
            RemoveUnit(divsIndex, false);
        }
        // dominion is forced to 1 before the slot is written so unit resolves through the player
        // list, and base skills are set with 0.
        dominion = 1;
        divs[divsIndex] = ud.index;
        SetUnitDivision();
        unit[divsIndex].SetBaseSkill(ud.unitDatas, 0);
    }
    public void SetUnitPlayerEx (int divsIndex, UnitData ud)
    {
        // Places a player unit in this slot; when the unit came from another player division and
        // this slot was occupied, the displaced unit moves into the vacated slot there. Example:
        // unit A at division 2 slot 4 and unit B in slot 1 here end with A in slot 1 here and B in
        // slot 4 of division 2.
        int bdatidx = -1;
        int bdatloc = -1;
        int bdatdiv = -1;
        int blead = leader;

        //他の編成で使用されていれば部隊と位置を回収
        if (ud.division != -1)
        {
            // Division and location are read before SetUnitDivision below overwrites them; the
            // source division then picks a new leader and loses its force if none is left.
            bdatdiv = ud.division;
            bdatloc = ud.location;
            DivisionData dd = GameDatas.Instance.userData.Divisions.player[bdatdiv];
            dd.RemoveUnit(ud.location, false);
            dd.AutoLeaderSet();
            dominion = 1;
            if (dd.leader == -1)
            {
                dd.ClearForce();
            }
        }
        //編成済みスロットに【有】
        if (CheckUnit(divsIndex))
        {
            // Remembers the displaced unit's index for the swap below.
            bdatidx = unit[divsIndex].index;
            RemoveUnit(divsIndex, false);
            dominion = 1;
        }
        divs[divsIndex] = ud.index;
        SetUnitDivision();
        unit[divsIndex].SetBaseSkill(ud.unitDatas, 0);
        // RemoveUnit cleared leader if this slot held it, so blead gives leadership to the new
        // unit, which may cost force through SubForce; a division with no leader at all gets one
        // from AutoLeaderSet.
        if (blead == divsIndex)
        {
            SetLeader(divsIndex);
        }
        else if (blead == NONINDEX)
        {
            AutoLeaderSet();
        }
        // The swap back runs only when both a source division and a displaced unit exist;
        // otherwise the vacated slot there stays empty.
        if (bdatdiv != -1 && bdatidx != -1)
        {
            DivisionData dd = GameDatas.Instance.userData.Divisions.player[bdatdiv];
            dd.divs[bdatloc] = bdatidx;
            dd.SetUnitDivision();
            dd.unit[bdatloc].SetBaseSkill(dd.unit[bdatloc].unitDatas, 0);
            dd.AutoLeaderSet();
            if (dd.leader == -1)
            {
                dd.ClearForce();
            }
        }
    }
    public void ExchangeUnit (int divsIndex0, int divsIndex1)
    {
        int a, b;
        int tbf;
        // Swaps two slots and makes tactics.user and leader follow their units; equal slots or -1
        // do nothing. Base skills are refreshed for both slots and units get their new locations.
        if (divsIndex0 != divsIndex1 && divsIndex0 != -1 && divsIndex1 != -1)
        {
            a = tactics.user;
            if (a == divsIndex0)
            {
                tactics.user = divsIndex1;
            }
            else if (a == divsIndex1)
            {
                tactics.user = divsIndex0;
            }
            tbf = divs[divsIndex0];
            divs[divsIndex0] = divs[divsIndex1];
            divs[divsIndex1] = tbf;
            b = leader;
            if (b == divsIndex0)
            {
                leader = divsIndex1;
            }
            else if (b == divsIndex1)
            {
                leader = divsIndex0;
            }
            if (unit[divsIndex0] != null)
            {
                unit[divsIndex0].SetBaseSkill(unit[divsIndex0].unitDatas, dominions);
            }
            if (unit[divsIndex1] != null)
            {
                unit[divsIndex1].SetBaseSkill(unit[divsIndex1].unitDatas, dominions);
            }
            SetUnitDivision();
        }
    }
    public void RemoveDeathUnitSkill (int unitIndex, int divIndex)
    {
        // divIndex -1 means this division's own index. Every other occupied unit deletes the
        // skills keyed by this unit index and division.
        int ddi = divIndex != -1 ? divIndex : index;
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i) && divs[i] != unitIndex)
            {
                unit[i].skills.skills.Del(unitIndex, ddi);
            }
        }
    }
    public void AutoLeaderSet ()
    {
        // Keeps an existing leader; otherwise the first occupied slot becomes leader through
        // SetLeader, which may cost force.
        if (leader != -1)
        {
            return;
        }
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                SetLeader(i);
                break;
            }
        }
    }
    public bool SetLeaderSkill ()
    {
        // With an occupied leader slot, refreshes the leader's base skills, applies its leader
        // skill, copies its tricks and returns true; otherwise leader is reset to NONINDEX and
        // false is returned.
        if (CheckUnit(leader))
        {
            if (leader > NONINDEX)
            {
                unit[leader].SetBaseSkill(unit[leader].unitDatas, dominions);
            }
            unit[leader].SetLeaderSkill(dominions);
            SetTrick();
            return true;
        }
        leader = NONINDEX;
        return false;
    }
    public void SetLeader (int i)
    {
        // Empty slots are ignored; force is deducted only when the leader skill was applied.
        if (CheckUnit(i))
        {
            leader = i;
            if (SetLeaderSkill())
            {
                SubForce();
            }
        }
    }
    public void SetLeader(int i, bool subForceFlg)
    {
        // Same as SetLeader(int), but the force deduction is skipped when subForceFlg is false.
        if (CheckUnit(i))
        {
            leader = i;
            if (SetLeaderSkill() && subForceFlg)
            {
                SubForce();
            }
        }
    }
    public void SubForce ()
    {
        // Deducts FORCEEXCHANGELEADER only while flag 154 equals 1; the force getter clamps the
        // result when it is read.
        if (GameDatas.Instance.userData.Flags[154] == 1)
        {
            force -= FORCEEXCHANGELEADER;
        }
    }
    public int RemoveUnit(int divsIndex)
    {
        // Removes with division reset; if a unit was removed and no leader remains, the first
        // remaining unit becomes leader.
        int ret = RemoveUnit(divsIndex, true);
        if (ret > NONINDEX && leader == NONINDEX)
            AutoLeaderSet();
        return ret;
    }
    //Removeした場合、divは対象部隊以外に入りこむ
    public int RemoveUnit(int divsIndex, bool initFlg)
    {
        // Returns the removed slot's divs value, or NONINDEX when the slot was empty.
        int ret = NONINDEX;
        UnitData ud = null;
        if (CheckUnit(divsIndex))
        {
            ret = divs[divsIndex];
            // Skills this unit placed on others are removed, it is detached from the division and
            // its own base skills are reset.
            RemoveDeathUnitSkill(divs[divsIndex], index);
            ud = unit[divsIndex];
            ud.division = NONDIVISION;
            ud.SetBaseSkill(ud.unitDatas, dominions);
            divs[divsIndex] = NONINDEX;
            // Removing the leader also empties the trick list; removing the tactic user clears the
            // tactic and deletes its skills.
            if (leader == divsIndex)
            {
                leader = -1;
                _trick = SetInitialize<SkillData>(DIVISIONDATA_TRICK);
            }
            if (tactics.user == divsIndex)
            {
                ClearTacticsData();
            }
        }
        //ユニットが部隊に編成されてない場合
        if (initFlg && CheckUnit() == 0)
        {
            int ddi = index;
            Init();
            index = ddi;
        }
        return ret;
    }
    public int RemovePlayerUnit(int divsIndex)
    {
        // timing and permanency are read before RemoveUnit, which can clear or re-initialise
        // tactics, and written back afterwards; dominion is set back to 1 because Init resets it
        // to MINDOMINION.
        int tim = tactics.timing;
        bool per = tactics.permanency;
        int ret = RemoveUnit(divsIndex);
        dominion = 1;
        tactics.timing = tim;
        tactics.permanency = per;
        return ret;
    }
    public void Reset ()
    {
        // Each removal can already reset the division when the last unit goes; Init runs again
        // afterwards either way, keeping index.
        for (int i = 0; i < divs.Length; i++)
        {
            RemoveUnit(i);
        }
        int bfd = index;
        Init();
        index = bfd;
    }
    public int CheckUnit()
    {
        // Counts occupied slots, dead units included.
        int j = 0;
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                j++;
            }
        }
        return j;
    }
    public bool CheckUnit (int idx)
    {
        // A slot counts as occupied only when the index is in range, its divs value is not
        // negative and the resolved UnitData is not null; each call rebuilds the unit array.
        if (idx <= -1 || idx >= divs.Length || divs[idx] <= -1 || idx >= unit.Length || unit[idx] == null)
        {
            return false;
        }
        return true;
    }
    public bool CheckDivision ()
    {
        return (leader == -1) ? false : true;
    }
    public int GetDominion ()
    {
        // enemyDivision is read through its getter, which creates an empty set when missing.
        if (enemyDivision == null)
        {
            return 0;
        }
        return enemyDivision.dominion;
    }
    public void Full(int unitArrayNo)
    {
        if (CheckUnit(unitArrayNo))
        {
            unit[unitArrayNo].hp.Full();
        }
    }
    public void FullAll()
    {
        for (int i = 0; i < unit.Length; i++)
        {
            Full(i);
        }
    }
    public void HP1All()
    {
        // Sets HP to 1 for every occupied unit at 0 or below; HP0All sets such units to exactly 0.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i) && unit[i].HP <= 0)
            {
                unit[i].hp.SetNow1();
            }
        }
    }
    public void HP0All()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i) && unit[i].HP <= 0)
            {
                unit[i].hp.SetNow0();
            }
        }
    }
    public int AttackTarget (int selectTarget)
    {
        // 1 returns the leader slot; 2 the slot with the highest cost, the earlier slot winning
        // ties; any other value the slot with the lowest DEF times HP, again the earlier slot on
        // ties. Case 2 and the default walk all six entries.
        switch (selectTarget)
        {
            case 1:
                return leader;
            case 2:
                return unit.Select((dat, idx) => (new aa<int, UnitData>(idx, dat))).Aggregate((max, src) => (max.dat.cost < src.dat.cost) ? src : max).idx;
            default:
                return unit.Select((dat, idx) => (new aa<int, UnitData>(idx, dat))).Aggregate((min, src) => ((min.dat.DEF * min.dat.HP) > (src.dat.DEF * src.dat.HP)) ? src : min).idx;
        }
    }
    public List<Float> GetDivsWisHPTotalHPMax()
    {
        // Returns the WIS, HP and MAXHP totals over occupied slots, in that order.
        List<Float> ret = new List<Float>(){(Float)0f, (Float)0f, (Float)0f};
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                ret[0] += (float)unit[i].WIS;
                ret[1] += (float)unit[i].HP;
                ret[2] += (float)unit[i].MAXHP;
            }
        }
        return ret;
    }
    public bool CheckRelocationRandom ()
    {
        // Returns true in every case, so SubRelocationCounter relocates whenever its counter
        // condition holds.
        return true;
    }
    public void ClearForce ()
    {
        force = MINFORCE;
    }
    public void RestartForce ()
    {
        // Force scales with the sum of both difficulty values: difficulty 2 and difficulty2 1 give
        // three times RESTARTFORCE.
        force = RESTARTFORCE * (gamedata.difficulty + gamedata.difficulty2);
    }
    public void SubRelocationCounter ()
    {
        // Nothing happens when difficulty is 0 or below and the source set has no reinforcement
        // count.
        if (gamedata.difficulty <= 0 && enemyDivision.reinforcements <= NONREINFORCEMENTS)
        {
            return;
        }
        // Relocation fires when the counter reaches CHECKREINFORCEMENTS or sits at
        // MINREINFORCEMENTS while off the map: the counter is reset, the leader taken from the
        // source set, standby cleared, progress maxed and all units healed. A division with
        // dominions 0 loses its force, others restart it; otherwise a positive counter counts down
        // by one.
        if (reinforcements == CHECKREINFORCEMENTS || (reinforcements == MINREINFORCEMENTS && !CheckActive)) {
            if (CheckRelocationRandom())
            {
                reinforcements = MINREINFORCEMENTS;
                leader = enemyDivision.leader;
                ClearStandby();
                SetInvasionRateMax();
                FullAll();
                if (dominions == 0)
                {
                    ClearForce();
                }
                else
                {
                    RestartForce();
                }
            }
        }
        else if (reinforcements > 0)
        {
            reinforcements--;
        }
    }
    public List<int> GetVacancy (int dominion)
    {
        // Lists map base positions owned by the given dominion that have at least one empty corps
        // entry (-1); each base appears once.
        List<int> ret = new List<int>();
        for (int i = 0; i < fieldmap.mapBase.Count; i++)
        {
            if (fieldmap.mapBase[i].dominion == dominion)
            {
                for (int j = 0; j < fieldmap.mapBase[i].corps.Length; j++)
                {
                    if (fieldmap.mapBase[i].corps[j] == -1)
                    {
                        ret.Add(i);
                        break;
                    }
                }
            }
        }
        return ret;
    }
    public bool CheckAllDeath ()
    {
        // True when no non-null unit is alive, so an empty division also counts as all dead.
        return unit.ToList().FindIndex(a => a != null && !a.DEATH) <= -1;
    }
    public int CheckAlive ()
    {
        int i = 0;
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h))
            {
                i += unit[h].DEATH ? 0 : 1;
            }
        }
        return i;
    }
    public bool CheckAlive (int idx)
    {
        if (!CheckUnit(idx) || unit[idx].DEATH)
        {
            return false;
        }
        return true;
    }
    public bool CheckDeath(int idx)
    {
        if (!CheckUnit(idx) || !unit[idx].DEATH)
        {
            return false;
        }
        return true;
    }
    public int CheckDeath ()
    {
        int i = 0;
        for (int h = 0; h < divs.Length; h++)
        {
            i += CheckDeath(h) ? 1 : 0;
        }
        return i;
    }
    public int GetDivsIndex (int unitIndex)
    {
        int ret = -1;
        for (int i = 0; i < divs.Length; i++)
        {
            if (divs[i] == unitIndex)
            {
                ret = i;
                break;
            }
        }
        return ret;
    }
    public void AllBattleCalcTimingSkillExecCalc()
    {
        for (int i = 0; i < unit.Length; i++)
        {
            if(CheckAlive(i))
            {
                unit[i].battle.ClearH();
                unit[i].battle.ClearH2();
                unit[i].battle.ClearJ();
                unit[i].skills.skills.BattleCalcTimingSkillExecCalc(this, this, unit[i]);
            }
        }
    }
    private int ChangeTarget(int targetNo)
    {
        // A target in slots 3 to 5 is redirected to the slot three lower. If that unit is not
        // alive, two other slots in 0 to 2 are tried: from 0 it tries 1 then 2, from 1 it tries 0
        // then 2, from 2 it tries 1 then 0. If none is alive the original target is kept; targets
        // 0 to 2 are returned unchanged.
        int newTarget = targetNo;
        bool f = false;
        if (targetNo > 2)
        {
            newTarget -= 3;
            if(!CheckAlive(newTarget))
            {
                //後列の生死確認 上 中 下
                int cnt = 0;
                int sn = newTarget;
                while(cnt < 2)
                {
                    if (newTarget == 0)
                    {
                        sn++;
                    }
                    else
                    {
                        sn--;
                        if(sn < 0)
                        {
                            sn = 2;
                        }
                    }
                    if(CheckAlive(sn))
                    {
                        newTarget = sn;
                        f = true;
                        break;
                    }
                    cnt++;
                }
            }
            else
            {
                f = true;
            }
            if(!f)//後列にユニットがいなかった場合
            {
                newTarget = targetNo;
            }
        }
        return newTarget;
    }
    public bool CheckAbnormal(int idx)
    {
        // A unit counts as impaired when CalcH104 is above 1 or CalcH106 is above 0;
        // ChangeTargetSkill does not hand a target to such a unit for 前進防御 or 防御布陣.
        return unit[idx].battle.CalcH104 > 1 || unit[idx].battle.CalcH106 > 0;
    }
    private class TargetCheckSkillFlg
    {
        /// <summary>
        /// One flag per ENUMCHECKTARGETDEF value, all false at first; CheckFlg returns false for
        /// values past MAXCHECKTARGETSKILL.
        /// </summary>
        public List<bool> skillFlg = SetInitialize(MAXCHECKTARGETSKILL, false);
        public bool CheckFlg (ENUMCHECKTARGETDEF mod)
        {
            bool ret = false;
            if (mod < (ENUMCHECKTARGETDEF)MAXCHECKTARGETSKILL)
            {
                ret = skillFlg[(int)mod];
            }
            return ret;
        }
        public bool CheckFlgAny ()
        {
            return skillFlg.FindIndex(a => a) > -1;
        }
    }
    private int ChangeTargetSkill (int targetNo, ENUMCHECKTARGETDEF mod, List<TargetCheckSkillFlg> tcsf)
    {
        int newTarget = targetNo;
        // sn is the next slot, wrapping from the last slot to 0. 標的後逸 passes the hit to sn if it
        // is alive; 前進防御 does so only when sn is also unimpaired; 防御布陣 hands it to the lowest
        // alive, unimpaired slot before the target whose flag is set. Each switch records the
        // original target and a code 0, 1 or 2 in battle.
        int sn = (((targetNo + 1) < divs.Length) ? (targetNo + 1) : 0);
        switch (mod)
        {
            case ENUMCHECKTARGETDEF.標的後逸:
                if (CheckAlive(sn))
                {
                    newTarget = sn;
                    battle.targetBackUp = targetNo;
                    battle.changeTargetSkill = 0;
                }
                break;
            case ENUMCHECKTARGETDEF.前進防御:
                if (CheckAlive(sn) && !CheckAbnormal(sn))
                {
                    newTarget = sn;
                    battle.targetBackUp = targetNo;
                    battle.changeTargetSkill = 1;
                }
                break;
            case ENUMCHECKTARGETDEF.防御布陣:
                for (int i = 0; i < targetNo; i++)
                {
                    // Only this case reads tcsf, so the other cases may pass null.
                    if (CheckAlive(i) && i < tcsf.Count && tcsf[i].skillFlg[(int)ENUMCHECKTARGETDEF.防御布陣] && !CheckAbnormal(i))
                    {
                        newTarget = i;
                        battle.targetBackUp = targetNo;
                        battle.changeTargetSkill = 2;
                        break;
                    }
                }
                break;
            default:
                break;
        }
        return newTarget;
    }
    public int TargetCheckSkill (DivisionData defdd, int myno, int targetNo, List<bool> enableEffect)
    {
        // tcsf is created with every flag false and is not filled here, so the 防御布陣 step depends
        // only on enableEffect[2]. Flags for the defender's slots come from its living units'
        // TargetCheckSkillDef; dead or empty slots keep all flags false.
        TargetCheckSkillFlg tcsf = new TargetCheckSkillFlg();
        List<TargetCheckSkillFlg> tcsflst = SetInitialize<TargetCheckSkillFlg>(defdd.divs.Length);
        int target = targetNo;
        bool f = false;
        for (int i = 0; i < defdd.divs.Length; i++)
        {
            if(defdd.CheckAlive(i))
            {
                tcsflst[i].skillFlg = defdd.unit[i].skills.skills.TargetCheckSkillDef();
            }
        }
        // 標的後逸 on the target itself has priority; otherwise 前進防御 of the next slot is tried,
        // blocked by that unit's 離間工作 or 萎縮 flags, and only when it did not fire can 防御布陣 move the
        // target.
        if (tcsflst[target].CheckFlg(ENUMCHECKTARGETDEF.標的後逸) && enableEffect[0])
        {
            //指定目標の後ろに逸らす
            target = defdd.ChangeTargetSkill(target, ENUMCHECKTARGETDEF.標的後逸, null);
        }
        else
        {
            int sn = (((target + 1) < divs.Length) ? (target + 1) : 0);
            if (defdd.CheckAlive(sn) && tcsflst[sn].skillFlg[(int)ENUMCHECKTARGETDEF.前進防御] && enableEffect[1] && !tcsflst[sn].skillFlg[(int)ENUMCHECKTARGETDEF.離間工作] && !tcsflst[sn].skillFlg[(int)ENUMCHECKTARGETDEF.萎縮])
            {
                target = defdd.ChangeTargetSkill(target, ENUMCHECKTARGETDEF.前進防御, null);
                f = true;//前進防御で発動したのでその後の防御布陣を無効にする
            }
            if (!f)
            {
                if (!tcsf.CheckFlgAny() && enableEffect[2])
                {
                    target = defdd.ChangeTargetSkill(target, ENUMCHECKTARGETDEF.防御布陣, tcsflst);
                }
            }
        }
        return target;
    }
    public void SetSelectTargetComand (int targetIndex)
    {
        // Keeps the low byte and sets bit 15 plus the slot number in bits 8 to 11, which
        // GetSelectTarget reads back: case 3 with target 5 gives 5 | 33536 = 33541, and (33541 >>
        // 8) & 0xF = 3. Values outside 0 to 5 leave target unchanged.
        switch (targetIndex)
        {
            case 0:
                target = (target & 255) | 32768;
                break;
            case 1:
                target = (target & 255) | 33024;
                break;
            case 2:
                target = (target & 255) | 33280;
                break;
            case 3:
                target = (target & 255) | 33536;
                break;
            case 4:
                target = (target & 255) | 33792;
                break;
            case 5:
                target = (target & 255) | 34048;
                break;
            default:
                break;
        }
    }
    public int GetSelectTarget()
    {
        // Values below 32768 carry no stored choice and give -1.
        return ((target >= 32768) ? ((target >> 8) & 0xF) : -1);
    }
    public bool CheckSelectTarget(DivisionData enemy)
    {
        // When the stored slot is not alive in enemy, including when there is no stored choice,
        // the choice bits are cleared back to the low byte and false is returned.
        bool f = true;
        int st = GetSelectTarget();
        if (!enemy.CheckAlive(st))
        {
            target = target &= 255;
            f = false;
        }
        return f;
    }
    public int GetTargetSelect()
    {
        // Checks the stored slot against this division itself and falls back to GetTargetTodome
        // when that slot is not alive.
        if (CheckSelectTarget(this))
        {
            return GetSelectTarget();
        }
        else
        {
            return GetTargetTodome();
        }
    }
    public int GetTargetLeader()
    {
        if (CheckAlive(leader))
        {
            return leader;
        }
        else
        {
            return GetTargetTodome();
        }
    }
    public int GetTargetCost()
    {
        // Returns the living unit with the highest cost, the first such slot on ties; units with
        // cost 0 or below are never picked and -1 means none. GetTargetCost2 below also counts
        // dead units.
        int TCost = 0;
        int ret = -1;
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckAlive(h) && TCost < unit[h].cost)
            {
                ret = h;
                TCost = unit[h].cost;
            }
        }
        return ret;
    }
    public int GetTargetCost2()
    {
        int TCost = 0;
        int ret = -1;
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h) && TCost < unit[h].cost)
            {
                ret = h;
                TCost = unit[h].cost;
            }
        }
        return ret;
    }
    private List<UnitData> SortTargetTodome(List<UnitData> dat)
    {
        // Selection sort on copies: it repeatedly takes the lowest UNITFORCE, the first on ties,
        // and returns the copies in ascending order; the input list is not changed.
        List<UnitData> ret = new List<UnitData>();
        List<UnitData> rotTemp = new List<UnitData>();
        foreach(UnitData udd in dat)
        {
            ret.Add(new UnitData(udd));
        }
        while (ret.Count > 0)
        {
            UnitData mi = ret[0];
            int ind = 0;
            for (int h = 1; h < ret.Count; h++)
            {
                if (mi.UNITFORCE > ret[h].UNITFORCE)
                {
                    mi = ret[h];
                    ind = h;
                }
            }
            rotTemp.Add(new UnitData(mi));
            ret.RemoveAt(ind);
        }
        return rotTemp;
    }
    public static int CompareTargetTodome(UnitData a, UnitData b)
    {
        // Orders by HP times DEF, lowest first.
        return (a.HP * a.DEF) - (b.HP * b.DEF);
    }
    public int GetTargetTodome()
    {
        // Copies of the living units are sorted by HP times DEF and the slot holding the first
        // one's index is returned. Example: HP 100 with DEF 5 (500) is picked before HP 40 with
        // DEF 20 (800).
        List<UnitData> udlc = new List<UnitData>();
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckAlive(h))
            {
                udlc.Add(new UnitData(unit[h]));
            }
        }
        udlc.Sort(CompareTargetTodome);
        return unit.ToList().FindIndex(a => a != null && a.index == udlc[0].index);
    }
    public int GetTarget (int targetType)
    {
        // A stored choice wins over targetType and is read from this division's own target field,
        // whatever value is passed in. リーダー falls back to GetTargetTodome when the leader is dead,
        // and other unknown types use GetTargetTodome.
        if (GetSelectTarget() > -1)
        {
            return GetTargetSelect();
        }
        switch ((ENUMTARGET)targetType)
        {
            case ENUMTARGET.リーダー:
                if (CheckAlive(leader))
                {
                    return leader;
                }
                else
                {
                    return GetTargetTodome();
                }
            case ENUMTARGET.コスト:
                return GetTargetCost();
            default:
                return GetTargetTodome();
        }
    }
    public int GetTargetRandom ()
    {
        // Starts at a random slot and walks forward with wrap-around for at most one full pass,
        // returning the first living slot or -1 when none is alive.
        int unitNo = UnityEngine.Random.Range(0, divs.Length);
        int cnt = 0;
        while(cnt++ < divs.Length)
        {
            if (CheckAlive(unitNo))
            {
                break;
            }
            if(++unitNo >= divs.Length)
            {
                unitNo = 0;
            }
        }
        if (!CheckAlive(unitNo))
        {
            unitNo = -1;//エラー
        }
        return unitNo;
    }
    public int SetSelectTarget (DivisionData defdd, string targetStr, int myno, int targetNo, out DivisionData divTo, out List<UnitData> unitTo, SkillBase.SkillTiming skillTiming)
    {
        // Picks the primary slot from targetNo when it is alive, otherwise through GetTarget, and
        // puts that unit first in unitTo. Enemy-side strings let TargetCheckSkill redirect it at
        // the ラウンド timing with all three effects enabled; self-side strings never redirect.
        // Unknown strings return -1 with an empty list and a new DivisionData.
        int uipp = -1;
        divTo = new DivisionData();
        unitTo = new List<UnitData>();
        // The defender's redirect record is reset before any redirect can set it.
        defdd.battle.targetBackUp = -1;
        defdd.battle.changeTargetSkill = -1;
        DivisionData ddd = defdd;
        switch (targetStr)
        {
            case "敵軍単体":
                divTo = ddd;
                uipp = (targetNo != -1 && ddd.CheckAlive(targetNo) ? targetNo : ddd.GetTarget(target));
                if (skillTiming == SkillBase.SkillTiming.ラウンド)
                {
                    uipp = TargetCheckSkill(ddd, myno, uipp, SetInitialize<bool>(3, true));
                }
                unitTo.Add(defdd.unit[uipp]);
                break;
            case "敵軍一列":
                divTo = ddd;
                uipp = (targetNo != -1 && ddd.CheckAlive(targetNo) ? targetNo : ddd.GetTarget(target));
                if (skillTiming == SkillBase.SkillTiming.ラウンド)
                {
                    uipp = TargetCheckSkill(ddd, myno, uipp, SetInitialize<bool>(3, true));
                }
                unitTo.Add(defdd.unit[uipp]);
                // Slots 0 to 2 and 3 to 5 form two rows of three; the other occupied slots of the
                // primary's row are added, dead units included, so primary 4 adds slots 3 and 5.
                int numb = ((uipp > 2) ? 3 : 0);
                divTo = ddd;
                for(int i = 0; i < 3; i++)
                {
                    if (ddd.CheckUnit(numb + i) && (numb + i) != uipp)
                    {
                        unitTo.Add(defdd.unit[numb + i]);
                    }
                }
                break;
            case "敵軍全体":
            case "敵軍陣営":
                divTo = ddd;
                uipp = (targetNo != -1 && ddd.CheckAlive(targetNo) ? targetNo : ddd.GetTarget(target));
                if (skillTiming == SkillBase.SkillTiming.ラウンド)
                {
                    uipp = TargetCheckSkill(ddd, myno, uipp, SetInitialize<bool>(3, true));
                }
                unitTo.Add(defdd.unit[uipp]);
                // Adds every other occupied slot, dead units included.
                for(int i = 0; i < 6; i++)
                {
                    if (ddd.CheckUnit(i) && i != uipp)
                    {
                        unitTo.Add(defdd.unit[i]);
                    }
                }
                break;
            case "自軍単体":
                divTo = this;
                uipp = (targetNo != -1 && CheckAlive(targetNo) ? targetNo : GetTarget(target));
                unitTo.Add(unit[uipp]);
                break;
            case "自軍一列":
                uipp = (targetNo != -1 && CheckAlive(targetNo) ? targetNo : GetTarget(target));
                int num = ((uipp > 2) ? 3 : 0);
                divTo = this;
                unitTo.Add(unit[uipp]);
                for(int i = 0; i < 3; i++)
                {
                    if (CheckUnit(num + i) && (num + i) != uipp)
                    {
                        unitTo.Add(unit[num + i]);
                    }
                }
                break;
            case "自軍全体":
            case "自軍陣営":
                divTo = this;
                uipp = (targetNo != -1 && CheckAlive(targetNo) ? targetNo : GetTarget(target));
                unitTo.Add(unit[uipp]);
                for(int i = 0; i < 6; i++)
                {
                    if (CheckUnit(i) && i != uipp)
                    {
                        unitTo.Add(unit[i]);
                    }
                }
                break;
            default:
                break;
        }
        return uipp;
    }
    public List<bool> CheckAttackPattern (UnitData attud, List<int> attSkill, List<int> defSkill, ref List<bool> enableFlg2)
    {
        // Returns three flags for TargetCheckSkill; only the third, which gates 防御布陣, can be
        // cleared, and the first two stay true on every path. enableFlg2 records which of the
        // three attack conditions fired; it stays null when passed as null and is otherwise
        // replaced with three false values.
        List<bool> enableFlg = SetInitialize<bool>(3, true);
        enableFlg2 = (enableFlg2 == null) ? null : SetInitialize<bool>(3, false);
        if (attSkill[0] > 0 && defSkill[0] == 0)
        {
            enableFlg[2] = false;
            enableFlg2[0] = true;
        }
        if (attSkill[1] > 0 && defSkill[1] == 0)
        {
            // With attack skill 1 and no defence 1: if NTCompareStr("夜") on the tribe is false and
            // no 夜戦適応 skill is active, it applies only while gamedata.Day is true; otherwise it
            // always applies.
            if (!attud.tribe.NTCompareStr("夜") && attud.skills.skills.GetSkillNameActiveCount("夜戦適応") == 0)
            {
                if(gamedata.Day)
                {
                    enableFlg[2] = false;
                    enableFlg2[1] = true;
                }
            }
            else
            {
                enableFlg[2] = false;
                enableFlg2[1] = true;
            }
        }
        // Attack skill 2 needs no missing defence to apply.
        if (attSkill[2] > 0)
        {
            enableFlg[2] = false;
            enableFlg2[2] = true;
        }
        return enableFlg;
    }
    public int CheckAttackPatternMode (List<int> attSkill, List<int> defSkill)
    {
        // Maps skill counts to a spread mode: attack 7 gives 7; defence 6 blocks every other mode
        // (-1); attack 6 without defence 5 gives 6; attack 5, or attacks 3 and 4 together, give 5,
        // 4 or 3 from defences 2 and 3, with defence 4 blocking; attack 4 alone gives 4 unless
        // defence 3 or 4; attack 3 alone gives 3 unless defence 2 or 4. Attacks 3 and 4 with no
        // defence give 5.
        int m = -1;
        if (attSkill[7] == 0)
        {
            if (defSkill[6] == 0)
            {
                if (attSkill[6] > 0 && defSkill[5] == 0)
                {
                    m = 6;
                }
                else if (attSkill[5] > 0 || (attSkill[4] > 0 && attSkill[3] > 0))
                {
                    if (defSkill[4] == 0)
                    {
                        if (defSkill[4] == 0 && defSkill[3] == 0 && defSkill[2] == 0)
                        {
                            m = 5;
                        }
                        else if (defSkill[3] == 0 && defSkill[2] > 0)
                        {
                            m = 4;
                        }
                        else if (defSkill[3] > 0 && defSkill[2] == 0)
                        {
                            m = 3;
                        }
                    }
                }
                else if (attSkill[4] > 0)
                {
                    if (defSkill[4] == 0 && defSkill[3] == 0)
                    {
                        m = 4;
                    }
                }
                else if (attSkill[3] > 0 && defSkill[4] == 0 && defSkill[2] == 0)
                {
                    m = 3;
                }
            }
        }
        else
        {
            m = 7;
        }
        return m;
    }
    public List<int> GetDeffenceSkillAll ()
    {
        //敵方に対する以上防御の情報を取得する
        List<int> skillNoAll = SetInitialize(STRCHECKDEFENCESKILL.Count, 0);
        // Sums each defence type over living units, one entry per STRCHECKDEFENCESKILL value.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckAlive(i))
            {
                List<int> skillNo = unit[i].skills.skills.GetDeffenceSkill();
                for (int j = 0; j < skillNoAll.Count; j++)
                {
                    skillNoAll[j] += skillNo[j];
                }
            }
        }
        return skillNoAll;
    }
    public int SetSelectTarget (int attackUnit, DivisionData defdd, int targetNo, out DivisionData divTo, out List<UnitData> unitTo)
    {
        // An attacker whose CheckFriendlyAttack returns true hits a random living slot of its own
        // division and ignores targetNo; otherwise targetNo is used unless that unit is dead, and
        // GetTarget picks in its place.
        UnitData attud = !CheckUnit(attackUnit) ? null : unit[attackUnit];
        bool isFriendlyFire = attud != null && attud.CheckFriendlyAttack();
        int mt = isFriendlyFire ? -1 : targetNo;//友軍に誤射する場合はselectは失敗
        int uipp = -1;

        divTo = new DivisionData();
        unitTo = new List<UnitData>();
        divTo = isFriendlyFire ? this : defdd;
        divTo.battle.targetBackUp = -1;
        divTo.battle.changeTargetSkill = -1;
        int targetNo2 = (isFriendlyFire ? divTo.GetTargetRandom()
            : (mt != -1 && !divTo.unit[mt].DEATH ? mt : divTo.GetTarget(target)));
        if (targetNo2 > -1)
        {
            UnitData sltud = !divTo.CheckUnit(targetNo2) ? null : divTo.unit[targetNo2];
            if (attud != null && sltud != null)
            {
                List<int> atkdfs = attud.skills.skills.GetAttackSkill();
                List<int> defdfs = divTo.GetDeffenceSkillAll();
                List<bool> isEnableFlg2 = new List<bool>();
                List<bool> isEnableFlg = CheckAttackPattern(attud, atkdfs, defdfs, ref isEnableFlg2);
                // ChangeTarget pulls a pick in slots 3 to 5 forward only when no attack condition
                // cleared a flag.
                if (isEnableFlg.FindIndex(a => a == false) == -1)//前後どちらも防御していない場合
                {
                    targetNo2 = divTo.ChangeTarget(targetNo2);//指定位置が後列だった場合前列から
                }
                targetNo2 = TargetCheckSkill(divTo, attackUnit, targetNo2, isEnableFlg);
                uipp = targetNo2;
                unitTo.Add(divTo.unit[uipp]);
                // sk is the slot at the same position in the other row: 1 pairs with 4 and 5 with
                // 2.
                int sk = (uipp <= 2) ? (uipp + 3) : (uipp - 3);
                int k = CheckAttackPatternMode(atkdfs, defdfs);
                attud.battle.CheckAttackPatternMode = k;
                attud.SetCheckAttackSkill(isEnableFlg2, (ENUMCHECKATTACKSKILL)k);
                // Mode 6 or 7 adds every other living slot; 5 adds the rest of the primary's row
                // plus sk; 4 only the rest of the row; 3 only sk; any other mode hits the primary
                // alone. Unlike the string overload, only living units are added.
                switch (k)
                {
                    case 6:
                    case 7:
                        for (int j = 0; j < divTo.divs.Length; j++)
                        {
                            if (divTo.CheckAlive(j) && j != uipp)
                            {
                                unitTo.Add(divTo.unit[j]);
                            }
                        }
                        break;
                    case 5:
                        int xr = (uipp > 2 ? 3 : 0);
                        for (int j = 0; j < 3; j++)
                        {
                            if (divTo.CheckAlive(xr + j) && (xr + j) != uipp)
                            {
                                unitTo.Add(divTo.unit[xr + j]);
                            }
                        }
                        if (divTo.CheckAlive(sk))
                        {
                            unitTo.Add(divTo.unit[sk]);
                        }
                        break;
                    case 4:
                        int yr = (uipp > 2 ? 3 : 0);
                        for (int j = 0; j < 3; j++)
                        {
                            if (divTo.CheckAlive(yr + j) && (yr + j) != uipp)
                            {
                                unitTo.Add(divTo.unit[yr + j]);
                            }
                        }
                        break;
                    case 3:
                        if (divTo.CheckAlive(sk))
                        {
                            unitTo.Add(divTo.unit[sk]);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        return targetNo2;
    }
    public List<string> SkillBattlePay ()
    {
        List<string> rsl = new List<string>();
        // Resets the division's CalcR005, runs each living unit's pay skills and sums their
        // CalcR005; the returned list collects the skill results.
        battle.CalcR005 = 0;
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckAlive(i))
            {
                rsl.AddRange(unit[i].skills.skills.BattlePaySkillExecCalc(this, this, unit[i]));
                battle.CalcR005 += unit[i].battle.CalcR005;
            }
        }
        return rsl;
    }
/// <summary>
/// 実行提案できるかをチェック
/// </summary>
/// <returns>true : 実行提案できる</returns>
    public bool CheckTactics(int unitIndex, int tacticsDataIndex)
    {
        // True when the unit's own tactics list holds the id of tacticsdata[tacticsDataIndex].
        bool f = false;
        if (unit[unitIndex].tactics.Find(a => a.id == tacticsdata[tacticsDataIndex].id) != null)
        {
            f = true;
        }
        return f;
    }
/// <summary>
/// 計略を実行提案済時は残提案無効
/// </summary>
    public void SetTacticsData(int unitIndex, int tacticsDataIndex, ENUMTACTICSDATASETTIMING skillTiming, bool permanencyFlg, DivisionData defdd)
    {
        // The current tactic is always cleared first, removing its skills, even when the unit
        // cannot use the new one; only then is the new tactic recorded and its skills set up with
        // no fixed target.
        if (CheckUnit(unitIndex) && tacticsDataIndex < tacticsdata.Count)
        {
            ClearTacticsData();
            if(CheckTactics(unitIndex, tacticsDataIndex))
            {
                tactics.user = unitIndex;
                tactics.index = tacticsdata[tacticsDataIndex].index;
                tactics.id = tacticsdata[tacticsDataIndex].id;
                tactics.name = tacticsdata[tacticsDataIndex].name;
                tactics.timing = (int)skillTiming;
                tactics.permanency = permanencyFlg;
                SetTactics(defdd, -1);
            }
        }
    }
    public void ClearTacticsData()
    {
        // Removes the tactic's skills from the division before resetting tactics with Init;
        // ClearTacticsData2 resets with Init2 instead.
        DelTactics(tactics.user, tactics.id);
        tactics.Init();
    }
    public void ClearTacticsData2()
    {
        DelTactics(tactics.user, tactics.id);
        tactics.Init2();
    }
    public List<string> SetTactics(DivisionData defdd, int targetNo)
    {
        List<string> ret = new List<string>();
        if(CheckUnit(tactics.user))
        {
            TacticsDataSet tacd = tacticsdata.Find(a => a.id == tactics.id);
            // timing 0 maps to 戦闘前, 1 to ラウンド and any other value to ラウンドTreatment.
            SkillBase.SkillTiming tmb = (SkillBase.SkillTiming)(tactics.timing == 0 ? SkillBase.SkillTiming.戦闘前 : tactics.timing == 1 ? SkillBase.SkillTiming.ラウンド : SkillBase.SkillTiming.ラウンドTreatment);
            UnitData ud = unit[tactics.user];
            foreach (var ef in tacd.effect)
            {
                if(ef != null)
                {
                    // Each effect adds its skill to the user unit, picks targets through the
                    // string overload of SetSelectTarget and fills the skill's base with this
                    // division, the target division and units, MAXCOUNT and the effect power.
                    SkillBase sb = ud.skills.AddSkillsId(ef.id);
                    if (sb != null)
                    {
                        int mt;
                        DivisionData dat;
                        List<UnitData> datud;
                        mt = SetSelectTarget(defdd, ef.target, tactics.user, targetNo, out dat, out datud, tmb);
                        sb.setBase(this, dat, unit[tactics.user], datud.ToArray(), SkillBase.MAXCOUNT, ef.power);
                        sb.SetDominion(dominions);//計略が敵の場合も多いため
                        sb.SetTiming(tmb);
                        sb.SetAttribute(ef.attribute);
                        sb.SetTarget(ef.target);
                    }
                }
            }
        }
        return ret;
    }
    public void DelTactics (int delUnitIndex, string delTacticsID)
    {
        // Returns quietly when the user slot is empty or the id is unknown; otherwise every unit
        // in the division drops each effect skill by id, unit index and dominions.
        if (!CheckUnit(delUnitIndex)) {
            return;//データがなかった場合も考慮して
        }
        TacticsDataSet tacd = tacticsdata.Find(a => a.id == delTacticsID);
        if (tacd == null) {
            return;
        }
        foreach (var ef in tacd.effect)
        {
            if (ef != null && ef.id != NULL)
            {
                foreach (var ud in unit)
                {
                    if (ud != null)
                    {
                        ud.skills.Del(ef.id, ud.index, dominions);
                    }
                }
            }
        }
    }
    public int GetWinings()
    {
        // Takes the highest-cost occupied unit, the earlier slot on ties, and computes cost times
        // its MAXHP over 20, raised by flag 132 as a percent: cost 10 and MAXHP 300 give 150, and
        // a flag of 20 makes 180. With no unit it returns 0.
        int u = 0;
        int c = 0;
        int re = 0;
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h) && c < unit[h].cost)
            {
                c = unit[h].cost;
                u = unit[h].MAXHP;
            }
        }
        if (c > 0)
        {
            re = (c * u) / 20;
        }

        return (int)(re * (1 + (GameDatas.Instance.userData.Flags[132] / 100f)));
    }
    public int SkillR005ExecCalc()
    {
        // Each living unit's CalcR005 is zeroed before its R005 skills run and then added into the
        // division total, which is returned.
        battle.CalcR005 = 0;
        for (int j = 0; j < divs.Length; j++)
        {
            if (CheckAlive(j))
            {
                unit[j].battle.CalcR005 = 0;
                unit[j].skills.skills.BattleSkillExecCalc("R005", this, (DivisionData)null, unit[j], (List<UnitData>)null);
	            battle.CalcR005 += unit[j].battle.CalcR005;
            }
        }
	    return battle.CalcR005;
    }
    public int GetLevelDiffLegion(int lv, int enemylv, int wkexp, int magni, float x)
    {
        // 部隊相手で獲得するEXPへの補正を掛けます。
        float re = wkexp;
        // The further this level is above the enemy's, the larger the divisor: more than 6 above
        // divides by 16 times magni, more than 4 by 8, more than 2 by 4, more than 0 by 2, and
        // equal or lower keeps wkexp. Level 10 against 3 with wkexp 160, magni 1 and x 1 gives 10.
        if (lv > enemylv + 6) { re /= 16 * magni; }
        else if (lv > enemylv + 4) { re /= 8 * magni; }
        else if (lv > enemylv + 2) { re /= 4 * magni; }
        else if (lv > enemylv) { re /= 2 * magni; }
        return (int)(re * x);
    }
    public int GetLevelDiff(int wkexp, int magni, float x)
    {
        // 難易度補正を加味した獲得EXPを返す。
        // 難易度によって、獲得できるEXPの係数が変更になる。
        float re = 1 / (float)Math.Pow(2, (GameDatas.Instance.userData.gameData.difficulty - 1));
        // re is 1 / 2^(difficulty - 1): difficulty 1 gives 1 and 3 gives 0.25. wkexp 100, magni 10
        // and x 1 at difficulty 2 give 500.
        return (int)(wkexp * re * magni * x);
    }
    public int GetEXP(DivisionData defdd, int result, ref int outDivExp, ref List<int> outUnitExp)
    {
        if (result == 3 && gamedata.roundCount == 0)//引き分けかつラウンド数が0の時は0
        {
            return 0;
        }

        // 戦場での勝利・防衛・敗北により獲得できるEXPを返す。
        int wk = 0;
        List<int> wkd = SetInitialize(2, 0);
        List<int> wkl = SetInitialize(2, 0);
        List<int> level = SetInitialize(6, -1);
        List<int> exp = SetInitialize(6, -1);
        List<Double> ignore = SetInitialize<Double>(6, (Double)1f);
        outUnitExp = SetInitialize(6, 0);
        // wk sums, over the defender's occupied slots, the HP lost times the square root of cost:
        // one unit at 40 of 100 HP with cost 4 gives 60 × 2 = 120.
        for (int j = 0; j < defdd.divs.Length; j++)
        {
            if (defdd.CheckUnit(j))
            {
                wk += (int)((defdd.unit[j].MAXHP - defdd.unit[j].HP) * ((Double)(float)defdd.unit[j].cost).Sqrt);
                wkl[1] += defdd.unit[j].level;
                wkd[1]++;
            }
        }
        // Levels on each side are averaged with integer division over that side's occupied slots.
        wkl[1] = wkl[1] / wkd[1];
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                wkl[0] += unit[i].level;
                level[i] = unit[i].level;
                exp[i] = unit[i].exp;
                wkd[0]++;
                int r001 = unit[i].skills.skills.GetSkillIdActiveCount("R001");
                int r002 = unit[i].skills.skills.GetSkillIdActiveCount("R002");
                // R001 alone doubles a unit's share, R002 alone halves it, and both or neither
                // leave it at 1.
                ignore[i] = (Double)(r001 > 0 && (r002) == 0 ? 2d : ((r001) == 0 && r002 > 0 ? 0.5 : 1d));
            }
        }
        wkl[0] = wkl[0] / wkd[0];
        // The division total uses the full wk with magni 10 and flag 131 as a percent bonus; wk is
        // then split evenly over this division's occupied units before each unit's share is
        // computed.
        outDivExp = GetLevelDiff(wk, 10, 1 + (GameDatas.Instance.userData.Flags[131] / 100f));
        wk = wk / wkd[0];
        for (int i = 0; i < divs.Length; i++)
        {
            if (level[i] != -1)
            {
                outUnitExp[i] = GetLevelDiff((int)(double)((Double)(float)wk * ignore[i]), 1, 1 + (GameDatas.Instance.userData.Flags[131] / 100f));
                // Each share is capped by GetPersonalEXP against the defender's average level and
                // added straight to the unit's exp.
                outUnitExp[i] = GetPersonalEXP(level[i], exp[i], wkl[1], outUnitExp[i]);
                unit[i].exp += outUnitExp[i];
            }
        }
            
        return wk;
    }
private int GetPersonalEXP(int lv, int exp, int avlv, int getExp)
    {
        // 個人のEXPを加算
        int limitExp;
        int difficulty = GameDatas.Instance.userData.gameData.difficulty;
        // When the enemy average level is at least the unit's level, the gain is capped so exp
        // stops at GetLimitEXP(avlv + 1): avlv 5 gives a limit of 250, so exp 230 and a gain of 50
        // return 20. Otherwise the gain is scaled by (6 - difficulty)² / 1000 and rounded away
        // from zero: difficulty 2 and a gain of 100 give 1.6, returned as 2.
        if (avlv >= lv)
        {
            limitExp = GetLimitEXP(avlv + 1);
            if (limitExp <= exp + getExp)
            {
                return limitExp - exp;
            }
            else
            {
                return getExp;
            }
        }
        else
        {
            return (int)Math.Round(getExp * ((6 - difficulty) * (6 - difficulty) / 1000f), MidpointRounding.AwayFromZero); 
        }
    }
    /// <summary>
    /// Level 6 gives 5 × 5 × 10 = 250.
    /// </summary>
    private int GetLimitEXP(int lv)
    {
        // 上限EXPを計算
        return (lv - 1) * (lv - 1) * 10;
    }
    public List<string> TagMake (int targetIdx, int surprise)
    {
        // Encodes one MakeCode string per slot in slot order. Empty slots only set the file to
        // STRTAGNONE; occupied slots use the unit's first image, or STRTAGNONE when it is NULL,
        // and fill rank, second image, name, five stats, job, divine names and the leader, target
        // and surprise marks.
        List<string> ret = new List<string>();
        int lc = leader;
        for (int i = 0; i < divs.Length; i++)
        {
            MakeCode mkc = new MakeCode();
            mkc.powered = dominions;
            mkc.unit = i;
            if (CheckUnit(i))
            {
                UnitData udu = unit[i];
                UnitDataSet udud = udu.unitDatas;
                mkc.file = udud.image1[0] != NULL ? udud.image1[0] : STRTAGNONE;
                if (mkc.file != NULL)
                {
                    // The shown rank is the unit rank modulo RATETAGRANK, clamped to
                    // MINTAGRANK..MAXTAGRANK and appended to STRTAGRANK.
                    mkc.rank = STRTAGRANK + Math.Min(MAXTAGRANK, Math.Max(MINTAGRANK, udu.rank % RATETAGRANK));
                    mkc.image = udud.image1[1];
                    mkc.name = udu.unique;
                    mkc.status.AddRange(new List<int>(){udu.MAXHP, udu.POW, udu.DEF, udu.SPD, udu.WIS});
                    mkc.job = udu.job;
                    foreach (int di in udu.divine)
                    {
                        // Negative divine entries are skipped; the rest index STRDIVINE.
                        if (di > -1)
                        {
                            mkc.divine.Add(STRDIVINE[di]);
                        }
                    }
                    mkc.leader = (i == lc);
                    mkc.target = (i == targetIdx);
                    mkc.surprise = surprise;
                }
            }
            else
            {
                mkc.file = STRTAGNONE;
            }
            ret.Add(mkc.Encode());
        }
        return ret;
    }
    public void AllTimingSkillExecCalc(DivisionData divTo)
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if(CheckAlive(i))
            {
                unit[i].skills.skills.AllTimingSkillExecCalc(this, divTo, unit[i]);
            }
        }
    }
    public void RoundEnd()
    {
        // Only living units get the round-end pass; ClearH104All below follows the same rule.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckAlive(i))
            {
                unit[i].skills.skills.RoundEnd(unit[i]);
            }
        }
    }
    public void ClearH104All()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckAlive(i))
            {
                unit[i].battle.ClearH104();
            }
        }
    }
    public void BattleDamagesInit()
    {
        // Unlike the skill passes around it, damage records are reset for dead units too.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].battle.BattleDamagesInit();
            }
        }
    }
    public bool CheckJ019()
    {
        bool r = false;
        // True as soon as one living unit has an active J019 skill; CheckJ020 does the same for
        // J020.
        for (int j = 0; j < divs.Length; j++)
        {
            if (CheckAlive(j) && unit[j].skills.skills.GetSkillIdActiveCount("J019") > 0)
            {
                r = true;
                break;
            }
        }
        return r;
    }
    public bool CheckJ020()
    {
        bool r = false;
        for (int j = 0; j < divs.Length; j++)
        {
            if (CheckAlive(j) && unit[j].skills.skills.GetSkillIdActiveCount("J020") > 0)
            {
                r = true;
                break;
            }
        }
        return r;
    }
    public int GetH001()
    {
        // Per living unit, sums the power of its active H001 skills and keeps the largest unit
        // total, not the division total.
        int rt = 0;
        for (int j = 0; j < divs.Length; j++)
        {
            if (CheckAlive(j))
            {
                List<SkillBase> sblst = unit[j].skills.skills.GetSkillId("H001");
                sblst.RemoveAll(a => !a.execActive);
                int pow = sblst.Sum(a => a.power);
                rt = (pow <= rt ? rt : pow);
            }
        }
        return rt;
    }
    public void SetExecActiveAll()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckAlive(i))
            {
                unit[i].SetExecActiveAll();
            }
        }
    }
    public void LockExecActiveBase(int cnt)
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckAlive(i))
            {
                unit[i].LockExecActiveBase(cnt);
            }
        }
    }
    public List<TacticsData> GetTacticsData(int uidx, bool checkLevel)
    {
        List<TacticsData> rt = new List<TacticsData>();
        // Dead or empty slots give an empty list. With checkLevel, tactics are kept only when
        // found in tacticsdata with a level not above the unit's; without it, the list from the
        // unit is returned as is.
        if (CheckAlive(uidx))
        {
            List<TacticsData> utd = unit[uidx].GetTacticsData();
            if (checkLevel)
            {
                foreach (TacticsData td in utd)
                {
                    TacticsDataSet tdd = tacticsdata.Find(a => a.id == td.id);
                    if (tdd != null && tdd.level <= unit[uidx].level)
                    {
                        rt.Add(td);
                    }
                }
            }
            else
            {
                rt = utd;
            }
        }
        return rt;
    }
    private static int CompareUnitCost (UnitData a, UnitData b)
    {
        // Sorts higher cost first, then higher HP, then lower index; it never returns 0, so
        // identical entries compare as 1.
        int i = 1;
        if (a.cost > b.cost)
        {
            i = -1;
        }
        else if(a.cost == b.cost)
        {
            if (a.HP > b.HP)
            {
                i = -1;
            }
            else if(a.HP == b.HP)
            {
                if (a.index < b.index)
                {
                    i = -1;
                }
            }
        }
        return i;
    }
    public int GetTacticsDataUnitCost(int randmax, out TacticsData tacticsdat)
    {
        List<UnitData> l = new List<UnitData>();
        int rt = NONINDEX;
        tacticsdat = null;
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                l.Add(unit[i]);
            }
        }
        l.Sort(CompareUnitCost);
        foreach (UnitData u in l)
        {
            if (UnityEngine.Random.Range(0, 100) < randmax)
            {
                // Finds the unit's slot by matching its index against divs.
                int idx = Array.FindIndex(divs, a => a == u.index);
                if (!CheckAlive(idx))
                {
                    break;
                }
                List<TacticsData> rl = GetTacticsData(idx, true);
                if (rl == null || rl.Count <= 0)
                {
                    break;
                }
                tacticsdat = rl[UnityEngine.Random.Range(0, rl.Count)];
                rt = idx;
                break;
            }
        }
        return rt;
    }
    public void GetTacticsDataAll(out List<TacticsData> allLst, out List<int> cntLst, bool checkLevel)
    {
        // cntLst[i] holds how many entries slot i added to allLst, so a position in the flat list
        // can be mapped back to a slot; dead and empty slots add 0.
        allLst = new List<TacticsData>();
        cntLst = SetInitialize(6, 0);
        for (int i = 0; i < divs.Length; i++)
        {
            List<TacticsData> tdl = GetTacticsData(i, checkLevel);
            allLst.AddRange(tdl);
            cntLst[i] = tdl.Count;
        }
    }
    public int SelectTacticsData(out TacticsData tacticsdat)
    {
        int i = NONINDEX;
        tacticsdat = null;
        List<TacticsData> allLst;
        List<int> cntLst;
        bool b = false;
        // A positive move gives the leader a move percent chance to use one of its tactics; a
        // negative move tries units by cost with |move| percent; 0 goes straight to the fallback.
        if (move > 0)
        {
            allLst = GetTacticsData(leader, true);
            if (allLst.Count > 0 && UnityEngine.Random.Range(0, 100) < move)
            {
                tacticsdat = allLst[UnityEngine.Random.Range(0, allLst.Count)];
                i = leader;
                b = true;
            }
        }
        else if(move < 0)
        {
            i = GetTacticsDataUnitCost(Math.Abs(move), out tacticsdat);
            if (i > -1)
            {
                b = true;
            }
        }
        if (!b)
        {
            List<TacticsData> allLst2;
            GetTacticsDataAll(out allLst2, out cntLst, true);
            // Fallback: a uniform draw over all tactics of all living units, mapped to a slot by
            // subtracting counts. Counts 2, 0, 3 and draw 3: slot 0 fails and leaves 1, slot 1 has
            // none, slot 2 takes it with allLst2[3]. With no tactics Random.Range(0, 0) returns 0,
            // nothing matches and NONINDEX is returned.
            int a = UnityEngine.Random.Range(0, allLst2.Count);
            int tir = a;
            for (int j = 0; j < divs.Length; j++)
            {
                if (cntLst[j] > 0 && a < cntLst[j])
                {
                    tacticsdat = allLst2[tir];
                    i = j;
                    break;
                }
                a -= cntLst[j];
            }
        }
        return i;
    }
    public bool SetSelectTactics(DivisionData defdd)
    {
        // A chosen tactic is applied at once with the チャージ後即発動 timing and no permanency; returns
        // whether one was set.
        bool ret = false;
        TacticsData td;
        int i = SelectTacticsData(out td);
        if (tacticsdata != null && tacticsdata.Count > 0 &&
            td != null && i > NONINDEX)
        {
            int iTo = tacticsdata.FindIndex(a => a.id == td.id);
            if (i > NONINDEX)
            {
                SetTacticsData(i, iTo, ENUMTACTICSDATASETTIMING.チャージ後即発動, false, defdd);
                ret = true;
            }
        }
        return ret;
    }
    public List<bool> DelAilment2All ()
    {
        // One result per slot; empty slots stay false.
        List<bool> flgs = SetInitialize(divs.Length, false);
        for (int j = 0; j < divs.Length; j++)
        {
            if (CheckUnit(j))
            {
                flgs[j] = unit[j].skills.skills.DelAilment2();
            }
        }
        return flgs;
    }
    public List<Double> GetTacricsCorrection ()
    {
        //各項目冒頭は規定値として100ADD、それから特殊効果による補正値を加算。　最終値は補正値全体繰を100で除算したものを返す
        List<Double> ret = SetInitialize<Double>(4, (Double)100f);
        // A status of exactly 100 adds nothing: 120 gives (100 + 120) / 100 = 2.2, while 100 and 0
        // both give 1. tacticsStatus must not have more than four entries.
        for (int i = 0; i < battle.tacticsStatus.Count; i++)
        {
            int tacticsStatusAdd = battle.tacticsStatus[i] != 100 ? battle.tacticsStatus[i] : 0;
            ret[i] = (ret[i] + (double)tacticsStatusAdd) / 100d;
        }
        return ret;
    }
    public void InitBattle()
    {
        battle.Init();
    }
    public void UnitBattleInitAll()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].battle.Init();
            }
        }
    }
    public void ExecSkillD()
    {
        // Applies the division-level D totals: D001 lowers and D002 raises wall, D003 adds barrier
        // and D004 adds force; each property clamps on its next read.
        wall += -battle.CalcD001 + battle.CalcD002;
        barrier += battle.CalcD003;
        force += battle.CalcD004;
    }
    public int ExecSkillQ()
    {
        // Q001 minus Q002, divided by 10 with integer division and floored at 0: 55 and 10 give 4.
        int d = (battle.CalcQ001 - battle.CalcQ002) / 10;
        return d < 0 ? 0 : d;
    }
    public void SetG001005()
    {
        // Rebuilds the division's G001005 table from every occupied unit, tagged with the unit
        // index; DelG001005 rebuilds it only when CheckIndexG001005 reports one of the given
        // indexes. The J001007 pair below works the same way.
        battle.InitG001005();
        for (int i = 0; i < unit.Length; i++)
        {
            if (CheckUnit(i))
            {
                battle.SetG001005(unit[i].skills.skills.GetSkillG001005(), unit[i].index);
            }
        }
    }
    public void DelG001005(List<int> indexList)
    {
        if(battle.CheckIndexG001005(indexList))
        {
            SetG001005();
        }
    }
    public void SetJ001007()
    {
        battle.InitJ001007();
        for (int i = 0; i < unit.Length; i++)
        {
            if (CheckUnit(i))
            {
                battle.SetJ001007(unit[i].skills.skills.GetSkillJ001007(), unit[i].index);
            }
        }
    }
    public void DelJ001007(List<int> indexList)
    {
        if(battle.CheckIndexJ001007(indexList))
        {
            SetJ001007();
        }
    }
    public string GetLeaderImage()
    {
        // Fifth image entry of the leader unit, or null without a leader.
        return (_leader != -1) ? unit[_leader].image1[4] : null;
    }
    public void GetCountPassive (List<string> checkStringList, ref List<int> countList)
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].skills.skills.GetCountPassive(checkStringList, ref countList);
            }
        }
    }
    public int GetActiveSkills(params string[] name)
    {
        int i = 0;
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckAlive(h))
            {
                foreach (var str in name)
                {
                    i += unit[h].skills.skills.GetSkillNameActiveCount(str);
                }
            }
        }
        return i;
    }
    public void SetStandby ()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].SetStandby(1);
            }
        }
    }
    public void SetStandby (int n)
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].SetStandby(n);
            }
        }
    }
    public int GetStandby ()
    {
        // Returns the first occupied unit's standby value, or -1 for an empty division; CheckMove
        // relies on this.
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h))
            {
                return unit[h].standby;
            }
        }
        return -1;
    }
    public bool GetStandby (int n)
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i) && unit[i].standby == n)
            {
                return true;
            }
        }
        return false;
    }
    public bool GetStandby (int n1, int n2)
    {
        // Only the first occupied unit is checked, unlike GetStandby(int), which checks all of
        // them.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                return unit[i].standby == n1 || unit[i].standby == n2;
            }
        }
        return false;
    }
    public bool IsStandby ()
    {
        // True when any occupied unit has a non-zero standby.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                if (unit[i].standby != 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public void ClearStandby ()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].standby = 0;
            }
        }
    }
    public List<string> GetEncountScript (ref List<int> no)
    {
        // Draws random slots until one is occupied, then returns that unit's name and one attack
        // line, appends the slot to no and sets the unit's encMag to 1.25; the loop keeps drawing
        // while it hits empty slots.
        List<string> rl = new List<string>();
        bool isSel = true;
        do
        {
            int i = UnityEngine.Random.Range(0, 6);
            if (CheckUnit(i))
            {
                rl.Add(unit[i].unique);
                rl.Add(unit[i].unitDatas.attack[TextResource.iMode(0, 3)]);
                no.Add(i);
                unit[i].battle.encMag = 1.25f;
                isSel = false;
            }
        } while(isSel);
        return rl;
    }
    public List<int> GetResultStatus ( int cost , bool ass )
    {
	    // With ass, each occupied unit's loyalty and feats are computed with zero input and the
	    // returned pair stays 0, 0. Otherwise they use the first battle result, and the pair holds
	    // the values of the last occupied slot processed. An active J026 skips the loyalty step in
	    // both modes.
	    int feats = 0 ;
        int loyalty = 0;
        for (int h = 0; h < divs.Length; h++)
        {
            if (CheckUnit(h))
            {
                if (ass)
                {
                    if (unit[h].skills.skills.GetSkillIdActiveCount("J026") == 0)
                        unit[h].CalcLoyalty(0);

                    unit[h].CalcFeatsOfArms(0, 0);
                }
                else
                {
                    if (unit[h].skills.skills.GetSkillIdActiveCount("J026") == 0)//「化けの皮」の場合忠誠度上昇は0
                        loyalty = unit[h].CalcLoyalty(GameDatas.Instance.userData.gameData.result[0]);

                    feats = unit[h].CalcFeatsOfArms(GameDatas.Instance.userData.gameData.result[0], cost);
                }
            }
        }
        return new List<int> { feats, loyalty };
    }
    public int GetMaxCost ()
    {
        // Cost of the highest-cost occupied unit, dead units included.
        return unit[GetTargetCost2()].cost;
    }
    public void CreateBattle ()
    {
        // Replaces the division's and every occupied unit's battle data with new objects.
        _battle = new DivisionDataBattle();
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].CreateBattle();
            }
        }
    }
    public void InitDividsionField ()
    {
        barrier = 0;
        wall = 0;
    }
    public void SetRelocationCounter ()
    {
        // Copies the source set's counter; a non-zero value also clears both positions through the
        // setter.
        if(enemyDivision != null)
        {
            reinforcements = enemyDivision.reinforcements;
        }
    }
    public void AddInvasionRate ()
    {
        // Only divisions on the map whose ai is above -6 advance. The gain is (difficulty + ai) ×
        // (0.75 + 0.05 × corps count at this base) × (1.1 × HP / MAXHP), truncated: difficulty 2,
        // ai 1, 3 corps and half HP give 3 × 0.9 × 0.55 = 1.485, so progress rises by 1.
        if (enemyDivision.ai > -6 && position != -1)
        {
            // The map base is found by matching its id to position.
            int c = GameDatas.Instance.userData.fieldMap.mapBase.Find(b => b.id == position).GetCorpsCount();
            double aii = gamedata.difficulty + enemyDivision.ai;
            double pmm = 0.75 + (c * 0.05);
            double ut = (HPALL * 1.1) / HPMAXALL;
            progress += (int)(aii * pmm * ut);
        }
    }
    public void InitInvasionRate ()
    {
        progress = 0;
    }
    public void HalfInvasionRate ()
    {
        // Integer halving: 15 becomes 7.
        progress /= 2;
    }
    public void SetInvasionRate (int rate)
    {
        progress = rate;
    }
    public void SetInvasionRateMax ()
    {
        SetInvasionRate(MAXPROGRESS);
    }
    public void viewLocation()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            CheckUnit(i);
        }
    }
    public void SetStatusAll ()
    {
        // Refreshes every occupied unit's status with dominions, then reapplies the leader skill,
        // which also resets leader when its slot is empty.
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].GetStatusRefresh(dominions);
                unit[i].GetStatus();
            }
        }
        SetLeaderSkill();
    }
    public void ForceTurnConsume ()
    {
        force -= FORCETURNCOST;
    }
    public void InitReinforcements ()
    {
        reinforcements = MINREINFORCEMENTS;
    }
    public void IncRankingWinner ()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].ranking.winner++;
            }
        }
    }
    public void IncRankingBattles ()
    {
        for (int i = 0; i < divs.Length; i++)
        {
            if (CheckUnit(i))
            {
                unit[i].ranking.battles++;
            }
        }
    }
    public void SwitchUnit (int suidx, int duidx)
    {
        // Replaces the unit whose index is suidx with the unit at position duidx in this side's
        // list; nothing happens if suidx is not in divs or duidx is out of range. The leader slot
        // is saved first because SetUnitPlayer removes the old unit and clears leader if it held
        // that slot; SetLeader then restores it without a force cost.
        int s = Array.FindIndex(divs, a => a == suidx);
        UnitData d = (duidx > NONINDEX && duidx < unitdata.Count) ? unitdata[duidx] : null;
        if (s > NONINDEX && d != null)
        {
            int bkl = leader;
            d.SetSwitch(unit[s]);
            SetUnitPlayer(s, d);
            SetLeader(bkl, false);
        }
    }
    public void ClearMission ()
    {
        state = 3;
    }
}
}

/*
 * Edits a division's tactic: the player picks one of six unit slots, picks one of up to five
 * tactics of that unit, and sets target, cycle and timing with three side selectors.
 * selectUnitView is the unit whose tactics are listed, selectUnit the unit whose tactic is chosen,
 * selectList the chosen tactic index (-1 for none), and selectInfo the tactic whose description is
 * shown. SetInit loads this state from the DivisionData, SetDraw writes the selectors into the
 * data and rebuilds every widget, and SetupData commits the choice by setting or clearing the
 * tactics data. While Atheist is true, cycle and timing are dimmed and tactic choice is refused.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using System.Collections.Generic;

public class OperationHander : ComponentsBase
{
    [SerializeField]
    private DataSet.DivisionData _data = null;
    //戦術
    [SerializeField]
    [SetComponent("SideTartget")]
    private SideSelectorButton _SideTartget = null;
    [SerializeField]
    [SetComponent("SideCycle")]
    private SideSelectorButton _SideCycle = null;
    [SerializeField]
    [SetComponent("SideTiming")]
    private SideSelectorButton _SideTiming = null;
    [SerializeField]
    [SetComponent("setskill")]
    private valueControl _setskill = null;
    [SerializeField]
    private Image _setskillicon;

    [SerializeField]
    [SetComponent("unitList/icon{0}", 6)]
    private GameObject[] _icon = null;
    [SerializeField]
    [SetComponent("unitList/icon{0}/Checkmark", 6)]
    private GameObject[] _iconLock = null;
    [SerializeField]
    [SetComponent("skillList/Toggle{0}", 5)]
    private GameObject[] _Item = null;
    [SerializeField]
    [SetComponent("infoList")]
    private valueControl _infoSkill = null;

    /// <summary>
    /// Unit whose tactics are listed. It can differ from selectUnit while the player browses other
    /// units.
    /// </summary>
    private int selectUnitView;
    /// <summary>
    /// Unit that owns the committed tactic, or -1 after its toggle was turned off.
    /// </summary>
    private int selectUnit;
    /// <summary>
    /// Index 0-4 into the shown unit's tactics; -1 means no tactic is chosen.
    /// </summary>
    int selectList = -1;
    /// <summary>
    /// Tactic index whose description is shown; it is kept across unit switches.
    /// </summary>
    int selectInfo;

    public int SideTartget { get { return _SideTartget.select; } }
    public int SideCycle { get { return _SideCycle.select; } }
    public int SideTiming { get { return _SideTiming.select; } }

    /// <summary>
    /// 無神経状態か。
    /// </summary>
    bool Atheist
    { get { return GameDatas.Instance.userData.gameData.atheist; } }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetInit(DataSet.DivisionData dv)
    {
        if (dv != null)
        {
            _data = dv;
        }

        // A non-empty tactic name means the division already has a tactic, so the selection and
        // the selectors are restored from it.
        if (_data.tactics.name != string.Empty)
        {
            selectUnitView = _data.tactics.user;
            selectUnit = _data.tactics.user;
            selectList = _data.unit[selectUnit].tacticsIndex;
            _SideTartget.select = _data.target;
            // The cycle selector uses 1 for permanent and 0 for not.
            _SideCycle.select = (_data.tactics.permanency) ? 1 : 0;
            _SideTiming.select = _data.tactics.timing;
        }
        else
        {
            // Without a tactic, the first non-null unit among the six slots is shown. If none is
            // found, index 0 stays selected.
            selectUnit = 0;
            selectUnitView = 0;
            for (int i = 0; i < 6; i++)
            {
                if (_data.unit[i] != null)
                {
                    selectUnit = i;
                    selectUnitView = i;
                    break;
                }
            }
            selectList = -1;
            OnViewInfo(selectInfo);
            // The current selector values are written into the data so it matches what is
            // displayed.
            _data.target = _SideTartget.select;
            _data.tactics.permanency = _SideCycle.select > 0;
            _data.tactics.timing = _SideTiming.select;
        }
    }

    /// <summary>
    /// This form copies the selectors into the data before redrawing, so selector changes survive
    /// the redraw.
    /// </summary>
    public void SetDraw()
    {
        _data.target = _SideTartget.select;
        _data.tactics.permanency = _SideCycle.select > 0;
        _data.tactics.timing = _SideTiming.select;
        SetDraw(_data);
    }


    //ユニットデータの描画
    public void SetDraw(DataSet.DivisionData dv)
    {
        if (dv != null)
        {
            _data = dv;
        }

        _SideTartget.SetSelect(_data.target);
        _SideCycle.SetSelect(_data.tactics.permanency);
        _SideTiming.SetSelect(_data.tactics.timing);

        for (int i = 0; i < 6; i++)
        {
            valueControl g = _icon[i].GetComponent<valueControl>();
            coreButtonExpander b = _icon[i].GetComponent<coreButtonExpander>();
            // divs[i] == -1 marks an empty slot: its button gets index -1, is not interactable and
            // has its image hidden. Units with hp at or below zero are tinted gray.
            if (_data.divs[i] != -1)
            {
                b.buttonIndex = i;
                g.SetImage("ics", _data.unit[i].image1[4]);
                g.targetImage.color = (_data.unit[i].hp.now <= 0) ? Color.gray : Color.white;
            }
            else
            {
                b.buttonIndex = -1;
            }

            _icon[i].GetComponent<Button>().interactable = (_data.divs[i] == -1) ?false: true;
            g.enableImage(_data.divs[i] != -1);
            // The checkmark marks the unit that is currently shown.
            _iconLock[i].SetActive(selectUnitView == i);
        }

        // All five tactic toggles are cleared before refilling, so entries from a previously shown
        // unit don't linger.
        for (int i = 0; i < 5; i++)
        {
            _Item[i].GetComponent<valueControl>().text = string.Empty;
            _Item[i].GetComponent<valueControl>().targetImage.enabled = false;
            _Item[i].GetComponent<coreToggleExpander>().buttonIndex = -1;
            _Item[i].GetComponent<Toggle>().isOn = false;
        }

        DataSet.UnitData u = (selectUnitView == -1) ? null : _data.unit[selectUnitView];
        if (u != null)
        {
            // _list must hold at least five entries. Null or unnamed entries are skipped, so the
            // names fill the toggles from the first one with no gaps.
            List<DataSet.TacticsDataSet> _list = u.GetSkillAllTacticsT(u.tactics, HDDataSetDef.UNITDATASET_TACTICS);
            List<string> nameList = new List<string>();
            List<string> iconList = new List<string>();

            for (int i = 0; i < 5; i++)
            {
                if (_list[i] != null && _list[i].name != string.Empty)
                {
                    nameList.Add(UnitInfoHandler.GetDrawSkillTactics(_list[i].GetLevel, _list[i].name, _list[i].power));
                    iconList.Add(_list[i].icon);
                }
            }

            for (int i = 0; i < 5; i++)
            {
                valueControl g = _Item[i].GetComponent<valueControl>();
                coreToggleExpander t = _Item[i].GetComponent<coreToggleExpander>();
                t.buttonIndex = -1;

                if (i < nameList.Count)
                {
                    t.buttonIndex = i;
                    g.text = nameList[i];
                    g.targetImage.sprite = BinaryLoad.Load<Sprite>(iconList[i]);
                    g.targetImage.enabled = true;
                    // A toggle is lit only when the shown unit owns the committed tactic and the
                    // toggle index equals selectList.
                    if (selectUnitView == selectUnit && selectList == i)
                    {
                        _Item[i].GetComponent<Toggle>().isOn = true;
                    }
                }
                else
                {
                    g.text = string.Empty;
                    g.targetImage.sprite = null;
                    g.targetImage.enabled = false;
                }
            }
        }

        if (_data.tactics.name != string.Empty)
        {
            DataSet.TacticsDataSet v = GameDatas.Instance.userData.tacticsDatas.Find(a => a.id == _data.tactics.id);
            // cost / 100 is shown as the level, left-aligned in three characters. Example: cost
            // 250 gives "Lv.2" padded to three characters, then a space and the name.
            _setskill.text = $"Lv.{v.cost / 100,-3} {v.name}";
            _setskill.SetImage("ics", _data.unit[_data.tactics.user].image1[4]);
            _setskillicon.sprite = BinaryLoad.Load<Sprite>(v.icon);
            _setskillicon.enabled = true;
        }
        else
        {
            _setskill.text = string.Empty;
            _setskillicon.enabled = false;
        }
        _setskill.enableImage(_data.tactics.name != string.Empty);

        // In the Atheist state only the target selector stays usable. Cycle, timing and the skill
        // label are dimmed to half alpha, and the label text is replaced.
        if(Atheist)
        {
            CanvasGroup cg = _SideTartget.GetComponent<CanvasGroup>();
            cg.alpha = 1f;
            cg.interactable = true;
            cg = _SideCycle.GetComponent<CanvasGroup>();
            cg.alpha = 0.5f;
            cg.interactable = false;
            cg = _SideTiming.GetComponent<CanvasGroup>();
            cg.alpha = 0.5f;
            cg.interactable = false;
            _setskill.GetComponent<CanvasGroup>().alpha = 0.5f;
            _setskill.text = TextResource.Get("scene_operation", "使用不可");
        }
        else
        {
            CanvasGroup cg = _SideTartget.GetComponent<CanvasGroup>();
            cg.alpha = 1f;
            cg.interactable = true;
            cg = _SideCycle.GetComponent<CanvasGroup>();
            cg.alpha = 1f;
            cg.interactable = true;
            cg = _SideTiming.GetComponent<CanvasGroup>();
            cg.alpha = 1f;
            cg.interactable = true;
            _setskill.GetComponent<CanvasGroup>().alpha = 1f;
        }
    }


    /// <summary>
    /// ユニット情報を右スイッチ
    /// </summary>
    public void OnUnitR()
    {
        // Scans forward over the six slots, wrapping with % 6 and ending back on the current slot,
        // so the view stays put when no other slot is filled. Example: view 4 with slots 5 and 0
        // empty and slot 1 filled checks i = 5, 6 and 7, and picks slot 1.
        for (int i = selectUnitView +1; i <= selectUnitView +6; i++)
        {
            if (_data.divs[i % 6] != -1)
            {
                selectUnitView = i%6;
                break;
            }
        }
        OnViewInfo(selectInfo);
        SetDraw();
    }

    /// <summary>
    /// ユニット情報を左スイッチ
    /// </summary>
    public void OnUnitL()
    {
        // Starting at view + 5 equals view - 1 modulo 6, so this steps left with wraparound.
        // Example: from view 0 the scan begins at slot 5.
        for (int i = selectUnitView + 5; i >= selectUnitView; i--)
        {
            if (_data.divs[i % 6] != -1)
            {
                selectUnitView = i % 6;
                break;
            }
        }
        OnViewInfo(selectInfo);
        SetDraw();
    }


    //スキル情報を表示
    public void OnViewInfo(CoreSystem.coreButtonEventData ev)
    {
        // Remembers which tactic button was pressed, so the description survives switching units.
        selectInfo = ev.buttonIndex;
        OnViewInfo(selectInfo);
    }

    public void OnViewInfo(int ev)
    {
        _infoSkill.text = string.Empty;
        // The text is cleared first, then the method stops if no tactic or unit is selected or
        // CheckUnit rejects the slot.
        if (ev == -1 || selectUnitView == -1 || !_data.CheckUnit(selectUnitView))
        {
            return;
        }

        string id = _data.unit[selectUnitView].tactics[ev].id;
        if (!string.IsNullOrEmpty(id))
        {
            DataSet.TacticsDataSet t = GameDatas.Instance.userData.tacticsDatas.Find(a => a.id == id);
            // Example: cost 300, name "A" and comment "B" give "Lv.3 A;B".
            string str = "Lv." + (t.cost / 100).ToString() + " " + t.name + ";" + t.comment;
            _infoSkill.text = str;
        }
    }

    //ユニットの切り替え
    public void SetUnitList(CoreSystem.coreButtonEventData ev)
    {
        // Switching the shown unit leaves the committed selection in selectUnit and selectList
        // unchanged.
        selectUnitView = ev.buttonIndex;
        OnViewInfo(selectInfo);
        SetDraw();
    }

    //スキルの決定
    public void SetSkillList(CoreSystem.coreButtonEventData ev)
    {
        // In the Atheist state tactic choice is refused outright, with no redraw or sound.
        if (Atheist)
        {
            return;
        }

        if (ev.buttonIndex != -1)
        {
            selectList = ev.buttonIndex;
            // The toggle state after the click decides the outcome: on commits the shown unit, off
            // sets selectUnit to -1 so SetupData clears the tactic.
            if (_Item[ev.buttonIndex].GetComponent<Toggle>().isOn)
            {
                selectUnit = selectUnitView;
            }
            else
            {
                selectUnit = -1;
            }
        }
        SetupData();


        SetDraw();
        SoundManager5.Instance.PlaySystem(_setskilla);
    }

    [SerializeField] AudioClip _setskilla = null;
    //データのセットアップ
    public void SetupData()
    {
        _data.target = _SideTartget.select;
        _data.tactics.permanency = _SideCycle.select > 0;
        _data.tactics.timing = _SideTiming.select;

        // A tactic is committed only when both a unit and a tactic index are chosen; otherwise the
        // division's tactic is cleared.
        if (selectUnit != -1 && selectList != -1)
        {
            var td = _data.unit[selectUnit].tactics[selectList];
            if (!string.IsNullOrEmpty(td.id))
            {
                //計略IDで選択
                int find = GameDatas.Instance.userData.tacticsDatas.FindIndex(a => a.id == td.id);
                // The tactic is matched by id in the user's tactic list. An id that is not found
                // leaves the data unchanged.
                if (find > -1)
                {
                    _data.SetTacticsData(selectUnit, find, (HDDataSetDef.ENUMTACTICSDATASETTIMING)_data.tactics.timing, _data.tactics.permanency, _data);
                    _data.unit[selectUnit].tacticsIndex = selectList;
                }
            }
        }
        else
        {
            // Clearing only happens when a user above NONINDEX is recorded, but the index and the
            // unit tactical data are reset in every case.
            if (_data.tactics.user > HDDataSetDef.NONINDEX)
            {
                _data.ClearTacticsData2();
            }
            _data.tactics.index = -1;
            _data.tactics.ReetUnitTacticalData();
        }

    }
}

/*
 * Displays one division's data in a UI panel: its name, four stats, life, gauge, progress, cost,
 * leader marker, six unit icons, skill label and lock state. Set stores the data and DataDaraw
 * pushes it into child controls bound by the SetComponent paths, skipping optional ones left
 * unassigned. The slide methods tween the Background horizontally, and the click handlers forward
 * an index to _viewCallback or open unit info. DataDaraw ends by refreshing the DivisionController
 * on the same object, which Start passes to RequireComponent.
 */
using System.Linq;

using CoreSystem;
using DataSet;
using DG.Tweening;
using UIMod.Components;
using UIMod.Extensions;
using UIMod.Unity.Extensions;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UnitGroupHandler : ComponentsBase
{
    /// <summary>
    /// Serializable so the event can be wired in the inspector; the int it carries is a button
    /// index or whatever is passed to OnViewCallback.
    /// </summary>
    [System.Serializable]
    public class viewCallbackEvent : UnityEvent<int> { }

    DivisionData _data;
    public DivisionData data { get { return _data; } }

    [SerializeField]
    [SetComponent("Background/Panel/GName")]
    private Text _uniName;

    [SerializeField]
    [SetComponent("Background/Panel/Pow")]
    private valueControl _Pow;

    [SerializeField]
    [SetComponent("Background/Panel/Def")]
    private valueControl _Def;

    [SerializeField]
    [SetComponent("Background/Panel/Spd")]
    private valueControl _Spd;

    [SerializeField]
    [SetComponent("Background/Panel/Wis")]
    private valueControl _Wis;

    [SerializeField]
    [SetComponent("Background/Panel/Life")]
    private valueControl _Life;

    [SerializeField]
    [SetComponent("Background/Panel/GaugeSp")]
    private valueControl _GaugeSp;

    [SerializeField]
    [SetComponent("Background/Panel/APar")]
    private valueControl _APar;

    [SerializeField]
    [SetComponent("Background/Panel/UnitIcon/icon_leader")]
    private RectTransform _LeaderImage;
    private int _Leader;

    [SerializeField]
    [SetComponent("Background/Panel/TCost")]
    private valueControl _TCost;

    [SerializeField]
    [SetComponent("Lock")]
    private GameObject _Lock;

    /// <summary>
    /// SetIcons and SetBlockLock index slots 0 to 5, so this array needs at least six entries.
    /// </summary>
    [SerializeField]
    [SetComponent("Background/Panel/UnitIcon/icon_unit{0}",6)]
    private GameObject[] _Icons;

    [SerializeField]
    [CheckComponent("Background")]
    private RectTransform _Background;

    [SerializeField]
    [SetComponent("this")]
    private SideSelectorButton _sideSelectorButton;

    [SerializeField]
    [SetComponent("Background/Panel/Button")]
    private coreButtonExpander _shiftButton;

    [SerializeField]
    [SetComponent("Background/Panel/Number")]
    private coreButtonExpander _Number;

    [SerializeField]
    [SetComponent("Background/Panel/Toggle")]
    private Toggle _ToggleSkill;

    [SerializeField]
    [SetComponent("Background/Panel/Toggle/Label")]
    private Text _LabelSkill;

    [SerializeField]
    [SetComponent("this")]
    private coreToggleExpander _coreToggleExpander;

    [SerializeField]
    [SetComponent("Background/Panel")]
    private GameObject _Panel;


    [SerializeField]
    private GameObject _showInfo;

    [SerializeField]
    private viewCallbackEvent _viewCallback;

    /// <summary>
    /// When set, the leader marker is positioned from the opposite end, and SetIcons grays out
    /// units whose life is zero or below.
    /// </summary>
    [SerializeField]
    private bool _revLeader;

    private void Start()
    {
        this.RequireComponent<DivisionController>();
    }

    private void Update()
    {
    }

    /// <summary>
    /// The array must hold at least six entries. A null slot clears the sprite but keeps the slot's
    /// previous color.
    /// </summary>
    public void SetIcons(UnitData[] u)
    {
        for (int i = 0; i < 6; i++)
        {
            var img = _Icons[i].GetComponent<Image>();
            if (u[i] != null)
            {
                img.overrideSprite = BinaryLoad.LoadSpriteMultiple("ics", u[i].image1[4]);
                if (_revLeader)
                {
                    if (u[i].hp.now <= 0)
                        img.color = Color.gray;
                    else
                        img.color = Color.white;
                }
                else
                    img.color = Color.white;
            }
            else
                img.overrideSprite = null;
        }
    }
    /// <summary>
    /// Moves the marker 30 units per slot and leaves y unchanged: n = 2 gives x = 60, or 150 - 60 =
    /// 90 when reversed. Passing -1 only hides the marker.
    /// </summary>
    public void SetLeader(int n)
    {
        if (n != -1)
        {
            Vector2 pos = _LeaderImage.localPosition;
            if (_revLeader)
                pos.x = 150 - (n * 30);
            else
                pos.x = (n * 30);
            _LeaderImage.localPosition = pos;
        }

        _LeaderImage.gameObject.SetActive(n != -1);
    }
    /// <summary>
    /// True restores white icons and enables the shift button. False tints every icon 0.4 gray and
    /// disables it. This overwrites the gray that SetIcons applies to defeated units.
    /// </summary>
    public void SetBlockLock(bool b)
    {
        if (b)
        {
            for (int a = 0; a < 6; a++)
            {
                _Icons[a].GetComponent<Image>().color = Color.white;
            }
        }
        else
        {
            for (int a = 0; a < 6; a++)
            {
                _Icons[a].GetComponent<Image>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
            }
        }
        
        if (_shiftButton != null)
        {
            _shiftButton.ButtonTarget.interactable = b;
            _shiftButton.enableClick = b;
        }
    }
    /// <summary>
    /// A null argument keeps the previously stored data and simply redraws it.
    /// </summary>
    public void Set(DivisionData d)
    {
        if (d != null)
            _data = d;

        DataDaraw();
    }
    /// <summary>
    /// The panel body is shown only when the division has a leader, that is leader != -1.
    /// </summary>
    public void DataDaraw()
    {
        if (_data == null)
            return;

        if (_Panel != null)
            _Panel.SetActive(_data.leader != -1);

        if (_uniName != null)
            _uniName.text = _data.unique;

        // Indices 0 to 3 feed Pow, Def, Spd and Wis, 4 is max life and 5 is current life. Life
        // turns green only when full. _Life has no null check, so it must be assigned.
        var st = _data.GetStatusAll().ToArray();
        _Life.value1 = st[5];
        _Life.max1 = st[4];
        _Life.color = (st[4] != st[5]) ? Color.white : Color.green;
        if (_Pow != null)
            _Pow.Set(st[0]);
        if (_Def != null)
            _Def.Set(st[1]);
        if (_Spd != null)
            _Spd.Set(st[2]);
        if (_Wis != null)
            _Wis.Set(st[3]);

        // The force value is scaled down by 100, so 250 shows as 2.5.
        if (_GaugeSp != null)
            _GaugeSp.Set(_data.force / 100.0f, 5);
        if (_APar != null)
            _APar.Check(_data.progress);
        if (_TCost != null)
            _TCost.value1 = _data.GetHealthCost(TreatmentControl.HealthPer);
        SetLeader(_data.leader);
        if (_ToggleSkill != null)
        {
            // A state of 2 turns the toggle on and later colors the skill label red.
            _ToggleSkill.isOn = _data.state == 2;
            var buttom = _ToggleSkill.GetComponent<coreToggleExpander>();
            if (buttom != null)
                buttom.buttonIndex = _data.index;
        }


        if (_LabelSkill != null)
        {
            // Cleared first so that the label stays empty when there is no trick or no passive
            // data for it.
            _LabelSkill.text = string.Empty;
            var skillData = _data.GetTrick();
            var color = (_data.state == 2) ? "red" : "white";
            if (skillData != null)
            {
                var pasiveData = ExValue.GetPassiveDataSet(skillData.id);
                if (pasiveData != null)
                    _LabelSkill.text = string.Format("<color={0}>{1}</color>",color, pasiveData.name);
            }
        }

        SetIcons(_data.unit);
        if (_Lock != null)
        {
            // A standby division shows the lock overlay and stops this toggle from reacting to
            // clicks.
            _Lock.SetActive(_data.IsStandby());
        }
        _coreToggleExpander.enableClick = !_data.IsStandby();

        // Requires a DivisionController on this object. GetComponent returns null otherwise.
        this.GetComponent<DivisionController>().SafeUpdateView();
    }
    /// <summary>
    /// True slides Background right to x = 25 over 0.3 s, unless the division is on standby. False
    /// snaps it back to x = 0.
    /// </summary>
    public void SetSildRight(bool b)
    {
        if (b)
        {
            if (!_data.IsStandby())
            {
                _Background.DOAnchorPosX(25.0f, 0.3f).SetEase(Ease.OutCubic);
            }
        }
        else
        {
            // Killing the tween first stops a running slide from overwriting the snapped position.
            _Background.DOKill();
            var pos = _Background.anchoredPosition;
            pos.x = 0;
            _Background.anchoredPosition = pos;
        }
    }
    /// <summary>
    /// Mirrors SetSildRight, sliding to x = -25.
    /// </summary>
    public void SetSildLeft(bool b)
    {
        if (b)
        {
            if (!_data.IsStandby())
            {
                _Background.DOAnchorPosX(-25.0f, 0.3f).SetEase(Ease.OutCubic);
            }
        }
        else
        {
            _Background.DOKill();
            var pos = _Background.anchoredPosition;
            pos.x = 0;
            _Background.anchoredPosition = pos;
        }
    }

    /// <summary>
    /// Forwards a click on this object to CoreModalControl.
    /// </summary>
    public void OnClickThrow()
    {
        CoreModalControl.ExecuteEventClick(this.gameObject);
    }
    /// <summary>
    /// Invokes _viewCallback directly with the caller's value.
    /// </summary>
    public void OnViewCallback(int n)
    {
        _viewCallback.Invoke(n);
    }
    public void OnViewCallback(coreButtonEventData e)
    {
        _viewCallback.Invoke(e.buttonIndex);
    }

    /// <summary>
    /// buttonIndex selects a slot in _data.unit, and an empty slot does nothing. _showInfo must
    /// carry an IShowInfo component.
    /// </summary>
    public void OnUnitInfoView(coreButtonEventData e)
    {
        var unitdata = _data.unit[e.buttonIndex];
        if (unitdata != null)
        {
            _showInfo.GetComponent<IShowInfo>().InfomationDrawData(unitdata);
        }
    }
}

/*
 * Draws one unit slot: a portrait, an hp bar, a number chosen by _dataType, two equipment icons,
 * and optional formation flag and job icons. Set decides whether to redraw. DataDaraw paints
 * everything and then asks a SingleUnitController on the same object to update its view.
 * DataDarawData repaints only the numbers and the equipment. The lock methods adjust colours and
 * the click and drag permissions of sibling expander components, and a tribemask unit always
 * counts as locked. The button handlers forward to serialized events or to an info panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UIMod;
using UIMod.Components;
using UIMod.Extensions;
using UIMod.Unity.Extensions;
using CoreSystem;

public class SingleUnitBlockHandler : ComponentsBase
{
    /// <summary>
    /// Selects what _Numeric shows: life is current hp, and cost is GetHealthCost at
    /// TreatmentControl.HealthPer.
    /// </summary>
    public enum DataType
    {
        life,
        cost
    }

    [NonSerialized]
    public DataSet.UnitData data;

    private int _standby = -99;
    private int _division = -99;

    [SerializeField, SetComponent("Panel")]
    private GameObject _Panel;

    [SerializeField, SetComponent("Panel/Numeric")]
    private valueControl _Numeric;

    [SerializeField, SetComponent("Panel/Bar")]
    private valueControl _Bar;

    [SerializeField, SetComponent("Panel/Image")]
    private Image _Image;

    [SerializeField, SetComponent("Panel/front")]
    private Image _front;

    [SerializeField, SetComponent("Panel/disable")]
    private GameObject _disable;

    [SerializeField, SetComponent("Panel/equ{0}/Image", 2)]
    private Image[] _equImage;

    [SerializeField, SetComponent("Panel/dived")]
    private Image _dived;

    [SerializeField, SetComponent("Panel/typed")]
    private Image _typed;

    [SerializeField]
    private DataType _dataType;

    public GameObject _showInfo;

    [SerializeField]
    private coreButtonEvent _equpEvent;

    [SerializeField]
    private coreButtonEvent _equpRejectEvent;

    void Awake()
    {
        // Hides the disabled overlay on load.
        _disable.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        // Called with SingleUnitController, the component that DataDaraw later fetches and
        // updates.
        this.DelayedRequireComponent<SingleUnitController>();
    }

    void OnEnable()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Set(DataSet.UnitData d, bool b)
    {
        // A null d is ignored and the old data is kept. Passing the same unit again with b false
        // leaves the view untouched; b true forces a full redraw.
        if (d != null && ((data != d) || b))
        {
            data = d;
            DataDaraw();
        }
    }

    public void SetVisible(bool b)
    {
        // Missing button or drag components are skipped; the panel is hidden or shown either way.
        var button = this.GetComponent<coreButtonExpander>();
        if (button != null)
        {
            button.enabledEvent = b;
        }
        var drag = this.GetComponent<coreDrugExpander>();
        if (drag != null)
        {
            drag.enabled = b;
        }
        _Panel.SetActive(b);
    }

    public void SetDivisionLock(int n)
    {
        // Does nothing unless both images are assigned. n 2 tints the frame (0, 0.4, 0.6) and
        // shows "ui_formation_flag2"; -1 restores black and hides the flag.
        if (_front != null && _dived != null)
        {
            if (n != -1)
            {
                _front.color = new Color(0f, 0.4f, 0.6f, 1f);
                _dived.sprite = BinaryLoad.LoadResources<Sprite>("ui_formation_flag" + n.ToString());
                _dived.enabled = true;
            }
            else
            {
                _front.color = Color.black;
                _dived.enabled = false;
            }
        }
    }

    public void SetTypeLock(int n)
    {
        if (_typed != null)
        {
            if (n != -1)
            {
                // n indexes ExValue.jobImage; -1 hides the icon instead.
                _typed.sprite = BinaryLoad.Load<Sprite>(ExValue.jobImage[n]);
                _typed.enabled = true;
            }
            else
            {
                _typed.enabled = false;
            }
        }
    }

    public void SetBlockLock(bool b)
    {
        if (data != null)
        {
            // A tribemask unit overrides b, so its portrait stays dimmed to grey 0.4 whatever the
            // caller passes; unlocked portraits are white.
            if (data.tribemask)
                b = false;
        }

        if (_Image != null)
        {
            if (b)
            {
                _Image.color = Color.white;

            }
            else
            {
                _Image.color = new Color(0.4f, 0.4f, 0.4f, 1f);
            }
        }
    }

    public void SetButtonLock(bool b)
    {
        if (data != null)
        {
            // Same tribemask override, applied to clicking.
            if (data.tribemask)
                b = false;
        }
        if (this.GetComponent<coreButtonExpander>() != null)
        {
            this.GetComponent<coreButtonExpander>().enableClick = b;
        }
    }

    public void SetDrugLock(bool b)
    {
        if (data != null)
        {
            // Same tribemask override, applied to dragging.
            if (data.tribemask)
                b = false;
        }
        if (this.GetComponent<coreDrugExpander>() != null)
        {
            this.GetComponent<coreDrugExpander>().enableDrag = b;
        }
    }

    public void DataDaraw()
    {
        if (data != null)
        {
            // _Numeric and _Bar are optional here, but _Image, the _equImage array and data.image1
            // must be present.
            if (_Numeric != null)
            {
                switch (_dataType)
                {
                    case DataType.life:
                        _Numeric.value1 = data.hp.now;
                        break;
                    case DataType.cost:
                        _Numeric.value1 = data.GetHealthCost(TreatmentControl.HealthPer);
                        break;
                }
            }

            if (_Bar != null)
            {
                _Bar.value1 = data.hp.now;
                _Bar.max1 = data.hp.max;
            }

            // The Image object's name caches the loaded portrait path, so the sprite reloads only
            // when the path changes or no sprite is set. image1 needs at least three entries.
            if (_Image.sprite == null || _Image.name != data.image1[2])
            {
                _Image.sprite = BinaryLoad.Load<Sprite>(data.image1[2], BinaryLoad.LoadType.Resources);
                _Image.name = data.image1[2];
            }

            for (int i = 0; i < 2; i++)
            {
                // equip needs two entries. A slot with equipID -1 has its sprite cleared and shows
                // the empty-slot color.
                if (_equImage[i] != null && data.equip[i].equipID != -1)
                {
                    // An equipped slot with an empty name still loads its icon, but shows it
                    // translucent black like an empty slot.
                    if (!(data.equip[i].name == string.Empty))
                    {
                        _equImage[i].color = Color.white;
                    }
                    else
                    {
                        _equImage[i].color = new Color(0, 0, 0, 0.5f);
                    }
                    // equipID indexes ExValue.itemImage.
                    _equImage[i].sprite = BinaryLoad.LoadResources<Sprite>(ExValue.itemImage[data.equip[i].equipID]);
                }
                else if (_equImage[i] != null)
                {
                    _equImage[i].sprite = null;
                    _equImage[i].color = new Color(0, 0, 0, 0.5f);
                }
            }

            // Requires a SingleUnitController on this object; it runs after all the drawing above.
            this.GetComponent<SingleUnitController>().SafeUpdateView();
        }
    }

    public void DataDarawData()
    {
        // Refreshes the numbers and equipment without touching the portrait or the controller
        // view. Unlike DataDaraw, this requires _Bar to be assigned.
        if (data != null)
        {
            if (_Numeric != null)
            {
                switch (_dataType)
                {
                    case DataType.life:
                        _Numeric.value1 = data.hp.now;
                        break;
                    case DataType.cost:
                        _Numeric.value1 = data.GetHealthCost(TreatmentControl.HealthPer);
                        break;
                }
            }

            _Bar.value1 = data.hp.now;
            _Bar.max1 = data.hp.max;

            for (int i = 0; i < 2; i++)
            {
                if (_equImage[i] != null && data.equip[i].equipID != -1)
                {
                    if (!(data.equip[i].name == string.Empty))
                    {
                        _equImage[i].color = Color.white;
                    }
                    else
                    {
                        _equImage[i].color = new Color(0, 0, 0, 0.5f);
                    }
                    _equImage[i].sprite = BinaryLoad.LoadResources<Sprite>(ExValue.itemImage[data.equip[i].equipID]);
                }
                else if (_equImage[i] != null)
                {
                    _equImage[i].sprite = null;
                    _equImage[i].color = new Color(0, 0, 0, 0.5f);
                }
            }
        }
    }

    public void OnUnitInfoView(coreButtonEventData e)
    {
        if (data != null)
        {
            // _showInfo must carry an IShowInfo component; nothing happens while data is null.
            _showInfo.GetComponent<IShowInfo>().InfomationDrawData(data);
        }
    }

    public void ReSet()
    {
        // Clearing the sprite makes the next DataDaraw reload the portrait whatever name is
        // cached.
        _Image.sprite = null;
        this.gameObject.SetActive(false);
    }

    public void OnSetEquipReject(coreButtonEventData e)
    {
        var n = this.GetComponent<coreButtonExpander>().buttonIndex;

        // Forwards the incoming buttonIndex with this object as the sender.
        _equpEvent.Invoke(new coreButtonEventData(gameObject, e.buttonIndex));
    }

    public void OnRejectEquip(coreButtonEventData e)
    {
        // Same forwarding shape, sent through the reject event.
        _equpRejectEvent.Invoke(new coreButtonEventData(this.gameObject, e.buttonIndex));
    }
}

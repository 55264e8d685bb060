/*
 * Shows one unit's data as a block in a list and passes player actions on that block out as events
 * that carry its list position. Set stores the unit and its leader flag, then redraws through
 * DataDaraw, which hides the panel when no unit is assigned. SetBlockLock switches the block
 * between an active look and a dimmed, non-interactive one. The handlers send ListIndex to events
 * wired in the inspector, so the owner must keep ListIndex equal to the block's slot.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

public class UnitBlockHandler : ComponentsBase {

    /// <summary>
    /// These are concrete, serializable subclasses of the generic UnityEvent, so the listener
    /// fields below can be wired in the inspector.
    /// </summary>
    [System.Serializable]
    public class _OnLeaderSetEvent : UnityEngine.Events.UnityEvent<int> { }
    [System.Serializable]
    public class _OnDeleteEvent : UnityEngine.Events.UnityEvent<int> { }
    [System.Serializable]
    public class _OnExchengeEvent : UnityEngine.Events.UnityEvent<int, int> { }


    /// <summary>
    /// Kept out of serialization, so it holds a unit only after Set is called at runtime.
    /// </summary>
    [System.NonSerialized]
    public DataSet.UnitData data;

    public int ListIndex;

    [SerializeField, SetComponent("Panel/uniName")]
    private valueControl _uniName;

    [SerializeField, SetComponent("Panel/Sta/Pow")]
    private valueControl _Pow;

    [SerializeField, SetComponent("Panel/Sta/Def")]
    private valueControl _Def;

    [SerializeField, SetComponent("Panel/Sta/Spd")]
    private valueControl _Spd;

    [SerializeField, SetComponent("Panel/Sta/Wis")]
    private valueControl _Wis;

    [SerializeField, SetComponent("Panel/Life")]
    private valueControl _Life;

    [SerializeField, SetComponent("Panel/Leader")]
    private Toggle _LeaderToggle;

    public bool Leader;

    [SerializeField, SetComponent("Panel/LeaderImage/Checkmark")]
    private GameObject _LeaderImage;

    [SerializeField, SetComponent("Panel/Jobs")]
    private Image _Jobs;

    [SerializeField, SetComponent("Panel/Background")]
    private Image _Background;

    [SerializeField, SetComponent("Panel")]
    private GameObject _Panel;

    [SerializeField, SetComponent("Panel/TCost")]
    private valueControl _TCost;

    /// <summary>
    /// The loop in DataDaraw reads two entries of this array, indexes 0 and 1.
    /// </summary>
    [SerializeField, SetComponent("Panel/equ{0}/Image", 2)]
    private Image[] _equImage;

    [SerializeField, SetComponent("Panel/ejectButton")]
    private coreButtonExpander _ejectButton;

    [SerializeField]
    private _OnLeaderSetEvent _OnLeaderSet;

    [SerializeField]
    private _OnDeleteEvent _OnDelete;

    [SerializeField]
    private _OnExchengeEvent _OnExchenge;

    [SerializeField]
    private coreButtonEvent _OnEquipReject;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }

    public void Set (DataSet.UnitData d, bool b)
    {
        data = d;
        Leader = b;
        DataDaraw();
    }

    public void DataDaraw()
    {
        // A null unit marks an empty slot, and the whole panel is hidden.
        if (data != null)
        {
            _uniName.text = data.unique;
            _Life.Set(data.hp.now, data.hp.max);
            // Life turns green only at full health; for example, 30 of 50 is white and 50 of 50 is
            // green.
            _Life.color = (data.hp.now != data.hp.max) ? Color.white : Color.green;
            if (_Pow    != null)    _Pow    .Set(data.status.pow);
            if (_Def    != null)    _Def    .Set(data.status.def);
            if (_Spd    != null)    _Spd    .Set(data.status.spd);
            if (_Wis    != null)    _Wis    .Set(data.status.wis);
            if (_LeaderToggle != null) _LeaderToggle.isOn = Leader;
            if (_LeaderImage != null)  _LeaderImage.SetActive(Leader);
            // Reads index 1 of image1, so that array needs at least two entries.
            _Background.sprite = BinaryLoad.Load<Sprite>(data.image1[1], BinaryLoad.LoadType.Resources);
            // The treatment cost uses the shared rate in TreatmentControl.HealthPer, so the block
            // must be redrawn when that rate changes.
            if(_TCost!=null) _TCost.value1 = data.GetHealthCost(TreatmentControl.HealthPer);
            if(_Jobs!=null)  _Jobs.sprite = BinaryLoad.Load<Sprite>(ExValue.jobImage[data.job]);

            for (int e = 0; e < 2; e++)
            {
                // A slot with equipID -1 has its sprite cleared and shows the empty-slot color.
                if(_equImage[e]!=null && data.equip[e].equipID != -1)
                {
                    // An equipped slot with an empty name is tinted half-transparent black instead
                    // of white.
                    _equImage[e].color = (data.equip[e].name != string.Empty) ? Color.white : new Color(0, 0, 0, 0.5f);
                    _equImage[e].sprite = BinaryLoad.Load<Sprite>(ExValue.itemImage[data.equip[e].equipID], BinaryLoad.LoadType.Resources);
                }
                else if (_equImage[e] != null)
                {
                    _equImage[e].sprite = null;
                    _equImage[e].color = new Color(0, 0, 0, 0.5f);
                }
            }
            
            // The panel is shown only after every field has been filled.
            _Panel.SetActive(true);
        }
        else
        {
            _Panel.SetActive(false);
        }
    }

    public void SetBlockLock(bool b)
    {
        // True unlocks the block; false dims the background to 40% grey and turns off eject,
        // leader toggling and dragging.
        if (b)
        {
            _Background.color = Color.white;
        }
        else
        {
            _Background.color = new Color(0.4f, 0.4f, 0.4f, 1);
        }
        if(_ejectButton != null)
        {
            _ejectButton.interactable = b;
            _ejectButton.enableClick = b;
        }
        if (_LeaderToggle != null)
        {
            _LeaderToggle.interactable = b;
            _LeaderToggle.GetComponent<coreToggleExpander>().enableClick = b;
        }
        // Dragging is switched only if the block has that component.
        if(GetComponent<coreDrugExpander>() != null)
        {
            GetComponent<coreDrugExpander>().enableDrag = b;
        }
        
    }

    public void OnLeaderSet(coreButtonEventData e)
    {
        _OnLeaderSet.Invoke(ListIndex);
    }

    public void OnDelete(coreButtonEventData e)
    {
        _OnDelete.Invoke(ListIndex);
    }
    
    public void OnExchengeUp()
    {
        // The second argument is a position offset: -1 moves the unit up one place, and
        // OnExchengeDown passes +1 to move it down.
        _OnExchenge.Invoke(ListIndex, -1);
    }

    public void OnExchengeDown()
    {
        _OnExchenge.Invoke(ListIndex, 1);
    }

    public void OnRejectEquip(coreButtonEventData e)
    {
        // Sends the event again with this block's GameObject as the sender and keeps the original
        // buttonIndex, so listeners can tell which block was pressed.
        _OnEquipReject.Invoke(new coreButtonEventData(gameObject, e.buttonIndex));
    }
}

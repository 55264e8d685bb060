/*
 * Displays the division currently selected in a DivisionlistHandler: its name, statistics,
 * tactics, six unit slots and a treatment cost. It also tracks which unit slot is selected.
 * DrawData fills every widget from a DivisionData, and OnCallUpdareDraw redraws from the list
 * handler's selection. The select methods keep the toggles in step with selectIndex.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

using DataSet;
using CoreSystem;

public class DivisionInfoHandler : ComponentsBase, ICallUpdareDraw {
    [SerializeField]
    [SetComponent("List/Unit{0}", 6)]
    private GameObject[] _Unit = null;
    [SerializeField]
    [SetComponent("Image/InputField")]
    private InputField _InputField = null;
    [SerializeField]
    [SetComponent("Image/Caption04a")]
    private valueControl _Caption04a = null;
    [SerializeField]
    [SetComponent("Image/Caption04b")]
    private valueControl _Caption04b = null;
    [SerializeField]
    [SetComponent("Image/Caption04c")]
    private valueControl _Caption04c = null;
    [SerializeField]
    [SetComponent("Image/TitleImage")]
    private valueControl _TitleImage = null;
    [SetComponent("List")]
    public coreSelectedEventExpander coreSelectedEvent = null;
    [SerializeField]
    [SetComponent("Image/TCost")]
    private valueControl _tCost = null;

    /// <summary>
    /// The unit in the chosen slot of the selected division, or null while no slot is chosen.
    /// </summary>
    public UnitData selectUnit {
        get {
            if(selectIndex != -1) {
                return _divisionlistHandler.selectDivision.unit[selectIndex];
            }
            return null;
        }
    }

    public DivisionData data {
        get {
            return _divisionlistHandler.selectDivision;
        }
    }

    [SerializeField]
    private DivisionlistHandler _divisionlistHandler = null;
    [SerializeField]
    [SetComponent("./InfoUnitPrefab")]
    private GameObject _showInfo = null;
    
	public GameObject selectObject = null;
    public int selectIndex = -1;
    
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void DrawData (DivisionData d) {
        if(_TitleImage != null) {
            _TitleImage.text = d.unique;
        } else {
            // Without a title widget, the name is shown in an editable field. An empty name on an
            // indexed division is filled from the text resource and written back into d; for
            // example, index 3 reads key initDivName_3.
            if(string.IsNullOrEmpty(d.unique) && d.index != -1) {
                d.unique = TextResource.Get("exvalues", "initDivName_" + d.index.ToString(), false);
            }
            _InputField.text = d.unique;
        }
        List<int> n = d.GetStatusAll();
        // Passes entries 5 and 4 of the status list to the caption.
        _Caption04a.Set(n[5], n[4]);
        _Caption04b.Set(d.force);
        // Tactics are read from data, the list handler's selection. The level is cost/100 with
        // integer division, so a cost of 250 shows "Lv.2" before the name, and an id that is not
        // found shows an empty caption.
        string id = data.tactics.id;
        TacticsDataSet eDate = GameDatas.Instance.userData.tacticsDatas.Find((a)=>a.id==id);
        _Caption04c.text = (eDate == null ? string.Empty : "Lv." + (eDate.cost/100).ToString() + " " + eDate.name);
        
        for(int i = 0; i < 6; i++) {
            // A divs entry of -1 marks an empty slot. The leader mark goes to the slot whose index
            // equals d.leader, and every slot is locked while the division is not on standby.
            if(d.divs[i] != -1) {
                _Unit[i].GetComponent<UnitBlockHandler>().Set(d.unit[i], (d.leader == i));
            }else {
                _Unit[i].GetComponent<UnitBlockHandler>().Set(null, false);
            }
            _Unit[i].GetComponent<UnitBlockHandler>().SetBlockLock(!d.IsStandby());
        }
        if(_tCost != null) {
            _tCost.value1 = _userData.UnitData.GetHealthCost(TreatmentControl.HealthPer);
        }
    }
    
    public void OnCallUpdareDraw () {
        if(data != null) {
            DrawData(data);
        }
    }

	public void OnSelect (coreButtonEventData e) {
		selectObject = e.selectTarget;
		selectIndex = e.buttonIndex;
	}

    public void OnUnitInfoView (coreButtonEventData e) {
        if(data != null) {
            // Shows details for the unit at the clicked button's slot of the selected division.
            _showInfo.GetComponent<IShowInfo> ().InfomationDrawData(data.unit[e.buttonIndex]);
        }
    }

    public void OnSelectUp () {
        coreSelectedEvent.SetSelect(PositionSide.Up);
        for(int i = 0; i < 6; i++) {
            // Only the toggle at selectIndex stays on; with selectIndex at -1, all six turn off.
            _Unit[i].GetComponent<Toggle>().isOn = (i == selectIndex);
        }
    }

    public void OnSelectDown () {
        coreSelectedEvent.SetSelect(PositionSide.Down);
        for(int i = 0; i < 6; i++) {
            _Unit[i].GetComponent<Toggle>().isOn = (i == selectIndex);
        }
    }
    public void OnScreenKey () {
        TouchScreenKeyboard.Open(string.Empty);
    }
}

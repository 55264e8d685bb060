/*
 * Lists ten player divisions as toggles, tracks which one is selected and exposes it as
 * selectDivision for other views. Start restores the previous selection from the selection event.
 * OnSelect records a new selection and triggers the draw update event. DrawData fills each group
 * from a division list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

using DataSet;
using CoreSystem;

public class DivisionlistHandler : ComponentsBase, ICallUpdareDraw {

    [SerializeField]
    [SetComponent("List/Group{0}", 10)]
    private GameObject[] _Group = null;
    [SetComponent("List")]
    public coreSelectedEventExpander coreSelectedEvent = null;
    [SerializeField]
    [SetComponent("TCost")]
    private valueControl _tCost = null;
    [SerializeField]
    [SetComponent("Setup/Image/Text")]
    private valueControl _Setup = null;
    [System.NonSerialized]
    public List<DivisionData> data = null;

    public GameObject selectObject = null;
    public int selectIndex = -1;
    
    public DivisionData selectDivision {
        get {
            if(selectIndex != -1) {
                return _userData.Divisions.player[selectIndex];
            }
            return null;
        }
    }

	// Use this for initialization
	void Start () {
        if(_Setup != null) {
            // Setup is enabled only while the divisions are not on standby.
            _Setup.enabled = !_userData.Divisions.IsStandby();
        }
        Selectable s = coreSelectedEvent.GetSelectObjectBack();
        for(int i = 0; i < 10; i++) {
            // Matches the remembered selectable against the ten groups. With no match, selectIndex
            // stays at -1.
            if (s && s.gameObject == _Group[i]) {
                selectObject = _Group[i];
                selectIndex = i;
                _Group[i].GetComponent<Toggle>().isOn = true;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
    
    public void SetData (List<DivisionData> d) {
        data = d;
        _Group[selectIndex].GetComponent<Toggle>().isOn = true;
    }
    
    public void DrawData (List<DivisionData> d) {
        // d must hold at least ten divisions. Each group is locked while its division is not on
        // standby.
        for(int i = 0; i < 10; i++) {
            _Group[i].GetComponent<UnitGroupHandler>().Set(d[i]);
            _Group[i].GetComponent<UnitGroupHandler>().SetBlockLock(!d[i].IsStandby());
        }
        if(_tCost != null) {
            _tCost.value1 = _userData.Divisions.GetHealthCost(TreatmentControl.HealthPer);
        }
        if(_Setup != null) {
            _Setup.value1 = _userData.Divisions.selectPlayers;
        }
    }
    
    public void OnCallUpdareDraw () {
        DrawData(data);
    }

	public void OnSelect (coreButtonEventData e) {
		selectObject = e.selectTarget;
		selectIndex = e.buttonIndex;

        // Raises the draw update so that views reading selectDivision show the new choice.
        CoreModalControl.Instance.CallUpdateDrawEvent();
	}

    public GameObject GetGroup(int n) {
        if((0 <= n) && (n < _Group.Length)) {
            return _Group[n];
        }
        // Out-of-range indices fall back to the first group; for example, GetGroup(12) returns
        // _Group[0].
        return _Group[0];
    }
}

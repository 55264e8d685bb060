/*
 * Fills up to ten fixed group slots from a list of division data and shows only as many slots as
 * there are entries. SetList stores the data, DrawList then configures each slot's toggle, index
 * and handler, and OnCallUpdareDraw redraws every slot.
 */
using DataSet;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapListPlayerHandler : ComponentsBase, ICallUpdareDraw {

    [SerializeField]
    [SetComponent("List")]
    ToggleGroup _Lists;

    [SerializeField]
    [SetComponent("List/Group{0}", 10)]
    GameObject[] _List;

    public GameObject[] List
    {
        get { return _List; }
    }

    /// <summary>
    /// Starts empty, so calling DrawList before SetList hides all ten slots.
    /// </summary>
    List<DataSet.DivisionData> _Data = new List<DataSet.DivisionData>();

    void Start() {
    }

    // Update is called once per frame
    void Update() {

    }


    public void SetList(List<DivisionData> d) {

        // A null argument keeps the previously stored list.
        if (d != null) _Data = d;

    }

    public List<GameObject> DrawList() {
        // With 3 entries, slots 0–2 are filled and shown and slots 3–9 are hidden; entries past
        // the tenth are never drawn.
        for (int i = 0; i < 10; i++) {

            if (i < _Data.Count) {
                // Standby entries leave the toggle group, so they are not mutually exclusive with
                // the other slots.
                if (_Data[i].IsStandby()) {
                    _List[i].GetComponent<Toggle>().group = null;
                }
                else {
                    _List[i].GetComponent<Toggle>().group = _Lists;
                }

                _List[i].GetComponent<CoreSystem.coreToggleExpander>().buttonIndex = _Data[i].index;
                _List[i].GetComponent<UnitGroupHandler>().Set(_Data[i]);
                _List[i].GetComponent<UnitGroupHandler>().Set(_Data[i]);
            }
            _List[i].SetActive(i < _Data.Count);
        }

        // Includes hidden slots as well as shown ones.
        return new List<GameObject>(_List);

    }

    public void OnCallUpdareDraw() {
        for (int i = 0; i < 10; i++) {
            _List[i].GetComponent<UnitGroupHandler>().DataDaraw();
        }


    }

    public void Reset() {
        for (int i = 0; i < 10; i++) {
            _List[i].GetComponent<CoreSystem.coreToggleExpander>().isOn = false;
            _List[i].GetComponent<UnitGroupHandler>().SetSildRight(false);
        }
    }

}

/*
 * Barrack unit list: Start fills the text choices of buttons 4 and 2, each with a heading entry
 * followed by translated type names or job names. OnSetDrawData binds each list block to a unit,
 * applies locks from standby, division and job, and wires click, submit and drop handling.
 * OnSetNavigation links the blocks as Selectables and selects the first one if nothing is
 * selected.
 */
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UnitlistBarrackHandler : UnitlistHandler, ICallUpdareDraw, ICoreListExpander
{

    void Start()
    {
        _coreListExpander.SetInit(this);
        List<string> strs = new List<string>();
        strs.Add(CoreSystem.TextResource.Get("scene_equipment","unitlist01"));
        for (int i = 0; i < SSTRTYPE.Count; i++)
        {
            strs.Add(CoreSystem.TextResource.Get("exvalues", SSTRTYPE[i]));
        }
        _Button[4].SetTextSelect(strs.ToArray());
        strs.Clear();
        strs.Add(CoreSystem.TextResource.Get("scene_equipment","unitlist02"));
        for (int i = 0; i < HDDataSetDef.STRJOBNAME.Count; i++)
        {
            strs.Add(CoreSystem.TextResource.Get("exvalues", HDDataSetDef.STRJOBNAME[i]));
        }
        _Button[2].SetTextSelect(strs.ToArray());

    }

    void Update()
    {

    }


    public override void OnSetDrawData(GameObject g, int n, bool b)
    {
        g.SetActive(true);
        SingleUnitBlockHandler suni = g.GetComponent<SingleUnitBlockHandler>();
        // An index of -1 or an empty slot hides the block and skips all wiring.
        if (n == -1)
        {
            suni.SetVisible(false);
            return;
        }
        if (unitData[n] == null)
        {
            suni.SetVisible(false);
            return;
        }
        suni.Set(unitData[n], b);
        suni._showInfo = _showInfo;

        // A standby of 0 locks both the block and its button; SetDrugLock receives true when the
        // unit has no division.
        suni.SetBlockLock(unitData[n].standby == 0);
        suni.SetButtonLock(unitData[n].standby == 0);
        suni.SetDivisionLock(unitData[n].division);
        suni.SetTypeLock(unitData[n].job);
        suni.SetDrugLock(unitData[n].division == -1);

        var ex = g.GetComponent<coreButtonExpander>();
        ex.buttonIndex = n;
        // Handlers are attached only when the events have persistent listeners.
        if (_OnClick.GetPersistentEventCount() > 0)
        {
            ex.SetClick(_OnClick);
        }
        if (_OnSubmit.GetPersistentEventCount() > 0)
        {
            ex.SetOnSubmit(_OnSubmit);
        }

        var exd = g.GetComponent<coreDrugExpander>();
        if (exd != null)
            exd.SetDropTarget(_DropTarget);

        suni.SetVisible(true);
    }

    public override void OnSetNavigation(GameObject[] g)
    {
        Selectable[] gs = NavigationSetters.ConvertArray(g);
        NavigationSetters.SetterSelectable(gs, 7);
        NavigationSetters.SideSetterSelectable(gs, _coreListExpander.navigation);
        // Selects the first block only when nothing is selected, so g must not be empty in that
        // case.
        if(_coreListExpander.SelectSelectable == null)
            _coreListExpander.SetSelect(gs[0]);
    }
}

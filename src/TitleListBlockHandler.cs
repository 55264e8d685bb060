/*
 * Fills ten fixed title slots from a list and shows the name of the entry whose index matches the
 * selected one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CoreSystem;
using System.Linq;

public class TitleListBlockHandler:ComponentsBase
{
    [SerializeField, SetComponent("name")] private valueControl _name;
    [SerializeField, SetComponent("List/list{0}",10)] private SingleTitleBlockHandler[] _titles;
    int _counts;
    private	DataSet.MedalDataSet	_data;

	void Start () {
        for (int i = 0; i < 10; i++) {
            _titles[i].Set(null);
        }
	}

	void Update () {

	}

    public void DrawData( int ix, List<DataSet.TitleDataSet> d )
    {
        _name.text =string.Empty;
        for (int i = 0; i < 10; i++) {
            // Every toggle is turned off first, so only entries matching ix stay on; ix -1 or no
            // match leaves the name empty, and slots past d.Count are cleared.
            _titles[i].GetComponent<UnityEngine.UI.Toggle>().isOn = false;
            if ( i < d.Count ) {
                _titles[i].Set(d[i]);
                if ( ix == d[i].index ) {
                    _name.text = d[i].name;
                    _titles[i].GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                }
            } else {
                _titles[i].Set(null);
            }
        }   
    }

}

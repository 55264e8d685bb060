/*
 * Draws two title columns, one per medal, and caches the medals, the all switch and the selected
 * indices so DrawData(sel) and OnCallUpdareDraw can redraw with the same inputs.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CoreSystem;

public class TitleListHandler:ComponentsBase,ICallUpdareDraw
{
    [SerializeField, SetComponent("TitleList{0}",2)] private TitleListBlockHandler[] _titleLists;

    private	DataSet.MedalDataSet[]	_data = new DataSet.MedalDataSet[2];
    private	int[]	_selectTitle = new int[2]{-1,-1};
    private bool _allSwitch;
    
	void Start () {
    }

	void Update () {
	}

    public void DrawDataClear()
    {
        // Clears both columns and the cache; -1 selects nothing.
        DrawData(new DataSet.MedalDataSet[]{null,null}, false, new int[]{-1,-1});
    }

    public void DrawData(int[] sel)
    {
        DrawData(_data, _allSwitch,sel);
    }

    public void DrawData(DataSet.MedalDataSet[] d, bool al) {
        DrawData(d,al,new int[]{-1,-1});
    }

    public void DrawData(DataSet.MedalDataSet[] d, bool al, int[] sel)
    {
        _allSwitch = al;
        for ( int i =0; i < 2;i++ ) {
            _data[i] = d[i];
            _selectTitle[i] = sel[i];
            List<DataSet.TitleDataSet> list;
            // A null medal draws an empty column.
            if ( d[i] == null ) {
                _titleLists[i].DrawData(_selectTitle[i], new List<DataSet.TitleDataSet>());
                continue;
            }
            if (_allSwitch == false) {
                // Without the all switch, a column shows the medal's titles whose pos is its own
                // number (1 or 2) or 0, so pos 0 titles appear in both columns; with it, every
                // title of the medal is shown.
                list = _userData.titelData.FindAll(a => ((a.medal[0] == _data[i].index && (a.pos == (i + 1) || a.pos == 0))));
            } else {
                list = _userData.titelData.FindAll(a => (a.medal[0] == _data[i].index));
            }
            _titleLists[i].DrawData(_selectTitle[i], list);
        }
    }

    public void OnCallUpdareDraw()
    {
       DrawData(_data,_allSwitch,_selectTitle);
    }

}

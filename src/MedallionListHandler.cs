/*
 * Draws the medal grid. The pool medal 0 has its own block and medals 1 to 40 fill forty blocks,
 * each marked settable or not for the current unit. The unit is kept so OnCallUpdareDraw can
 * redraw it with fresh counts.
 */
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CoreSystem;

public class MedallionListHandler : ComponentsBase, ICallUpdareDraw
{
    #region インスペクタ変数

    [SerializeField, SetComponent("buttom/back/Medallionz")]
    MedallionBlockHandler _Medallionz;
    [SerializeField,SetComponent("List/Medallion{0}",40)]
    MedallionBlockHandler[] _medals;

    UnitData _UnitData;

    [SerializeField]
    bool _test = false;
    #endregion

    #region　パブリック関数

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DrawDataReset()
    {

        // Block i shows medal i+1.
        for (int i = 0, n = 1; i < 40; ++i, ++n)
        {
            _medals[i].SetLRReset();
        }
    }

    public void DrawData(UnitData u)
    {
        _UnitData = u;
        if (_Medallionz != null)
        {
            _Medallionz.DrawData(0, _userData.medalData[0], _userData.forceData.medals[0],true,true);
        }

        for (int i = 0, n = 1; i < 40; ++i, ++n)
        {
            bool setable = true;
            if (u != null)
            {
                // With a unit, a medal is settable only when its limit is at or below the unit's
                // rank and the unit's type is not "英雄".
                setable = _userData.medalData[n].limit <= u.rank && u.type != "英雄";
            }

            // Test mode shows every medal as owned, with a count of 10.
            if (_test == true)
            {
                _medals[i].DrawData(n, _userData.medalData[n], 10, true, setable);
            }
            else
            {
                // Medal data is passed only when IsMedals reports the medal; otherwise null is
                // passed.
                _medals[i].DrawData(n, _userData.forceData.IsMedals(n) ? _userData.medalData[n] : null, _userData.forceData.medals[n], _userData.forceData.IsMedals(n), setable);
            }
        }

    }

    public void OnCallUpdareDraw()
    {
        // Redraws with the unit from the last DrawData call.
        DrawData(_UnitData);
    }

    #endregion
}

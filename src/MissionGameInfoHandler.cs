/*
 * Fills the game-state panel from the current user data. It draws the moved gauge against
 * HDDataSetDef.MAXMOVED and the law and chaos gauges. The ruin and gate gauges are hidden while
 * their value is 0. Nine unit rows take their visibility, values and icon style from entries of
 * the Flags array. DrawList runs once from Start and calls DrawUnit for each row.
 */
using System;
using DataSet;
using CoreSystem;
using UnityEngine;

/// <summary>
/// ミッション選択画面の左下に表示する、ミッション情報クラス
/// </summary>
public class MissionGameInfoHandler : ComponentsBase
{
    [SerializeField, SetComponent("moved")]
    valueControl _moved;
    [SerializeField, SetComponent("law")]
    valueControl _law;
    [SerializeField, SetComponent("chaos")]
    valueControl _chaos;
    [SerializeField, SetComponent("ruin")]
    valueControl _ruin;
    [SerializeField, SetComponent("gate")]
    valueControl _gate;
    [SerializeField, SetComponent("unit{0}", 9)]
    GameObject[] _unit;
    [SerializeField, SetComponent("unit{0}/Value0", 9)]
    valueControl[] _value0;
    [SerializeField, SetComponent("unit{0}/Value1", 9)]
    valueControl[] _value1;

    void Start()
    {
        this.DrawList();
    }

    public void DrawList()
    {
        // 行動力ゲージ
        this._moved.value1 = _userData.gameData.moved;
        this._moved.max1 = HDDataSetDef.MAXMOVED;

        // 法・カオスゲージ
        this._law.value1 = _userData.gameData.law;
        this._chaos.value1 = _userData.gameData.chaos;

        // 滅亡度ゲージ
        if (this._ruin != null)
        {
            // The ruin gauge is optional; when present it is hidden while ruin is 0 but still gets
            // its value.
            this._ruin.gameObject.SetActive(_userData.gameData.ruin != 0);
            this._ruin.value1 = _userData.gameData.ruin;
        }

        // 地獄門
        if (this._gate != null)
        {
            // Like ruin, the gate gauge is skipped when unassigned and hidden while its flag is 0.
            this._gate.gameObject.SetActive(_userData.Flags[144] != 0);
            this._gate.value1 = _userData.Flags[144];
        }

        // パーティ・隠密
        this.DrawUnit(0, _userData.Flags[61]);
        this.DrawUnit(1, _userData.Flags[62]);
        this.DrawUnit(2, _userData.Flags[63]);
        this.DrawUnit(3, _userData.Flags[64]);
        this.DrawUnit(4, _userData.Flags[65]);
        // Rows 5 to 7 pass -1, which no case in DrawUnit matches, so they keep their current icon;
        // the other rows take their style from a flag.
        this.DrawUnit(5, -1);
        this.DrawUnit(6, -1);
        this.DrawUnit(7, -1);
        this.DrawUnit(8, _userData.Flags[79]);

    }

    public void DrawUnit(int ix, int b)
    {
        // Rows 0 to 7 use offset 1 for the visibility flag and first value, and row 8 uses offset
        // 11; both use 170 + ix + 1 for the second value.
        if (ix != 8)
        {
            // For ix = 2 this checks Flags[43], then shows Flags[3] and Flags[173].
            if (_userData.Flags[40 + ix + 1] > 0)
            {
                this._unit[ix].SetActive(true);
                this._value0[ix].value1 = _userData.Flags[ix + 1];
                this._value1[ix].value1 = _userData.Flags[170 + ix + 1];
                // Style 0, 1 or 2 picks the a, b or c icon with the row number appended, e.g.
                // mis_ic_b2; any other value keeps the current image.
                switch (b)
                {
                    case 0:
                        _value0[ix].SetImage("mis_ic_a" + ix);
                        break;

                    case 1:
                        _value0[ix].SetImage("mis_ic_b" + ix);
                        break;

                    case 2:
                        _value0[ix].SetImage("mis_ic_c" + ix);
                        break;
                }
            }
            else
            {
                // A row whose visibility flag is 0 or negative is hidden without its values being
                // touched.
                this._unit[ix].SetActive(false);
            }
        }
        else
        {
            // For row 8 this checks Flags[59], then shows Flags[19] and Flags[179].
            if (_userData.Flags[40 + ix + 11] > 0)
            {
                this._unit[ix].SetActive(true);
                this._value0[ix].value1 = _userData.Flags[ix + 11];
                this._value1[ix].value1 = _userData.Flags[170 + ix + 1];
                switch (b)
                {
                    case 0:
                        _value0[ix].SetImage("mis_ic_a" + ix);
                        break;

                    case 1:
                        _value0[ix].SetImage("mis_ic_b" + ix);
                        break;

                    case 2:
                        _value0[ix].SetImage("mis_ic_c" + ix);
                        break;
                }
            }
            else
            {
                this._unit[ix].SetActive(false);
            }
        }
    }

}

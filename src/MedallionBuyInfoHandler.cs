/*
 * Shows one medal's details and the title cost totals in a panel used by both the buy screen and
 * the medal-setting screen. DrawData fills in the name, the comment and the cost of one batch,
 * using MedallionBuyControl.CountPer. DrawDataCost shows the two per-slot costs, their sum and the
 * amount available.
 */
using UnityEngine;
using DataSet;
using CoreSystem;

public class MedallionBuyInfoHandler : ComponentsBase
{
    #region インスペクタ変数

    [SerializeField]
    MedallionListHandler _MedallionListHandler;

    [SerializeField, SetComponent("back/name")]
    valueControl _name;

    [SerializeField, SetComponent("back/comment")]
    valueControl _comment;

    [SerializeField, SetComponent("back/cost")]
    valueControl _cost;

    [SerializeField, SetComponent("back/medal")]
    valueControl _medal;

    [SerializeField, SetComponent("back/upcost")]
    valueControl _upcost;
    [SerializeField, SetComponent("back/downcost")]
    valueControl _downcost;
    [SerializeField, SetComponent("back/totalcost")]
    valueControl _totalcost;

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

    /// <summary>
    /// m holds the slot 0 cost, the slot 1 cost and the amount available, matching
    /// MedallionControl's title cost array. A null m leaves the panel unchanged, and null fields
    /// are skipped.
    /// </summary>
    public void DrawDataCost(int[] m)
    {
       if(m!=null)
        {
            if(_upcost!=null)
            {
                _upcost.value1 = m[0];
            }

            if (_downcost != null)
            {
                _downcost.value1 = m[1];
            }

            if (_totalcost != null)
            {
                // Example: costs of 3 and 8 with 20 available show a total of 11 against 20.
                _totalcost.value1 = m[0]+m[1];
                _totalcost.value2 = m[2];
            }
        }
    }

    public void DrawData(MedalDataSet m)
    {
        if (m != null)
        {
            // _name and _comment are not null-checked, so they must be assigned.
            _name.text = string.Format(TextResource.Get("scene_research", "のメダリオン"), m.name);
            _comment.text = m.comment;
            if (_cost!= null)
            {
                // Shows the price of one whole batch, so this value changes when the batch size
                // changes.
                _cost.value1 = m.price* MedallionBuyControl.CountPer;
            }

            if (_medal != null)
            {
                _medal.value1 = MedallionBuyControl.CountPer;
            }
        }
        else
        {
            // A null medal clears the panel to blank text and zero values.
            _name.text = string.Empty;
            _comment.text = string.Empty;
            if (_cost != null)
            {
                _cost.value1 = 0;
            }
            if (_medal != null)
            {
                _medal.value1 = 0;
            }
        }
    }

    #endregion
}

/*
 * Shows one resource's current limit, the limit after one raise and the cost of that raise, and
 * switches to a completed look once the limit is at its maximum.
 */
using CoreSystem;
using DataSet;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InvestmentResourceBlockHandler : ComponentsBase
{
    [SerializeField, SetComponent("Product{0}", 2)]
    private valueControl[] _Product = null;

    [SerializeField, SetComponent("Inv0")]
    private valueControl _Inv = null;

    [SerializeField, SetComponent("comp")]
    private GameObject _comp = null;

    [SerializeField, SetComponent("Button")]
    private valueControl _ButtonText = null;

    private ResourceData _data = null;

    public ResourceData data
    {
        get { return _data; }
    }

    private void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DataDaraw(ResourceData d)
    {
        // Kept so other code can read the shown resource through data.
        _data = d;

        _Product[0].value1 = _data.limit;
        if ( !_data.isLimitMax )
        {
            _Product[1].value1 = _data.limit + HDDataSetDef.ADDLIMIT;
        }
        // At maximum the next-limit and cost fields hide, the completion marker shows and the
        // button text turns gray.
        _Product[1].SetActive( !_data.isLimitMax );
        _comp.SetActive( _data.isLimitMax );
        _ButtonText.color = !_data.isLimitMax ? Color.white : Color.gray;

        _Inv.SetActive( !_data.isLimitMax );
        _Inv.value1 = HDDataSetDef.GetResouceLimitCost( _data.limit );
    }
}

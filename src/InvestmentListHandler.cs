/*
 * Draws six investment blocks, one per city of a DomesticData, and three resource blocks from the
 * inherited _userData force resources, keeping the data so OnCallUpdareDraw can redraw it.
 */
using DataSet;
using UnityEngine;
using UnityEngine.UI;

public class InvestmentListHandler : ComponentsBase, ICallUpdareDraw
{

    [SerializeField,SetComponent("item{0}",6)]
    private InvestmentBlockHandler[] _item;

    [SerializeField, SetComponent("item6/limit{0}", 3)]
    private InvestmentResourceBlockHandler[] _mitem;

    private DataSet.DomesticData _datas;
    
    void Start()
    {
    }

    void Update()
    {

    }

    public void Set(DataSet.DomesticData d)
    {
        _datas = d;
    }

    public void DataDaraw(DataSet.DomesticData d)
    {
        _datas = d;
        // Needs at least six cities in d.city and six _item entries.
        for (int i = 0; i < 6; i++)
            _item[i].DataDaraw(d.city[i]);
        for (int i = 0; i < 3; i++)
            _mitem[i].DataDaraw(_userData.forceData.resource[i]);

    }

    public void OnCallUpdareDraw()
    {
        // Set or DataDaraw must have run first so that _datas is not null.
        DataDaraw(_datas);
    }
}

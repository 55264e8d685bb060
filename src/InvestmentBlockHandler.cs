/*
 * Displays one investable base. DataDaraw stores the base and writes this block's serialized
 * category and two payment resource indices into it. It then shows rank, base count, production
 * and the next-rank cost. Icons come from ExValue.resourceImage. Categories below 4 show their own
 * icon on the production fields; categories 4 and up show a second cost field paid with the second
 * resource. At the rank limit the completed marker shows, the button text turns grey and the cost
 * fields are hidden.
 */
using CoreSystem;
using UnityEngine;

public class InvestmentBlockHandler : ComponentsBase
{
    [SerializeField]
    [SetComponent("Rank")]
    valueControl _Rank;

    [SerializeField]
    [SetComponent("Base")]
    valueControl _Base;

    [SerializeField]
    [SetComponent("Product")]
    valueControl _Product;

    [SerializeField]
    [SetComponent("InvProduct")]
    valueControl _InvProduct;

    [SerializeField]
    [SetComponent("ToProduct")]
    valueControl _ToProduct;

    [SerializeField]
    [SetComponent("Inv{0}",2)]
    valueControl[] _Inv;

    [SerializeField]
    [SetComponent("comp")]
    GameObject _comp;

    [SerializeField]
    [SetComponent("Button")]
    valueControl _ButtonText;

    /// <summary>
    /// The base being shown; it is null until DataDaraw runs.
    /// </summary>
    private DataSet.BaseInfo _data;
    public DataSet.BaseInfo data
    {
        get { return _data; }
    }

    [SerializeField]
    private int _type = 0;

    [SerializeField]
    private int _cat = 0;

    [SerializeField]
    private int[] _pays;
    public int[] pays
    {
        get { return _pays; }
    }

    public bool IsMax
    {
        get
        {
            // Max means the rank exactly equals rankLimit; null data never counts as max.
            return _data != null && _data.rank == _data.rankLimit;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void DataDaraw(DataSet.BaseInfo d)
    {
        _data = d;
        // The block's inspector values overwrite the base's category and payment types, so any
        // later read of this base sees these values.
        _data.category = _cat;
        // _pays needs at least two entries, one per payment field.
        _data.type[0] = _pays[0];
        _data.type[1] = _pays[1];

        _Rank.value1 = _data.rank;
        _Rank.max1 = _data.rankLimit;

        _Base.value1 = _data.baseCount;
        _Product.value1 = _data.baseCountValueCof;
        // Categories 4 and up have no icon of their own here, so the production fields keep
        // whatever image they already have.
        if(_data.category < 4)
            _Product.SetImage(ExValue.resourceImage[_data.category]);

        _InvProduct.value1 = _data.Production;
        if (_data.category < 4)
            _InvProduct.SetImage(ExValue.resourceImage[_data.category]);

        _ToProduct.value1 = _data.adds;
        if (_data.category < 4)
            _ToProduct.SetImage(ExValue.resourceImage[_data.category]);

        _comp.SetActive(IsMax);
        _ButtonText.color = !IsMax ? Color.white : Color.gray;
        _comp.SetActive(IsMax);

        _Inv[0].SetActive(!IsMax);
        // For category 5 below its limit, both cost fields show; for category 2 only the first
        // field does.
        if (_data.category >= 4)
            _Inv[1].SetActive(!IsMax);

        // Both cost fields show the same amount, next, with each field's own resource icon.
        _Inv[0].value1 = _data.next;
        _Inv[0].SetImage(ExValue.resourceImage[_data.type[0]]);
        if (_data.category >= 4)
        {
            _Inv[1].value1 = _data.next;
            _Inv[1].SetImage(ExValue.resourceImage[_data.type[1]]);
        }
    }

}

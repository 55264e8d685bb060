/*
 * Shows a large grid of items using a small, reused pool of prefab copies, so only items near the
 * visible rect are active. CreatBuff builds the pool and a hidden probe RectTransform, and
 * SetDataCount sets the list height from the item count. DrawData moves the probe to each index's
 * position, which comes from the parent IObjectRectActive, and hands pool slots out in order to
 * the indices that pass the visibility test. Selecting a pooled item calls SetScreenFoucas, which
 * shifts the list so the item is inside the view and records its name so DrawData can select it
 * again after a redraw. SetParent and CreatBuff must both run before DrawData shows anything.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;

//マトリクスの描画を展開する
public class ObjectRectActiveExpander : MonoBehaviour, IObjectRectActiveReciever
{
    [SerializeField]
    private RectTransform _targetRect;         //表示範囲
    [SerializeField]
    private RectTransform _targetList;         //リスト
    /// <summary>
    /// Parent that supplies item positions and fills item content. DrawData returns at once while
    /// this is null.
    /// </summary>
    private IObjectRectActive _IObjectRect;

    [SerializeField]
    private bool _DoubleSize = false;
    [SerializeField]
    private Vector2 _RectSize = new Vector2();

    //buff
    private List<GameObject> _buff;
    [SerializeField]
    private GameObject _Prefb;
    /// <summary>
    /// Hidden probe with the prefab's anchors, pivot and size. It is moved to each index's position
    /// to test visibility without disturbing the pool items.
    /// </summary>
    private GameObject _TestGameObject;
    /// <summary>
    /// Total number of data items. Set it through SetDataCount so that the list height stays in
    /// step with it.
    /// </summary>
    public int maxCount;
    [Serializable]
    public class _OnActiveUpdateEvent : UnityEngine.Events.UnityEvent<List<bool>> { }
    [SerializeField]
    private UnityEngine.Events.UnityEvent _OnActiveUpdate;


    // Start is called before the first frame update
    void Start()
    {
    }

    public Vector2 lise0;
    void Update()
    {
        lise0 = _targetList.gameObject.transform.position;
    }

    public void SetParent(IObjectRectActive o)
    {
        _IObjectRect = o;
    }

    /// <summary>
    /// データのバッファを用意する
    /// </summary>
    /// <param name="n"></param>
    public void CreatBuff(int n)
    {
        _buff = new List<GameObject>();
        for (int i = 0; i < n; i++)
        {

            GameObject g = Instantiate(_Prefb);
            g.transform.SetParent(_targetList);
            g.GetComponent<RectTransform>().localScale = Vector3.one;
            // Each slot gets a receiver, so selecting the slot reports back to SetScreenFoucas.
            g.AddComponent<ObjectRectActiveReciever>().Set(this);
            g.SetActive(false);
            _buff.Add(g);
        }
        CreatTestGameObject();
    }

    /// <summary>
    /// 判定用のゲームオブジェクトを作成する
    /// </summary>
    public void CreatTestGameObject()
    {
        // The probe is parented under the list so its anchoredPosition is in the same space as the
        // pool items.
        _TestGameObject = new GameObject();
        _TestGameObject.transform.SetParent(_targetList);
        RectTransform use = _Prefb.GetComponent<RectTransform>();
        RectTransform t = _TestGameObject.AddComponent<RectTransform>();
        t.anchorMin = use.anchorMin;
        t.anchorMax = use.anchorMax;
        t.pivot = use.pivot;
        t.sizeDelta = use.sizeDelta;
        t.localScale = Vector3.one;
        _TestGameObject.SetActive(false);
    }

    public void ResetBuff()
    {
        foreach (GameObject g in _buff)
        {
            // Clearing the name makes DrawData treat every slot as stale, since it only rewrites
            // slots whose name differs from "list" + index.
            g.name = "none";
            g.SetActive(false);
        }
    }

    public void SetListData()
    {
    }

    public void SetDataCount(int m)
    {
        // The height only changes when the count changes. Example: a prefab height of 100 and m =
        // 15 give 100 * (15 / 7 + 1) = 100 * 3 = 300.
        if (maxCount != m)
        {
            maxCount = m;
            RectTransform re = _Prefb.GetComponent<RectTransform>();
            Vector2 v = _targetList.sizeDelta;
            v.y = (int)(re.sizeDelta.y) * (maxCount / 7 + 1);
            _targetList.sizeDelta = v;
        }
    }

    /// <summary>
    /// データを描画する
    /// </summary>
    public void DrawData()
    {
        if (_IObjectRect == null)
        { return; }
        // n counts the slots in use. It advances only for visible indices, so slots fill in index
        // order.
        int n = 0;
        string nam = "";
        for (int i = 0; i < maxCount; i++)
        {
            nam = "list" + (i).ToString();
            // A slot whose name already matches this index is not rewritten, but n still
            // advances so the slot stays in use for this index.
            if (GetTestPosition(i))
            {
                bool redraw = _buff[n].name != nam;
                if (redraw)
                {
                    _buff[n].name = "list" + i.ToString();
                    _buff[n].GetComponent<RectTransform>().anchoredPosition = _IObjectRect.GetMatrixVector(_Prefb.GetComponent<RectTransform>(), i);
                    _IObjectRect.SetDrawData(_buff[n], i);
                }
                _buff[n].SetActive(true);
                // bk holds the name of the last focused item. When that index is redrawn into a
                // slot, the slot is selected again so the selection follows the item.
                if (redraw && bk == _buff[n].name)
                {
                    CoreModalControl.Instance.SetSelect(_buff[n]);
                }
                n++;
            }
        }
        // Slots beyond the number of visible indices are hidden.
        for (int i = n; i < _buff.Count; i++)
        {
            _buff[i].SetActive(false);
        }

        GameObject[] ga = _buff.ToArray();
        // Navigation is rebuilt over the whole pool, hidden slots included, after every draw.
        NavigationSetters.Setter(ga, 7);

    }


    /// <summary>
    /// スクロールビューを更新
    /// </summary>
    public void UpdatePositionActive(Vector2 v)
    {

        // The scroll vector is ignored; any scroll simply redraws.
        UpdatePosition();
    }


    /// <summary>
    /// スクロールビューを更新
    /// </summary>
    public void UpdatePosition()
    {
        DrawData();
    }



    /// <summary>
    /// 指定した位置が範囲内に入っているか確認
    /// </summary>
    /// <param name="i">indexの番号</param>
    /// <returns></returns>
    public bool GetTestPosition(int i)
    {
        RectTransform g = _TestGameObject.GetComponent<RectTransform>();
        Vector2 v = _IObjectRect.GetMatrixVector(_Prefb.GetComponent<RectTransform>(), i);
        g.anchoredPosition = v;
        // Passing true tests for overlap with the view rather than for full containment.
        return InRectTarget(g, _RectSize, true, _DoubleSize);
    }

    /// <summary>
    /// 指定した位置が範囲内に入っているか確認
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public bool InRectTarget(RectTransform target,Vector2 c,bool f, bool db)
    {
        bool ret = false;
        if (_targetRect != null)
        {
            
            Vector3[] tr = new Vector3[4];
            target.GetWorldCorners(tr);
            // Example: an item 100 units wide in world space with a margin c.x of 20 gives c.x =
            // 120.
            if(db)
            {
                c.x += tr[2].x - tr[0].x;
                c.y += tr[2].y - tr[0].y;
            }
            Vector3[] ar = new Vector3[4];
            _targetRect.GetWorldCorners(ar);

            // GetWorldCorners puts the bottom-left corner at index 0 and the top-right at index 2.
            // In overlap mode the item only has to intersect the view grown by c; otherwise it
            // must lie entirely inside it.
            if (f) { ret = (tr[2].x >= ar[0].x - c.x && tr[0].x <= ar[2].x + c.x && tr[2].y >= ar[0].y - c.y && tr[0].y <= ar[2].y + c.y); }
            else { ret = (tr[0].x >= ar[0].x - c.x && tr[2].x <= ar[2].x + c.x && tr[0].y >= ar[0].y - c.y && tr[2].y <= ar[2].y + c.y); }

        }
        // Returns false when _targetRect is not set.
        return ret;
    }

    /// <summary>
    /// Name of the last focused item, read by DrawData to restore the selection.
    /// </summary>
    string bk = string.Empty;
    //リスト上をSELECTしたら動かす
    public void SetScreenFoucas(RectTransform target)
    {
        if (target != null && _targetList != null && _targetRect != null)
        {
            bk = target.gameObject.name;
            Vector3[] tr = new Vector3[4];
            target.GetWorldCorners(tr);
            Vector3[] ar = new Vector3[4];
            _targetRect.GetWorldCorners(ar);

            // The list moves by the amount the item overhangs each edge. Example: an item top at
            // 510 against a view top at 500 moves the list down by 10. When an item overhangs both
            // edges of an axis, both shifts are applied in turn.
            Vector3 vp = _targetList.transform.position;
            vp.x = (tr[2].x > ar[2].x) ? vp.x - (tr[2].x - ar[2].x) : vp.x;
            vp.x = (tr[0].x < ar[0].x) ? vp.x + (ar[0].x - tr[0].x) : vp.x;
            vp.y = (tr[2].y > ar[2].y) ? vp.y - (tr[2].y - ar[2].y) : vp.y;
            vp.y = (tr[0].y < ar[0].y) ? vp.y + (ar[0].y - tr[0].y) : vp.y;

            _targetList.transform.position = vp;
        }
    }

}

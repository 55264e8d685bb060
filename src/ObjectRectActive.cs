/*
 * Keeps a pool of prefab instances under a list RectTransform, lays out the first n of them in a
 * grid, and shows only those whose rectangles meet a viewport rectangle. SetInit, or SetParent
 * followed by CreatBuff, must come first. The IObjectRect interface supplies each slot's position
 * and drawn data and sets up navigation; without it, CreatBuff and SetDataCount do nothing. A slot
 * counts as in use only while it has a non-empty name, which SetDataCount assigns and
 * UpdatePosition checks. SetScreenFoucas scrolls the list so that a given item fits the viewport,
 * then reports the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ObjectRectActive : MonoBehaviour, IObjectRectActiveReciever
{
    [Serializable]
    public class _OnActiveUpdateEvent : UnityEvent<List<bool>>
    {
    }
    [Serializable]
    public class _OnActiveSelectEvent : UnityEvent<GameObject>
    {
    }

    [SerializeField]
    RectTransform _targetRect;
    [SerializeField]
    RectTransform _targetList;
    [SerializeField]
    bool DoubleSize;
    [SerializeField]
    Vector2 RectSize;

    /// <summary>
    /// The pool is created lazily by ResetBuff, so it stays null until ResetBuff runs, directly or
    /// through CreatBuff or SetListData with a non-null list.
    /// </summary>
    List<GameObject> _buff;
    [SerializeField]
    GameObject _Prefb;
    [SerializeField]
    UnityEvent _OnActiveUpdate;
    [SerializeField]
    _OnActiveSelectEvent _OnSelect;

    IObjectRectActive _IObjectRect;

    // Use this for initialization
    void Start()
    {

    }

    public Vector2 lise0;


    // Update is called once per frame
    void Update()
    {
        // The list's world position is recorded each frame in a public field.
        lise0 = _targetList.gameObject.transform.position;
    }

    /// <summary>
    /// あくまでもすでに設定されてるバッファ量以上作成しない
    /// 0から初期化し始める
    /// </summary>
    /// <param name="o"></param>
    /// <param name="n"></param>
    public void SetInit(IObjectRectActive o, int n)
    {
        SetParent(o);
        CreatBuff(n);
    }

    /// <summary>
    /// 親の設定
    /// </summary>
    /// <param name="o"></param>
    public void SetParent(IObjectRectActive o)
    {
        _IObjectRect = o;
    }

    /// <summary>
    /// プレハブバッファの生成
    /// </summary>
    public void CreatBuff(int n)
    {
        if (_IObjectRect != null)
        {
            // Existing instances are destroyed first, so n is the total pool size, not an
            // addition.
            ResetBuff();
            for (int i = 0; i < n; ++i)
            {
                var _pre = UnityEngine.Object.Instantiate<GameObject>(_Prefb);
                _pre.transform.SetParent(_targetList);
                _pre.GetComponent<RectTransform>().localScale = Vector3.one;
                // Each instance gets a receiver that refers back to this component, and it stays
                // inactive until SetDataCount uses it.
                _pre.AddComponent<ObjectRectActiveReciever>().Set(this);
                _pre.SetActive(false);
                _buff.Add(_pre);
            }
        }
    }

    System.Collections.IEnumerator CreatBuffAsync(int s, int n)
    {
        // This appends n instances without clearing the pool. s only shifts the counter, and the
        // coroutine yields a frame whenever the counter is a multiple of 10: s 0 with n 25 yields
        // at 0, 10 and 20.
        for (int i = s; i < s + n; ++i)
        {
            var _pre = UnityEngine.Object.Instantiate<GameObject>(_Prefb);
            _pre.transform.SetParent(_targetList);
            _pre.GetComponent<RectTransform>().localScale = Vector3.one;
            _pre.AddComponent<ObjectRectActiveReciever>().Set(this);
            _pre.SetActive(false);
            _buff.Add(_pre);
            if (i % 10 == 0) yield return 0;
        }
    }

    /// <summary>
    /// バッファの削除
    /// </summary>
    public void ResetBuff()
    {
        // Unity defers Destroy to the end of the frame, but the list is cleared at once.
        if (_buff == null) _buff = new List<GameObject>();
        for (int i = 0; i < _buff.Count; ++i)
        {
            Destroy(_buff[i]);
        }
        _buff.Clear();
    }

    public void SetListData(List<GameObject> v)
    {
        if (v != null)
        {
            ResetBuff();
            // After the old instances are destroyed, the caller's list object itself becomes the
            // pool.
            _buff = v;
        }
    }

    /// <summary>
    /// 指定したカウント数のプレハブをアクティブにする
    /// </summary>
    public void SetDataCount(int n)
    {
        if (_IObjectRect == null) return;

        var _tgtRect = _Prefb.GetComponent<RectTransform>();
        var _nowRect = _targetList.sizeDelta;

        // The prefab height is truncated to an integer and multiplied by n / 7 + 1: a 50-unit
        // prefab with n 10 gives 50 * 2 = 100.
        _nowRect.y = (int)_tgtRect.sizeDelta.y * (n / 7 + 1);

        _targetList.sizeDelta = _nowRect;

        for (int i = 0; i < _buff.Count; ++i)
        {
            // Every slot is first blanked and hidden; slots at or beyond n keep an empty name, so
            // UpdatePosition skips them.
            _buff[i].name = string.Empty;
            _buff[i].SetActive(false);
            if (i < n)
            {
                _buff[i].name = "list" + i;
                // Position and content come from the parent interface by index, and the slot is
                // shown only after its data is set.
                _buff[i].GetComponent<RectTransform>().anchoredPosition = _IObjectRect.GetMatrixVector(_Prefb.GetComponent<RectTransform>(), i);
                _IObjectRect.SetDrawData(_buff[i], i);
                _buff[i].SetActive(true);
            }
        }
        // Navigation is rebuilt over the whole pool, hidden slots included.
        _IObjectRect.SetNavigation(_buff);
    }

    public GameObject GetBuff(int n)
    {
        // Returns null when n is past the end of the pool.
        if (n < _buff.Count) return _buff[n];
        return null;
    }

    /// <summary>
    /// 集中方法投げ用
    /// </summary>
    /// <param name="v"></param>
    public void UpdatePositionActive(Vector2 v)
    {
        // The Vector2 argument is ignored; only the signature matters, for example when this is
        // used as a Vector2 event listener.
        UpdatePosition();
    }

    /// <summary>
    /// 表示更新
    /// </summary>
    public void UpdatePosition()
    {
        if (_targetRect == null) return;
        foreach (var _tmp in _buff)
        {
            // Unnamed slots are unused and stay hidden.
            if (_tmp.name != string.Empty)
            {
                // This is an overlap test with RectSize as extra margin; when DoubleSize is set,
                // the item's own size is added to that margin.
                _tmp.SetActive(InRectTarget(_tmp.GetComponent<RectTransform>(), RectSize, true, DoubleSize));
            }
        }
    }

    public bool InRectTarget(RectTransform target, Vector2 c, bool f, bool db)
    {
        bool _fg = false;
        if (target != null && _targetRect != null)
        {
            Vector3[] _vectT = new Vector3[4];
            target.GetWorldCorners(_vectT);
            if (db)
            {
                // Corners 0 and 2 are bottom-left and top-right, so this adds the target's world
                // width and height to the margin.
                c.x += _vectT[2].x - _vectT[0].x;
                c.y += _vectT[2].y - _vectT[0].y;
            }

            Vector3[] _vect = new Vector3[4];
            _targetRect.GetWorldCorners(_vect);
            // With f true this tests overlap: an item spanning x 0 to 100 counts against a
            // viewport starting at x 150 with margin 60, since 100 >= 90. With f false the item
            // must lie fully inside the expanded viewport.
            _fg = (f) ?
                 _vectT[2].x >= _vect[0].x - c.x && _vectT[0].x <= _vect[2].x + c.x && _vectT[2].y >= _vect[0].y - c.y && _vectT[0].y <= _vect[2].y + c.y
                :_vectT[0].x >= _vect[0].x - c.x && _vectT[2].x <= _vect[2].x + c.x && _vectT[0].y >= _vect[0].y - c.y && _vectT[2].y <= _vect[2].y + c.y
            ;
        }
        return _fg;
    }

    public void SetScreenFoucas(RectTransform target)
    {
        if (target != null && _targetList != null && _targetRect != null)
        {
            Vector3[] s1 = new Vector3[4];
            target.GetWorldCorners(s1);

            Vector3[] s2 = new Vector3[4];
            _targetRect.GetWorldCorners(s2);

            Vector3 bs = _targetList.transform.position;

            // Shifting the list moves the target by the same amount: if the target sticks out 20
            // units to the right, the list moves 20 units left.
            bs.x = (s1[2].x > s2[2].x) ? bs.x - (s1[2].x - s2[2].x) : bs.x;
            // The left edge is checked after the right, so for an item wider than the viewport the
            // left edges end up aligned.
            bs.x = (s1[0].x < s2[0].x) ? bs.x + (s2[0].x - s1[0].x) : bs.x;

            bs.y = (s1[2].y > s2[2].y) ? bs.y - (s1[2].y - s2[2].y) : bs.y;
            bs.y = (s1[0].y < s2[0].y) ? bs.y + (s2[0].y - s1[0].y) : bs.y;

            _targetList.transform.position = bs;
        }
        // The selection is reported even when no scroll could be done.
        if (target != null) _OnSelect.Invoke(target.gameObject);
    }


    public Vector2 GetMatrixVector(RectTransform g, int n, int z)
    {
        // z is the column count, and a z of 0 or 1 means one column. So n 5 with z 3 gives column
        // 2, row 1, and with z 1 it gives row 5.
        int nx = ((z > 1) ? n % z : 0);
        int ny = ((z > 1) ? n / z : n);

        // Each row moves down by one prefab height as negative y; each column moves right by one
        // prefab width.
        return new Vector2(g.sizeDelta.x * nx, -g.sizeDelta.y * ny);
    }

}

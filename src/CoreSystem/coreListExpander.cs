/*
 * Recycles a fixed pool of prefab instances to show a long scrolling grid of data. _targetList is
 * the scrolled content inside the _targetRect viewport; _RowCount is cells per line and
 * _ColumnCount is lines in the pool. SetInit stores the ICoreListExpander consumer and builds the
 * pool, and SetDataCount sizes the content for the data. SetDataUpper runs after every scroll or
 * selection move: it repositions the pooled items, works out which data index each shows, and asks
 * the consumer to redraw and rewire navigation. In lockMode the items stay fixed and only the data
 * shifts, one line per step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
namespace CoreSystem{
    [AddComponentMenu("Core/Expander/coreListExpander")]
    [DisallowMultipleComponent]
    public class coreListExpander  : coreSelectedEventExpander{
        public enum SelectDirect{
            none,
            up,
            down,
            left,
            right,
            fit
        }
        #region SceneComponent
        [SerializeField] private RectTransform _targetRect;
        [SerializeField] private RectTransform _targetList;
        [SerializeField] private GameObject _Prefab;
        [SerializeField] private int _RowCount;
        [SerializeField] private int _ColumnCount;
        [SerializeField] private bool _DoubleSize;
        [SerializeField] private bool _Inner;
        /// <summary>
        /// When true, data indices run in reverse, and SetDataCount starts the view scrolled to the
        /// bottom.
        /// </summary>
        [SerializeField] private bool _VaRev;
        [SerializeField] private Vector2 _RectSize;
        /// <summary>
        /// Returns a new array on each call, so changing it does not change the pool.
        /// </summary>
        public GameObject[] buff{ get{return _buff.ToArray();}}
        private ICoreListExpander _ICoreList;
        #endregion
        #region PrivateParam
        [NonSerialized]
        public int MaxCount;
        [NonSerialized]
        public int MaxLine;
        [NonSerialized]
        public int viewCount;
        [NonSerialized]
        public int viewLine;
        [SerializeField] private List<GameObject> _buff;
        [SerializeField] private Vector2 preSize;
        #endregion
        #region InputRecieveCache
        /// <summary>
        /// When true, items are parented to the viewport and laid out from its top, and scrolling
        /// moves the data through them rather than moving the items.
        /// </summary>
        [SerializeField] private bool lockMode;
        [SerializeField] private GameObject _targetUp;
        [SerializeField] private GameObject _targetDown;
        public bool IsUpperLimit{get{return viewLine == 0;}}
        /// <summary>
        /// True when the pool's last line shows the last data line; for example, viewLine 15,
        /// _RowCount 3, _ColumnCount 5 and MaxLine 10 give 5 + 5 = 10.
        /// </summary>
        public bool IsDownerLimit{get{return viewLine/_RowCount + _ColumnCount== MaxLine;}}
        public bool IsDownerExtend{get{return _targetList.anchoredPosition.y>=(_targetList.sizeDelta.y-_targetRect.sizeDelta.y);}}
        #endregion       
        #region UnityEvents
        void Update () {
		}
        #endregion
        #region BuffInit
        public void SetInit(ICoreListExpander o){
            SetParent(o);
            CreatBuff();
        }
        public void SetParent(ICoreListExpander o){
            _ICoreList = o;
        }
        /// <summary>
        /// Does nothing until SetParent or SetInit has stored the consumer. It destroys any
        /// previous pool, then creates _ColumnCount times _RowCount items, names each by its pool
        /// index and attaches a coreListExpanderReciever.
        /// </summary>
        public void CreatBuff(){
            if(_ICoreList==null)return;
            ResetBuff();
            for(int i = 0;i < _ColumnCount*_RowCount;i++){
                GameObject _ob = Instantiate(_Prefab) as GameObject;
                _ob.transform.SetParent(lockMode?_targetRect:_targetList);
                _ob.name = i.ToString();
                _ob.GetComponent<RectTransform>().localScale = Vector3.one;
                coreDrugExpander _dg = _ob.GetComponent<coreDrugExpander>();
                if(_dg!=null)_dg.SetPrentTarget(lockMode?_targetRect:_targetList);
                if(lockMode){
                    coreListExpanderReciever _coreListExpanderReciever = _ob.AddComponent<coreListExpanderReciever>();
                    _coreListExpanderReciever.Set(this);
                    _coreListExpanderReciever.listIndex = i;
                }else{
                    coreExpanderEventBase _ff = _ob.GetComponent<coreExpanderEventBase>();
                    coreListExpanderReciever _coreListExpanderReciever = _ob.AddComponent<coreListExpanderReciever>();
                    _coreListExpanderReciever.Set(this);
                    _coreListExpanderReciever.listIndex = i;
                    // Outside lockMode each item gets a direction to scroll when selected. With
                    // _RowCount 3 and _ColumnCount 5, items 0-2 get down, 3-5 get fit, 12-14 get
                    // up, and 6-11 keep the default none.
                    if(i<_RowCount){
                       _coreListExpanderReciever.selectDirection = SelectDirect.down;
                    }
                    if(i>=_RowCount&&i<_RowCount*2){
                        _coreListExpanderReciever.selectDirection = SelectDirect.fit;
                    }else if(i>=(_ColumnCount-1)*_RowCount){
                        _coreListExpanderReciever.selectDirection = SelectDirect.up;
                    }
                }
                _buff.Add(_ob);
            } 
            _ICoreList.OnSetNavigation(_buff.ToArray());
        }
        /// <summary>
        /// Builds the pool like CreatBuff but needs no consumer: items always go under _targetList,
        /// are placed with GetMatrixVector, get no scroll direction and trigger no navigation
        /// callback.
        /// </summary>
        public void CreatBuffObjects(){
            ResetBuff();
            for(int i = 0;i < _ColumnCount*_RowCount;i++){
                GameObject _ob = Instantiate(_Prefab) as GameObject;
                _ob.transform.SetParent(_targetList);
                _ob.name = i.ToString();
                RectTransform tr = _ob.GetComponent<RectTransform>();
                tr.localScale = Vector3.one;
                tr.anchoredPosition = GetMatrixVector(preSize,i,_RowCount);
                coreListExpanderReciever _coreListExpanderReciever = _ob.AddComponent<coreListExpanderReciever>();
                _coreListExpanderReciever.Set(this);
                _coreListExpanderReciever.listIndex = i;
                _buff.Add(_ob);
            } 
        }
        public void ResetBuff(){
            // Creates the list on first use, then destroys every pooled object before emptying it.
            _buff = _buff??new List<GameObject>();
            for(int i = 0;i < _buff.Count;i++)Destroy(_buff[i]);
            _buff.Clear();
        }
        /// <summary>
        /// 内部情報を指定する
        /// </summary>
        /// <param name="v"></param>
        public void SetListData(List<GameObject> v){
            // A null list is ignored. Otherwise the current pool is destroyed and the given list
            // itself becomes the pool, so later changes to either list are shared.
            if(v!=null){
                ResetBuff();
                _buff = v;
            } 
        }
        public void SetDataCount(int n){
            if(_ICoreList!=null){
                // MaxLine is the data count divided by _RowCount, rounded up: 10 items at 3 per
                // line give 3 + 1 = 4 lines, and with a 100 by 50 cell the content becomes 300 by
                // 200.
                MaxCount = n;
                MaxLine = n/_RowCount;
                if(n%_RowCount>0)MaxLine++;
                _targetList.sizeDelta = GetMatrixSize(preSize,_RowCount,MaxLine);
                Vector2 pos = _targetList.anchoredPosition;
                float sc = _targetList.sizeDelta.y-_targetRect.sizeDelta.y;
                pos.y=pos.y>sc?sc:pos.y;
                pos.y=pos.y<0f?0f:pos.y;
                // A reversed list taller than the viewport starts scrolled to the bottom limit,
                // which is the content height minus the viewport height.
                if(_VaRev&&_targetRect.sizeDelta.y<_targetList.sizeDelta.y){
                    Vector2 pos2 = _targetList.anchoredPosition;
                    pos2.y = _targetList.sizeDelta.y-_targetRect.sizeDelta.y;
                    _targetList.anchoredPosition = pos2;
                }
                SetDataUpper(true,true);
            }
        }
        /// <summary>
        /// Every item is first marked empty with listIndex -1. Only an index from 0 to MaxCount-1
        /// restores its name and index and is passed to the consumer; any other index is passed as
        /// -1 with the redraw flag false.
        /// </summary>
        public void SetViewDatas(GameObject g,int v,bool bb){
             if(g!=null){
                g.name = string.Empty;
                var coreListExpanderReciever = g.GetComponent<coreListExpanderReciever>();
                coreListExpanderReciever.listIndex = -1;
                var tr = g.GetComponent<RectTransform>();
                if(v<MaxCount&&v>=0){
                    g.name = v.ToString();
                    coreListExpanderReciever.listIndex = v;
                    _ICoreList.OnSetDrawData(g,v,bb);
                }else{
                    _ICoreList.OnSetDrawData(g,-1,false);
                }
            } 
        }
        public void SetDataUpper(bool v,bool bb){
           
            // Negative offsets count as zero. The start offset b is one cell above the scroll
            // offset and, when v is true, is also snapped down to a cell boundary: preSize.y 50
            // and offset 120 give 70 - 20 = 50.
            float xp = _targetList.anchoredPosition.y<0f?0:_targetList.anchoredPosition.y;
   
            float b = -preSize.y+xp;
            if(v)b-=(xp%preSize.y);
                    if(lockMode){
                // Lock mode rounds the offset to the nearest line by adding half a cell before
                // flooring. The other mode floors the offset and steps back by _RowCount, in step
                // with the extra line laid out above the view.
                viewLine = (int)(Mathf.Floor((xp+preSize.y/2)/preSize.y)*_RowCount);
                viewCount = viewLine*_RowCount;
            }else{
                viewLine = (int)(Mathf.Floor((xp)/preSize.y)*_RowCount) - _RowCount;
                viewCount = viewLine*_RowCount;
            }

            for(int i = 0;i<_buff.Count;i++){
                if(_buff[i] != null){
                    var tr = _buff[i].GetComponent<RectTransform>();
                    if(lockMode){
                        tr.anchoredPosition = GetPrePos(preSize,i,_RowCount,0);
                    }else{
                        tr.anchoredPosition = GetPrePos(preSize,i,_RowCount,b);
                    }
                    // The data index for item i is viewLine plus i. Reversed lists count down from
                    // MaxLine - 1, or from the pool's last index when MaxLine is smaller than the
                    // pool.
                    var u = viewLine+i;
                    if(_VaRev)u = MaxLine>=_buff.Count?MaxLine - 1 - (viewLine+i):_buff.Count-1-i;
                    var coreListExpanderReciever = _buff[i].GetComponent<coreListExpanderReciever>();
                    // An item is redrawn only when its shown index changed, unless bb forces it;
                    // && binds tighter than ||, so bb alone is enough.
                    if(coreListExpanderReciever!=null&&coreListExpanderReciever.listIndex!=u||bb)            
                        SetViewDatas(_buff[i],u,bb);
                }
            }
            // Navigation is rebuilt after every layout, and in lock mode the top and bottom lines
            // are also linked to _targetUp and _targetDown.
            _ICoreList.OnSetNavigation(_buff.ToArray());
            if(lockMode){
                NavigationSetters.SideSetter(_buff.ToArray(),_targetUp,PositionSide.Up,_RowCount);
                NavigationSetters.SideSetter(_buff.ToArray(),_targetDown,PositionSide.Down,_RowCount);
            }
        }

        /// <summary>
        /// Cell n goes to column n % z and row n / z; for example, n 7, z 3, a 100 by 50 cell and
        /// start 50 give (100, -150).
        /// </summary>
        private Vector2 GetPrePos(Vector2 g,int n,int z,float start){
            float vali = Mathf.Floor(n%z),valj = Mathf.Floor((n)/z);
            return new Vector2(g.x*vali,-start-g.y*valj);
        }
        /// <summary>
        /// Uses the item at pool index _RowCount, the first item of the second line, as the anchor,
        /// so the pool needs more than _RowCount items. Up and down set the offset one cell past or
        /// before the anchor, each only while a further cell of scroll remains. Left and right do
        /// the same on x. Fit aligns to the anchor and skips the re-layout.
        /// </summary>
        public void SetDataUpperEvent(SelectDirect b){
            var pos = _targetList.anchoredPosition;
            var ay = -_buff[_RowCount].GetComponent<RectTransform>().anchoredPosition.y;
            var ax = _buff[_RowCount].GetComponent<RectTransform>().anchoredPosition.x;
            switch(b){
                case SelectDirect.up:
                    if(pos.y <= (_targetList.sizeDelta.y-_targetRect.sizeDelta.y)-preSize.y)
                        pos.y = ay+preSize.y;
                    break;
                case SelectDirect.down:
                    if(preSize.y <= pos.y)
                    pos.y = ay-preSize.y;
                    break;
                case SelectDirect.right:
                    pos.x = ax+preSize.x;
                    break;
                case SelectDirect.left:
                    pos.x = ax-preSize.x;
                    break;
                case SelectDirect.fit:
                    pos.y = ay;
                    pos.x = ax;
                    break;
            }
            _targetList.anchoredPosition = pos;
            if(b!=SelectDirect.fit)SetDataUpper(false,false);
        }
        /// <summary>
        /// Moves the scroll one cell up or down, clamped between 0 and the content height minus the
        /// viewport height; for example, offset 20 moving up with a 50 cell becomes 0. Any other
        /// direction only re-runs the layout.
        /// </summary>
        public void SetDataUpperLockEvent(SelectDirect b){
            var pos = _targetList.anchoredPosition;
            var limHeight = _targetList.sizeDelta.y-_targetRect.sizeDelta.y;
            switch(b){
                case SelectDirect.up:
                    pos.y-=preSize.y;
                    pos.y = pos.y<0f?0f:pos.y;
                    break;
                case SelectDirect.down:
                    pos.y+=preSize.y;
                    pos.y = pos.y>limHeight?limHeight:pos.y;
                    break;
            }
            _targetList.anchoredPosition = pos;
            SetDataUpper(false,false);
        }
        public GameObject GetBuff(int n){
            if(n<_buff.Count){
                return _buff[n];
            }
            return null;
        }
        /// <summary>
        /// UI情報更新に連動して更新
        /// </summary>
        /// <param name="v"></param>
        public void UpdatePositionActive(Vector2 v){
            UpdatePosition();
        }
        /// <summary>
        /// UI情報の更新を行います
        /// </summary>
        public void UpdatePosition(){
            // Re-lays out with line snapping but does not force a redraw, so only items whose
            // index changed are redrawn.
            if(_targetRect!=null){
                SetDataUpper(true,false);
            }
        }
        /// <summary>
        /// R3_設定のUI占有割合が一部でも被っている場合にtrueを返します<RecTransform こんぽねんと>
        /// pivot 0~1
        /// </summary>
        public bool InRectTarget(RectTransform target,Vector2 c,bool f,bool db){
            bool back = false;
            if(target!=null&&_targetRect!=null){
                // World corners come in the order bottom-left, top-left, top-right, bottom-right,
                // so indices 0 and 2 are the minimum and maximum. The viewport is widened by c on
                // every side, and db adds the target's own width and height to c. If f is true the
                // target must lie fully inside; if false, any overlap counts.
                Vector3[] tArray = new Vector3[4];
                target.GetWorldCorners(tArray);
                if(db){
                    c.x+=tArray[2].x-tArray[0].x;
                    c.y +=tArray[2].y-tArray[0].y;
                }
                Vector3[] bArray = new Vector3[4];
                _targetRect.GetWorldCorners(bArray);
                back = f?(tArray[0].x>=bArray[0].x-c.x&&
                tArray[2].x<=bArray[2].x+c.x&&
                tArray[0].y>=bArray[0].y-c.y&&
                tArray[2].y<=bArray[2].y+c.y):(tArray[2].x>=bArray[0].x-c.x&&
                tArray[0].x<=bArray[2].x+c.x&&
                tArray[2].y>=bArray[0].y-c.y&&
                tArray[0].y<=bArray[2].y+c.y);
            }
            return back;
        }
        /// <summary>
        /// coreButtonのrectTransformに合わせてObjectを移動します。
        /// 優先度は下方向>上方向になります。
        /// </summary>
        public void SetScreenFoucasRect(RectTransform target){
            if(target!=null&&_targetList!=null&&_targetRect!=null){
                // Builds the target box from its anchored position with y negated plus one cell of
                // size, and the visible box from the content offset plus the viewport size, then
                // shifts the content by each overshoot. Each side is tested against the unchanged
                // boxes, so two overshoots are both added.
                Vector2[] tArray = new Vector2[2];
                tArray[0].x = target.anchoredPosition.x;
                tArray[0].y =- target.anchoredPosition.y;
                tArray[1].x = target.anchoredPosition.x+preSize.x;
                tArray[1].y =- target.anchoredPosition.y+preSize.y;
                Vector2[] bArray = new Vector2[2];
                bArray[0].x = _targetList.anchoredPosition.x;
                bArray[0].y = _targetList.anchoredPosition.y;
                bArray[1].x = _targetList.anchoredPosition.x+_targetRect.sizeDelta.x;
                bArray[1].y = _targetList.anchoredPosition.y+_targetRect.sizeDelta.y;
                Vector3 b = _targetList.anchoredPosition;
                b.x = tArray[1].x>bArray[1].x?b.x-(tArray[1].x-bArray[1].x):b.x;
                b.x = tArray[0].x<bArray[0].x?b.x+(bArray[0].x-tArray[0].x):b.x;
                b.y = tArray[1].y>bArray[1].y?b.y-(tArray[1].y-bArray[1].y):b.y;
                b.y = tArray[0].y<bArray[0].y?b.y+(bArray[0].y-tArray[0].y):b.y;
                _targetList.anchoredPosition = b;
            }
        }
        /// <summary>
        /// coreButtonのrectTransformに合わせてObjectを移動します。
        /// 優先度は下方向>上方向になります。
        /// </summary>
        public void SetScreenFoucas(RectTransform target){
            if(target!=null&&_targetList!=null&&_targetRect!=null){
                // Applies the same correction as SetScreenFoucasRect, but compares world corners
                // and moves the content's world position.
                Vector3[] tArray = new Vector3[4];
                target.GetWorldCorners(tArray);
                Vector3[] bArray = new Vector3[4];
                _targetRect.GetWorldCorners(bArray);
                Vector3 b = _targetList.transform.position;
                b.x = tArray[2].x>bArray[2].x?b.x-(tArray[2].x-bArray[2].x):b.x;
                b.x = tArray[0].x<bArray[0].x?b.x+(bArray[0].x-tArray[0].x):b.x;
                b.y = tArray[2].y>bArray[2].y?b.y-(tArray[2].y-bArray[2].y):b.y;
                b.y = tArray[0].y<bArray[0].y?b.y+(bArray[0].y-tArray[0].y):b.y;
                _targetList.transform.position = b;
            }
        }
         public Vector2 GetMatrixVector(Vector2 g,int n,int z){
            // tValue is the snapped start offset used by SetDataUpper: offset 120 with a 50 cell
            // gives -50 + 120 - 20 = 50. Cell size components are truncated to integers, so 100.7
            // becomes 100.
            float tValue = -preSize.y+_targetList.anchoredPosition.y - _targetList.anchoredPosition.y%preSize.y;
            int vali = n%z,valj = (n)/z;
            return new Vector2((int)g.x*(int)vali,-(tValue+((int)g.y*(int)valj)));
         }
        /// <summary>
        /// リストの内容とスクロール位置をリセットする
        /// </summary>
        public void ResetListPosition(){
            MaxCount=0;
            viewCount=0;
            viewLine=0;
            // Needs a ScrollRect on the viewport; normalized positions 1 and 0 put the view at the
            // top and left edges.
            var tScrollRect = _targetRect.GetComponent<ScrollRect>();
            tScrollRect.verticalNormalizedPosition=1f;
            tScrollRect.horizontalNormalizedPosition=0f;
            // Lock mode selects the first item; otherwise index _RowCount is selected, because the
            // pool's first line is laid out above the visible area.
            if(lockMode){
                if(_buff.Count > 0 && _buff[0]!=null)SetSelect(_buff[0].GetComponent<Selectable>());
            }
            else{
                if(_RowCount<_buff.Count&&_buff[_RowCount]!=null)SetSelect(_buff[_RowCount].GetComponent<Selectable>());
            }
        }
        public Vector2 GetMatrixSize(Vector2 g,int x,int y){
            return new Vector2(g.x*x,g.y*y);
        }
        #endregion
        #region CacheFunction
        public void OnReturnSelectUp(){
              // At the top with an up neighbour, focus leaves the list; otherwise the list scrolls
              // one cell and the current selection is reselected.
              if(IsUpperLimit&&navigation.selectOnUp!=null){
                   CoreModalControl.SetfocusActiveSelect(navigation.selectOnUp.gameObject);
              }else{
                   SetDataUpperLockEvent(SelectDirect.up);
                   CoreModalControl.SetfocusActiveSelect(SelectSelectable.gameObject);
              }     
        }
        /// <summary>
        /// Mirrors OnReturnSelectUp for the bottom edge, using IsDownerLimit and the down
        /// neighbour.
        /// </summary>
        public void OnReturnSelectDown(){
            if(IsDownerLimit&&navigation.selectOnDown!=null){//最大表示数を超えた場合、次の場所に移動する
                 CoreModalControl.SetfocusActiveSelect(navigation.selectOnDown.gameObject);
            }else{
                 SetDataUpperLockEvent(SelectDirect.down);
                 CoreModalControl.SetfocusActiveSelect(SelectSelectable.gameObject);
            }              
        }
        #endregion
    }
}

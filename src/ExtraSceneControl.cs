/*
 * Drives a gallery screen that shows 36 scene cells per page. Scene rows come from
 * ExtraSceneDataHandler, page toggles are shown from the per-mode row counts, and a cell is filled
 * with its scene only when that scene's log has been seen or testAllTrack is set. Pressing a cell
 * stores the chosen scene and its mode, then hands a jump to _GotoNode to the modal control. The
 * current page lives in the static pagess array under slot _pageStackNo, so it survives closing
 * and reopening the screen until ResetPages clears it. OnOpen builds the cells and toggles, locks
 * input, and the fade coroutine unlocks it.
 */
using System.Collections;
using System.Collections.Generic;
using RootManagers;
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

public class ExtraSceneControl : ControlBase
{
    public int selectIndex;
    /// <summary>
    /// Three page slots are shared by every instance. Each instance reads only its own slot through
    /// _pageStackNo, so _pageStackNo must stay in the range 0–2.
    /// </summary>
    public static int[] pagess = new int[3];
	
    [SerializeField]
    ExtraSceneDataHandler _Data;

    [SerializeField, SetComponent("this")]
    CanvasGroup _canvs;
    [SerializeField, SetComponent("Panel/ParText")]
    valueControl _ParText;
    [SerializeField, SetComponent("Panel/TitleText")]
    valueControl _TitleText;
    /// <summary>
    /// The count of 36 must match the page size hard-coded in checkScene and SetButtons.
    /// </summary>
    [SerializeField, SetComponent("Panel/Select/CgPrefab ({0})", 36)]
    ExtraCgButtonHandler[] _Cell;

    /// <summary>
    /// These toggles serve the first group of pages. Page numbers at or past _Pages.Length select a
    /// toggle in _Pages1 instead (see Init).
    /// </summary>
    [SerializeField]
    GameObject[] _Pages;
    [SerializeField]
    GameObject[] _Pages1;
    [SerializeField, SetComponent("Front")]
    ViewObjectData _Front;
    [SerializeField]
    Selectable _down;

    [SerializeField]
    int _GotoNode = 0;
    [SerializeField]
    int _pageStackNo = 0;
    [SerializeField]
    string _csvfile;

    [SerializeField]
    List<GameObject> _r18mode;
    [SerializeField]
    GameObject _r18modepanel;
    /// <summary>
    /// When this is set, checkScene uses the unpadded list of all rows and SetButtons folds the
    /// mode 1 count into the first toggle group.
    /// </summary>
    [SerializeField]
    bool _r18modeover;
    
    /// <summary>
    /// When this is set, every cell shows its scene even if the scene has not been seen.
    /// </summary>
    public bool testAllTrack = false;

    
    private int pages
    {
        get //プロパティの値を取得
        {
            return pagess[_pageStackNo];
        }
        set //プロパティに値を設定
        {
            pagess[_pageStackNo] = value;
        }
    }

    public static void ResetPages()
    {
        pagess = new int[3];
    }

    void Awake()
    {
        _Front.SetAnchoredPositionZero();
        _TitleText.text = string.Empty;
    }
    void Start()
    {
        // Only rows whose mode is 1 or lower are loaded.
        _Data.DataLoads(_csvfile, 1);
        HDDataSetDef.OnEventViewShowInit(GameDatas.Instance);
    }

    /// <summary>
    /// Stores the chosen mode, returns to page 0, rebuilds the toggles with only the first one on,
    /// refreshes the cells and clears the title.
    /// </summary>
    public  void OnSens(int n)
    {
        GameDatas.Instance.userData.r18mode = n;
        pages = 0;
        SetButtons();
        for (int a = 0; a < _Pages.Length; a++)
        {
            _Pages[a].GetComponent<Toggle>().isOn = a == 0;
        }
        checkScene();
        _TitleText.text = string.Empty;
    }

	void Update () {

    }

    public void SetPages(coreButtonEventData e)
    {
        pages = e.buttonIndex;
        checkScene();
    }
	public void SetPages(int n)
	{
        pages = n;
        checkScene();
    }
    

    public void Init()
    {
        // Gives the share of seen scenes as a percentage rounded to four decimals, for example 3
        // of 8 gives 37.5. With no rows the double division is 0/0, which yields NaN.
        var par = System.Math.Round((double)_Data.nowCount /_Data.maxCount * 100, 4);
        _ParText.Set(par);

        checkScene();
        SetButtons();
        
        // Page indices past the first group map into _Pages1. If _Pages had 12 toggles, page 13
        // would turn on _Pages1[1].
        var t = pages >= _Pages.Length ? _Pages1[pages - _Pages.Length].GetComponent<Toggle>() : _Pages[pages].GetComponent<Toggle>();
        if (t != null) t.isOn = true;
    }

	public void checkScene ()
	{
        List<Selectable> select = new List<Selectable>();
        // GetData3(432) pads each mode group to 432 entries, which is 12 pages of 36. Mode 1
        // scenes therefore begin at index 432: page 12, cell 0 gives idx = 36 * 12 + 0 = 432, the
        // first mode 1 entry.
        var datas = !_r18modeover ? _Data.GetData3(432) : _Data.GetData2();
    	for (int i = 0; i < 36; i++) {
            var idx = 36 * pages + i;
            var cell = _Cell[i];
            // Each cell is reset first, so a locked or empty slot never keeps the previous page's
            // scene.
            cell.SetData(string.Empty, -1,0, -1, string.Empty);
            // Entries past the list or null padding entries hide the cell and keep it out of
            // navigation.
            if (idx < datas.Count && datas[idx] != null)
            {
                
                // A scene that has not been seen keeps the blank data from the reset but stays
                // active and selectable.
                if (GameDatas.Instance.systemData.avgDataControl.CheckSceneLog2(datas[idx].scneData) || testAllTrack)
                {
                    cell.SetData(datas[idx].scneData, -1, 0, datas[idx].idx, "_m" + datas[idx].smode);
                }

                _Cell[i].gameObject.SetActive(true);
                select.Add(_Cell[i].GetComponent<Selectable>());
            }
            else
            {
                _Cell[i].gameObject.SetActive(false);
            }
        }
        // Navigation is rebuilt from the active cells only, so hidden cells are skipped when
        // moving between cells.
        NavigationSetters.SetterSelectable(select.ToArray(), 6);
        NavigationSetters.SideSetterSelectable(select.ToArray(),_down, PositionSide.Down, 6);
	}

    /// <summary>
    /// Shows one toggle more than the count of full 36-row pages. For example, 70 rows gives 70 /
    /// 36 = 1, so toggles 0 and 1 are shown.
    /// </summary>
    public void SetButtons0()
    {
        var wn = _Data.scneData.Count;
        var pn = _Data.scneData.Count / 36;
    	for (int i = 0; i < _Pages.Length; i++) {
            _Pages[i].SetActive(i < pn + 1);
        }
        NavigationSetters.HorizontalSetter(_Pages);
    }
    public void SetButtons()
    {
        // Holds row counts per mode: index 0 for mode 0 and index 1 for mode 1.
        var wn = _Data.GetData3c();
        if (_r18modeover)
        {
            wn[0] += wn[1];
            wn[1] = 0;
        }
        for (int i = 0; i < _Pages.Length; i++)
        {
            // Integer division plus one sets how many toggles appear. For example, 40 mode 0 rows
            // gives 2 toggles, and 0 rows still gives 1.
            _Pages[i].SetActive( i < wn[0] / 36 + 1);
        }
        for (int i = 0; i < _Pages1.Length; i++)
        {
            // The second toggle group is hidden entirely when there are no mode 1 rows.
            if (wn[1] == 0)
            {
                _Pages1[i].SetActive(false);
            }
            else
            {
                _Pages1[i].SetActive(i < wn[1] / 36 + 1);
            }
        }
        NavigationSetters.HorizontalSetter(_Pages);
        NavigationSetters.HorizontalSetter(_Pages1);
    }

    public void OnViewShow(coreButtonEventData ev)
    {
        // -1 means no scene and is ignored. Any other value is used as an index into the handler's
        // full lists, which follow the same numbering as SDATA.idx.
        if (ev.buttonIndex != -1)
        {
            selectIndex = ev.buttonIndex;
            defaultNodeEventClass.AlbumSceneFlag = _Data.scneData[selectIndex];
            // The scene's own mode replaces the current mode before the view is shown.
            GameDatas.Instance.userData.r18mode = _Data.smode[selectIndex];
            HDDataSetDef.OnEventViewShow(GameDatas.Instance);

            // The jump to _GotoNode is passed to restorModalEvent as a callback rather than run at
            // this point.
            CoreModalControl.Instance.restorModalEvent(
                () =>
                {
                    RootManager.GoToRootNode(_GotoNode, string.Empty);
                });
        }
    }
    public void OnViewTitle(coreButtonEventData ev)
    {
        _TitleText.text = string.Empty;
        if (ev.buttonIndex != -1)
        {
            _TitleText.text = _Data.scneTitle[ev.buttonIndex];
        }
    }

    public override void OnOpen()
    {
        // Opening again while the screen is already shown only unlocks input and ends the modal
        // event, without rebuilding anything.
        if (isShow) {
            OnUnlockInput();
            EndModelEvent();
            return;
        }
        isShow = true;

        Init();
        checkScene();
        SetButtons();

        // Input stays locked until ShowMotion finishes its 0.3 second fade.
        OnlockInput();
        StartCoroutine(ShowMotion());
    }

    public override void OnClose()
    {
        isShow = false;
    // 入力を止めます
        OnlockInput();
        // Input stays locked while the music and the front panel fade out over 0.2 seconds.
        StartCoroutine(CloseMotion());
    }

    public override void OnKeyUpdate()
    {
    }

    public override void OnAddModal()
    {
        CoreModalControl.Instance.activeModal(gameObject);
    }
    public override void OnRightClick()
    {
        // A right click is handled by clicking a toggle found by its path.
        CoreModalControl.ExecuteEventClick("ExtraMainPrefab/Pages/Toggle4");
    }

    IEnumerator ShowMotion()
    {
        _Front.FrontFadeIn(0.3f);
        yield return new WaitForSeconds(0.3f);
        OnUnlockInputFirst();
        EndModelEvent();
    }
    IEnumerator CloseMotion()
    {
        SoundManager5.Instance.SetFadeOutPlayBgm(0.2f);
        _Front.FrontFadeOut(0.2f);
        yield return new WaitForSeconds(0.2f);
        EndModelEvent();
    }
}

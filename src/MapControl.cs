/*
 * Drives the field map screen for a mission. Start prepares the view and loads the mission's map
 * scene additively. OnOpen either restores selection and input when the screen is already shown,
 * or queues an opening cue chosen by the static menumode; OnClose copies the map image to the
 * static backImage before queueing a close cue. Selecting a base stores its data in the static
 * mapBaseData, shares it with MapSelectorControl and fills the info panel, and a repeated
 * selection opens the MapSelector modal. Camera moves lock input, reset the cue queue, add the
 * move and a wait, then unlock input in the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using CoreSystem;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class MapControl : ControlBaseT<MapView>
{
    [SerializeField, SetComponent("MovePanel")]
    private MapMoveHandler m_MapMoveHandler;

    [SerializeField, SetComponent("BaseInfoPrefab")]
    private MapBaseInfoHandler m_MapBaseInfoHandler;

    [SerializeField, SetComponent("Pointers")]
    private coreSelectedEventExpander _Pointers;

    [SerializeField, SetComponent("RawImage")]
    private RawImage _RawImage;

    [SerializeField]
    private AudioClip _soundOpen;
    
    [SerializeField]
    private AudioClip _soundSelect;

    /// <summary>
    /// Id appended to the next plain open cue, as in "open 3". It is set back to -1 once that cue
    /// is queued.
    /// </summary>
    public static int startID = -1;

    /// <summary>
    /// Holds a 1280x720 copy of the map image, made on each close.
    /// </summary>
    public static RenderTexture backImage;

    [SerializeField]
    private String m_LoadMap;
    private DataSet.MissionDataSet missionData;

    public static DataSet.MapBaseDataSet mapBaseData = null;

    private DataSet.FieldMapSaveSet selectData
    {
        get {
            return GameDatas.Instance.userData.fieldMap;
        }
    }

    /// <summary>
    /// Chooses the opening and closing cues: 0 is the plain open and close, 1 the menu opening, 2
    /// the battle opening and closing. OnOpen sets it back to 0 after choosing.
    /// </summary>
    public static int menumode = 0;

    /// <summary>
    /// When true, reopening an already shown screen leaves input locked. A fresh open sets it
    /// false.
    /// </summary>
    public static bool GoAttack;

    private Conditions.MissionConditions _MissionConditions = null;

	// Use this for initialization
	void Start () {
        _MissionConditions = new Conditions.MissionConditions( GameDatas.Instance);
        
        TestMapLOader m = FindObjectOfType<TestMapLOader>();
        if (m != null) m.SetData();
        MapSelectorControl.battleMode = false;

        InformationCutinControl.isDialog = false;
        m_ViewBase.SetInitialize(this);
  
        m_MapBaseInfoHandler.gameObject.SetActive(false);
    
        // Loaded game data makes the next open use the battle cues.
        if (GameDatas.isLoaded) menumode = 2;
        
        missionData=GameDatas.Instance.userData.gameData.missionData;

        // The map scene is added on top of this scene rather than replacing it.
        SceneManager.LoadScene(missionData.mapdata, LoadSceneMode.Additive);
    }

	private void OnEnable () {
    }


    public void onMenuDone( coreButtonEventData b) {

		m_ViewBase.ResetCue();
        m_ViewBase.AddCue("closeloop");
        m_ViewBase.AddCue("wait");
        // MainScene loads only in the callback, after the closing loop and wait cues have played.
        m_ViewBase.ExecCue(new UnityAction(onMenuDoneCallback ));
    }

    public void onMenuDoneCallback() {
        SceneManager.LoadScene("MainScene");
    }
	// Update is called once per frame
	void Update () {
        
	}

    public override void OnOpen()
    {
        _MissionConditions.OnStartMissionBgm( _userData.gameData.mission);
        
        // Domestic force data is refreshed from the field map before the status memo is built.
        _userData.forceData.domestic.UpdateDatas(_userData.fieldMap);
        
        OnDrawMemText();
        if (isShow)
        {
            // On an already shown screen the stored base and its pointer are reselected without
            // replaying the opening.
            OnTarget(selectData.selectID);
            _Pointers.SetSelect(m_ViewBase.GetButtonPointer(selectData.selectID));
            if (!GoAttack) OnUnlockInput();
            EndModelEvent();
            InformationCutinControl.isDialog = true;
        }
        else
        {
            GoAttack = false;
            OnTarget(selectData.selectID);

            isShow = true;
            m_ViewBase.ResetCue();
            switch (menumode)
            {
                case 0:
                    CoreSystem.SoundManager5.Instance.PlaySystem(_soundOpen);
                    // For example, startID 3 queues "open 3", and -1 gives "open -1".
                    m_ViewBase.AddCue("open " + startID.ToString());
                    startID = -1;
                    break;
                case 1:
                    m_ViewBase.AddCue("openmenu");
                    break;
                case 2:
                    CoreSystem.SoundManager5.Instance.PlaySystem(_soundOpen);
                    m_ViewBase.AddCue("openbattle");
                    break;
            }
            menumode = 0;
            m_ViewBase.AddCue("wait");
            m_ViewBase.ExecCue(()=>
            {
                 // Pointer selection and the first input unlock happen only after the opening cue
                 // finishes.
                 _Pointers.SetSelect(m_ViewBase.GetButtonPointer(selectData.selectID));
                OnUnlockInputFirst();
                EndModelEvent();
                //以前つけたセーブデータかどうか
                if (!_systemData.defaultScreenSet.IsScreenFlag(gameObject.name))
                {
                    // The first open under this screen name records the flag and clicks the help
                    // button once. Later opens enable dialogs instead.
                    _systemData.defaultScreenSet.AddScreenFlag( gameObject.name  );
                    CoreModalControl.ExecuteEventClick("FieldMap/MenuPanelPrefab/uiInfo_bt_que");
                }
                else
                {
                    InformationCutinControl.isDialog = true;
                }

            });
        }
    }

    public void OnSetSelectClick(coreButtonEventData e )
		{
        // A click acts only when it repeats the last clicked index. The first click on button 4
        // stores 4; the second plays the sound, focuses the saved selection and opens MapSelector.
        if (_SelectClick == e.buttonIndex)
        {
            CoreSystem.SoundManager5.Instance.PlaySystem(_soundSelect);
            OnFocus(selectData.selectID );
			        CoreModalControl.Instance.activeModal("MapSelector");
        }
        else
            _SelectClick = e.buttonIndex;

    }

    public void OnSetSelect(coreButtonEventData e)
    {
        // Opens the selector only for the button that is already the current selection.
        if (selectData.selectID == e.buttonIndex) {
            OnFocus(selectData.selectID);
            CoreModalControl.Instance.activeModal("MapSelector");
        }
    }

    public void OnDrawMemText()
    {
        // Three counts feed the memo: enemy bases the player can attack, enemy divisions attacking
        // bases, and player divisions that have a leader and are on standby.
        List<DataSet.MapBaseDataSet> atkEnamy = _userData.fieldMap.GetPlayerToEnemyBaseAttackMap();
        List<DataSet.DivisionData > atkBase = _userData.fieldMap.GetEnamyToBaseDivisionAtack(_userData.Divisions.enemy);
        List<DataSet.DivisionData> atkPlayerFree = _userData.Divisions.player.FindAll(a => { return a.leader != -1 && a.GetStandby(0); });   //出撃できる部隊
        
        string t = String.Format(TextResource.Get("scene_mapselector", "help01"), _userData.gameData.missions);
        // help03 replaces help02 when no enemy base is attackable. help04 and help05 are appended
        // only for nonzero counts.
        t += atkEnamy.Count <= 0 ? TextResource.Get("scene_mapselector", "help03") : string.Format(TextResource.Get("scene_mapselector", "help02"), atkEnamy.Count);
        if (atkPlayerFree.Count > 0) t += String.Format(TextResource.Get("scene_mapselector", "help04"), atkPlayerFree.Count);
        if (atkBase.Count > 0) t += String.Format(TextResource.Get("scene_mapselector", "help05"), atkBase.Count);

        // The memo is handed over through a static field on StatusHandler.
        StatusHandler.memoText = t;
    }

    private int _SelectClick = 0;
  
    public void OnFocusClick( coreButtonEventData e ) {
        _SelectClick = e.buttonIndex;

    }

	public void OnFocus( coreButtonEventData e)
		{
        // Focusing stores the button index as both the last click and the saved selection, then
        // shows that base.
        int n = e.buttonIndex;
        _SelectClick = e.buttonIndex;
        selectData.selectID = n;
        OnTarget(selectData.selectID);
    }

    public void OnTarget(int n)
    {
        // -1 means no selection, and an index without a pointer is ignored, so the info panel
        // keeps its last base.
        if (n != -1)
        {
            Transform r = m_ViewBase.mainMapBase.GetPointer(n);
            if (r != null)
            {
                m_ViewBase.SetTargetMark(r.position);
                // mapBaseData is shared with MapSelectorControl before the panel is filled.
                mapBaseData = r.GetComponent<MapBaseHandler>().data;
                MapSelectorControl.mapBaseData = mapBaseData;

                m_MapBaseInfoHandler.SetData(mapBaseData);
                m_MapBaseInfoHandler.gameObject.SetActive(true);

            }
        }
    }


    public void OnFocus(int n)
    {
        Transform r = m_ViewBase.mainMapBase.GetPointer(n);
        // The pointer's height and depth are swapped, so the cue receives x, z, then y.
        OnFocus(new Vector3(r.position.x, r.position.z, r.position.y));

    }


    /// <summary>
    /// カメラを速度指定して動かす
    /// </summary>
    /// <param name="xyz"></param>
    public void OnFocus(Vector3 xyz)
    {
        //操作禁止
        OnlockInput();

        // The cue text carries the three coordinates and 40, e.g. "focus 10 20 5 40". Input stays
        // locked until the wait finishes and OnUnlockInput runs.
        string p = string.Format("focus {0} {1} {2} 40", xyz.x, xyz.y, xyz.z);
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue(p);
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(OnUnlockInput);
    }

	public void SetFocus( Vector3 xyz ){

        //操作禁止
        OnlockInput();

        // Zooms in on the point when IsCameraZoomedIn is false, otherwise zooms out.
        string p = !m_ViewBase.IsCameraZoomedIn() ?   string.Format( "zoomin {0} {1}", xyz.x , xyz.y ) : "zoomout" ;
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue(p);
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(OnUnlockInput);
    }

	public void SetViewPosiotion( Vector3 xyz ){
           m_ViewBase.SetViewPosiotion( xyz);
      }


    public override void OnClose()
    {
        // A new 1280x720 ARGB32 texture is created on each close, and the map image is copied into
        // it.
        backImage = new RenderTexture(1280, 720, 0, RenderTextureFormat.ARGB32);
        Graphics.Blit(_RawImage.texture, backImage);
        isShow = false;
        m_ViewBase.ResetCue();

        // Menu modes 0 and 1 share the plain close cue, and 2 uses the battle close.
        switch (menumode)
        {
            case 0:
            case 1:
                m_ViewBase.AddCue("close");
                break;
            case 2:
                m_ViewBase.AddCue("closebattle");
                break;
        }
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(()=>
        {
            EndModelEvent();
        });
    }



    public override void OnKeyUpdate()
    {
        // One shortcut is handled per frame, in this order. The map moves by wheel and keys only
        // when none is pressed.
        if (Input.GetButtonDown("HelpMode")) CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_que");
        else if (Input.GetButtonDown("SaveMode")) CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_save");
        else if (Input.GetButtonDown("LoadMode")) CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_load");
        else if (Input.GetButtonDown("QuickSaveMode")) CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_saveQ");
        else if (Input.GetButtonDown("QuickLoadMode")) CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_loadQ");
        else if (Input.GetButtonDown("ConfigMode")) CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_opt");
        else if (Input.GetButtonDown("HomeMode")) CoreModalControl.ExecuteEventClick("ButtomStatusPrefab/LogButton");
        else if (Input.GetButtonDown("Task"))
        {
            // Task finds the menu panel by name and does nothing when it is absent.
            GameObject itm = GameObject.Find("MenuPanelPrefab");
            if (itm != null ) itm.GetComponent<MenuHandler>().CallMainMenu();
        }
        else
        {
            m_MapMoveHandler.OnWheelScroll();
            m_MapMoveHandler.OnKeyUpdate();
        }
        //必ず適応
        m_ViewBase.StorViewPosision();
    }

    public override void OnRightClick()
    {
    }

    public override void OnClick()
    {
     }

    public override void OnAddModal()
    {
        CoreModalControl.Instance.activeModal(this.gameObject);
    }

    public void OnViewInfo( coreButtonEventData e)
		{
		        CoreModalControl.Instance.activeModal("InfoSub");
			}


	public void testmove () {

        // Queues a fixed information cut-in entry with the key "cut3".
        InformationCutinControl.QueueInfo("何とかに信仰されました,1,bf0021,", "何とかに信仰されました", "cut3");
    }
}

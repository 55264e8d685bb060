/*
 * Drives the mission selection screen. OnAddModal loads every MissionDataSet and keeps the entries
 * whose conditions pass, or all of them when allopen is set. The list expander then calls back
 * into OnSetDrawData and OnSetNavigation to draw the rows, and selecting or confirming a row
 * stores its index in selectMission. OnOpen and OnClose run cue sequences on the view. Closing
 * commits the chosen mission through MissionSetting, which deducts its moved cost and builds the
 * enemy map before control returns to the root node. missionLists is the shared state every
 * callback indexes into.
 */
using System.Collections.Generic;
using DataSet;
using UnityEngine;
using UnityEngine.UI;
using Conditions;
using RootManagers;
using CoreSystem;
using UnityEngine.SceneManagement;

/// <summary>
/// ミッション選択画面の操作系クラス
/// </summary>
public class MissionControl : ControlBaseT<MissionView>, ICoreListExpander
{
    public static string testSelectMission = string.Empty;
    public static string startBgm          = string.Empty;

    /// <summary>
    /// Index into missionLists, written by OnMissionSelect and read by OnMissionDone and
    /// MissionSetting; it starts at 0, so closing without a selection commits the first entry.
    /// </summary>
    int selectMission;
    public bool allopen;

    /// <summary>
    /// Filtered view of missionDataSet that every list callback indexes by row number.
    /// </summary>
    List<MissionDataSet> missionLists = new List<MissionDataSet>();
    List<MissionDataSet> missionDataSet;

    public List<DivisionData> dplayer;
    public List<DivisionData> denemy;
    public List<UnitData> uenemy;

    [SerializeField]
    coreListExpander _coreListExpander;
    [SerializeField]
    GameObject _rightTarget;
    [SerializeField, SetComponent("info")] public MissionInfoHandler  missionInfoHandler;
    [SerializeField, SetComponent("list")]
    RectTransform m_ListPanel;
    [SerializeField, SetComponent("info/ExecButton")]
    GameObject _ExecButton;
    [SerializeField, SetComponent("backImage{0}", 2)]
    GameObject[] _backImage;

    [SerializeField]
    private AudioClip _soundSetClick;

    MissionConditions _MissionConditions;

    void Start()
    {
        // OnAddModal's condition filter, the BGM call and the map override in MissionSetting all
        // go through this instance.
        _MissionConditions = new MissionConditions(GameDatas.Instance);
        // Exactly one of the two backgrounds is active, chosen by the Day flag.
        _backImage[0].SetActive(_userData.gameData.Day);
        _backImage[1].SetActive(!_userData.gameData.Day);
        StatusHandler.memoText = string.Empty;
    }

    void Update()
    {
    }

    public override void OnOpen()
    {
        _MissionConditions.OnStartSelectorBgm();
        // Already shown means the screen is being resumed rather than opened, so only input and
        // the model event are restored and the list and cues are left as they are.
        if (isShow == true)
        {
            OnUnlockInput();
            EndModelEvent();
            return;
        }

        _userData.forceData.domestic.ClearMapDatas();
        // The row count comes from the list as filtered in OnAddModal.
        _coreListExpander.SetDataCount(missionLists.Count);

        isShow = true;

        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("open");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(() =>
            {
                OnUnlockInputFirst();
                EndModelEvent();
                // The first time a screen with this GameObject name opens, the flag is recorded
                // and the uiInfo_bt_que click event is fired; later openings skip it.
                if (_systemData.defaultScreenSet.IsScreenFlag( this.gameObject.name ) == false)
                {
                        _systemData.defaultScreenSet.AddScreenFlag(this.gameObject.name);
                        
                        CoreModalControl.ExecuteEventClick( "uiInfo_bt_que");
                }
            });
    }


    public override void OnClose()
    {
        // Clearing isShow makes the next OnOpen take the full opening path.
        isShow = false;
        OnlockInput();

        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(() =>
            {
                // Runs only after the close and wait cues finish, so the mission is committed just
                // before control goes back to the root node.
                MissionSetting();
                RootManager.GoRootNode();
            });
    }

    public override void OnKeyUpdate()
    {
        if (Input.GetButtonDown("Task"))
        {
            var prefab = GameObject.Find("MenuPanelPrefab");
            // Nothing happens when no MenuPanelPrefab object is in the scene.
            if (prefab != null)
            {
                prefab.GetComponent<MenuHandler>().CallMainMenu();
            }
        }
    }

    public override void OnRightClick()
    {
        
    }
    public override void OnClick()
    {
    }

    /// <summary>
    /// 画面へのセットアップはここから
    /// </summary>
    public override void OnAddModal()
    {
        m_ViewBase.SetInitialize();

          missionDataSet  = BinaryLoad.ReadDataSet<MissionDataSet>( "MissionDataSet" );

        if (this.allopen == true)
        {
            missionLists = missionDataSet;
        }
        else
        {
            missionLists = missionDataSet.FindAll(a => _MissionConditions.GetConditions(a.conditions));
        }

        _coreListExpander.SetInit(this);

        CoreModalControl.Instance.activeModal(this.gameObject);
    }

    public void OnSetDrawData(GameObject g, int n, bool b)
    {
        var l = g.GetComponent<valueControl>();
        // n is -1 for spare rows past the data; those keep their previous name and index and only
        // get their text hidden.
        if (n != -1)
        {
            g.name = "mission" + n;
            // buttonIndex is the value OnMissionSelect later reads back as the list index.
            g.GetComponent<coreExpanderEventBase>().buttonIndex = n;
            l.text = missionLists[n].name;
            // category indexes ExValue.missionIcon, so every category value in use needs an entry
            // there.
            l.SetImage(ExValue.missionIcon[missionLists[n].category]);
        }
        // 最後の余りパーツは非表示
        l.TextTarget.gameObject.SetActive(!(n == -1));
    }

    public void OnSetNavigation(GameObject[] g)
    {
        var s = NavigationSetters.ConvertArray(g);
        NavigationSetters.VerticalSetter(g);

        // With nothing selected yet, the first row gets focus; otherwise the current selection is
        // reapplied after navigation is rebuilt.
        if (_coreListExpander.SelectSelectable == null) { _coreListExpander.SetSelect(s[0]); }
        else { _coreListExpander.SetSelect(); }
    }

    public void OnMissionSelect(coreButtonEventData b)
    {
        selectMission = b.buttonIndex;
        missionInfoHandler.DrawList(missionLists[this.selectMission]);
    }

    public void OnMissionDone(coreButtonEventData b)
    {
        SoundManager5.Instance.PlaySystem(_soundSetClick);
        // The message comes from OnMissionDoneCheck, and the callback passed in restores this
        // modal.
        DialogFunction(OnMissionDoneCheck(this.missionLists[this.selectMission]), missionLists[this.selectMission], a => { CoreModalControl.Instance.restorModal(this.gameObject); });
    }

    string OnMissionDoneCheck(object obj)
    {
        var ms = ((MissionDataSet)obj);

        // For example, with 3 moved points left and a cost of 5, the dialog001 text is returned;
        // with enough points the result is empty.
        if (_userData.gameData.moved < ms.moved)
        {
            return TextResource.Get("scene_mission", "dialog001");
        }
        return string.Empty;
    }

    public void MissionSetting()
    {
        _userData.gameData.SetMissionDataSet(missionLists[selectMission]);
        // Deducts the mission's cost: 10 points with a cost of 3 leaves 7. OnMissionDoneCheck
        // compares the same two fields.
        _userData.gameData.moved -= missionLists[selectMission].moved;

        // 指定の指定のマップを読み込み
        if (string.IsNullOrEmpty( _userData.gameData.missionData.mapdataset ) == false)
        {
            // Enemy units are cleared first so CreateEnemyUnits rebuilds them from the enemy
            // divisions instead of adding to existing entries.
            _userData.UnitData.enemy.Clear();
            // Builds the map from the dataset at the current difficulty, with overrides chosen by
            // MissionConditions for the current mission, and passes the enemy division list that
            // the next line turns into units.
            _userData.fieldMap.SetMapBase( _userData.gameData.missionData.mapdataset, _userData.gameData.difficulty, _MissionConditions.OnOverrideMission(_userData.gameData.mission), _userData.Divisions.enemy);
            _userData.Divisions.CreateEnemyUnits( _userData.Divisions.enemy, _userData.UnitData.enemy);
            // The map opens on the player's headquarters.
            _userData.fieldMap.InitStartToBase();
        }
    }

}

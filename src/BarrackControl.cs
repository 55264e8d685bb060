/*
 * Runs the barrack screen. OnOpen and OnClose queue named cues on the view and share the isShow
 * flag, so a repeated OnOpen skips the opening animation. Key and click handlers forward input to
 * menu buttons by path. The drag-drop and click handlers both feed OnSetBarrackExec, which changes
 * a unit's barrack value only under its guard. Start hands the two static switch data objects to
 * the two unit lists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;

public class BarrackControl :ControlBaseT<BarrackView>
{
    /// <summary>
    /// Static, so these objects outlive any single BarrackControl and are shared by all of them.
    /// Start passes this one to _Unitlist and the B one to _UnitBacklist.
    /// </summary>
    static public UnitlistHandler.SwitchDatas UnitlistSwitchDatas = new UnitlistHandler.SwitchDatas();
    static public UnitlistHandler.SwitchDatas UnitlistSwitchDatasB = new UnitlistHandler.SwitchDatas();

//ボタンView/////////////////////////////////////////////////////////////////////
    [SerializeField][SetComponent("RawImage")]
    RawImage _RawImage;
    [SerializeField][SetComponent("Unitlist")]
    UnitlistBarrackHandler _Unitlist;
    [SerializeField][SetComponent("UnitBacklist")]
    UnitlistHandler _UnitBacklist;

//詳細情報//////////////////////////////////////////////////////////////////////
    [SerializeField][SetComponent("./InfoUnitPrefab")]
    GameObject _showInfo;
    [SerializeField][SetComponent("./MedallionSet")]
    MedallionControl _MedallionControl;
    /// <summary>
    /// Uses the same lookup path as _showInfo, taking the UnitInfoHandler component instead of the
    /// GameObject.
    /// </summary>
    [SerializeField][SetComponent("./InfoUnitPrefab")]
    UnitInfoHandler _UnitInfoHandler;

//サウンドclip///////////////////////////////////////////////////////////////////
    [SerializeField]
    AudioClip _soundSetDrop;
    [SerializeField]
    AudioClip _soundSetClick;

	void Start ()
    {
		// Without mission data the background texture is left as it was assigned.
		if(_userData.gameData.missionData != null)
            _RawImage.texture = BinaryLoad.LoadResources<Texture2D>(ExValue.GetBackImage(_userData.gameData.missionData.id));

        _Unitlist.SetSwitchDatas(UnitlistSwitchDatas);

        _UnitBacklist.SetSwitchDatas(UnitlistSwitchDatasB);
    }

	void Update ()
    {
		
	}

    //起動用/////////////////////////////////////////////////////////////////////
    public override void OnOpen()
    {
        CoreModalControl.Instance.CallUpdateDrawEvent();

        // Moves the info panel under this screen's transform on every open, before either branch
        // below runs.
        _UnitInfoHandler.transform.SetParent(transform);

//メモの使用///////////////////////////////////////////////////////////////////
        StatusHandler.memoText = CoreSystem.TextResource.Get ( "scene_barrack","help01",false );

        // Already shown: input is unlocked and the event ended right away, with no cue replay.
        if(isShow == true){
            OnUnlockInput();
            EndModelEvent();
            return;
        }

        isShow = true;

        // Clears earlier cues so the queue holds exactly "open" then "wait".
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("open");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(()=>{
            OnUnlockInputFirst();
            EndModelEvent();
            // Runs once per screen name. The first open records the flag in defaultScreenSet and
            // simulates a click on the help button.
            if(!_systemData.defaultScreenSet.IsScreenFlag( gameObject.name ) ){
                _systemData.defaultScreenSet.AddScreenFlag( gameObject.name );
                CoreModalControl.ExecuteEventClick("uiInfo_bt_que");
            }
        });
    }

    //終了用////////////////////////////////////////////////////////////////
    public override void OnClose()
    {
        // Clearing the flag here lets the next OnOpen play the open cues again.
        isShow = false;

        // Input stays locked while the close cues run; EndModelEvent is the only completion
        // callback.
        OnlockInput();
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(EndModelEvent);
	}

    public override void OnKeyUpdate()
    {
        if(Input.GetButtonDown("Task"))
        {
            var obj = GameObject.Find ("MenuPanelPrefab");
            if(obj != null){
                obj.GetComponent<MenuHandler>().CallMainMenu();
            }
            // Returning here means a HelpMode press in the same frame is ignored.
            return ;
        }
        //基本メニュー
        if(Input.GetButtonDown("HelpMode")){
            CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_que");
        }
    }

    public override void OnRightClick()
    {
        CoreModalControl.ExecuteEventClick("MenuPanelPrefab/panel/Toggle_map");
    }

    public override void OnClick()
    {
        
    }

    public override void OnAddModal()
    {
        CoreModalControl.Instance.activeModal(gameObject);
    }


    //射出メダル情報の表示//////////////////////////////////////////////////////
    public void OnMedallionBuyShow(CoreSystem.coreButtonEventData ev)
    {
        SoundManager5.Instance.PlaySystem(_soundSetClick);
        CoreModalControl.Instance.activeModal("MedallionBuy");
	}
    //メダルセットの表示（編成画面からの遷移）
    public void OnMedallionSetShow(CoreSystem.coreButtonEventData ev)
    {
        DataSet.UnitData target = ev.selectTarget.GetComponent<SingleUnitBlockHandler>().data;

        // Units whose standby is not 0 get no sound and no modal.
        if(target.standby == 0){

            _MedallionControl.SetData( target );

            SoundManager5.Instance.PlaySystem(_soundSetClick);

            CoreModalControl.Instance.activeModal("MedallionSet");
        }
    }

    ///////////////////////////////////////////////////////////////////////////
    //バラックへの設定方法////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////
        public void OnSetBarrack(CoreSystem.coreButtonEventData e)
        {
            SingleUnitBlockHandler unitBlockHandler = e.selectTarget.GetComponent<SingleUnitBlockHandler>();

            if(unitBlockHandler != null){
                // The target slot comes from the drop receiver's buttonIndex, not from the dragged
                // unit.
                int barrackIndex = e.selectTargetDrop.GetComponent<CoreSystem.coreDropReciever>().buttonIndex;

                OnSetBarrackExec(unitBlockHandler.data,barrackIndex);
            }
        }
        //クリック式に変更
        public void OnSetBarrackClick(CoreSystem.coreButtonEventData e)
        {
            SingleUnitBlockHandler unitBlockHandler = e.selectTarget.GetComponent<SingleUnitBlockHandler>();

            if(unitBlockHandler != null){
                // Toggles between slots, for example barrack 0 becomes 1 and 1 becomes 0. Any
                // other value is left unchanged.
                if(unitBlockHandler.data.barrack == 0)
                    OnSetBarrackExec(unitBlockHandler.data,1);
                else if(unitBlockHandler.data.barrack == 1)
                    OnSetBarrackExec(unitBlockHandler.data,0);
            }
        }

        //既に設置中メインに設定
        public void OnSetBarrackExec(DataSet.UnitData target,int bar)
        {
            // The unit must exist, have standby 0 and have division -1. Otherwise nothing changes
            // and no sound plays.
            if( target != null 
                && target.standby == 0
                && target.division == -1
            ){
                //射出への設定の場合、バックパックの道具を外す
                if(bar ==1){
                    // Slots 0 and 1 are cleared before barrack changes. Moving back to 0 later
                    // does not restore them.
                    target.RemoveEquip(0);
                    target.RemoveEquip(1);
                }

                target.barrack = bar;

                //設定後の処理
                SoundManager5.Instance.PlaySystem(_soundSetDrop);
                // The refresh runs only after a successful change, so the lists and the info panel
                // match the new barrack value.
                CoreModalControl.Instance.CallUpdateDrawEvent();
                _UnitInfoHandler.DrawData();
            }
        }
}

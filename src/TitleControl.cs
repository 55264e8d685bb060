/*
 * Title screen controller that turns button handlers into view cue sequences and scene loads.
 * Handlers that leave the screen lock input and then load a scene or start loading game data,
 * usually after queuing named cues on the TitleView through ResetCue, AddCue and ExecCue and doing
 * that work in the ExecCue callback. The static AvgSystem.AvgDataControl.sceneRecollectionMode
 * flag and GameDatas.Instance's current node id are set right before loading, so the next scene
 * reads them. OnAddModal prepares the screen and activates it as a modal; on the first show,
 * OnOpen then plays the open motion and unlocks input only when it ends.
 */
using UnityEngine;
using CoreSystem;
using UIMod.Unity.Extensions;
using UIMod.Components;

public class TitleControl : ControlBaseT<TitleView>
{
    [SerializeField, SetComponent("Debug")] private GameObject _Debug;
    ///////////////////////////////////////////////
    //コンポーネントの設定
    public override void ResetControlComponents()
    {
        SetControlComponents();
    }
    public override void SetControlComponents()
    {

    }
    ///////////////////////////////////////////////
    //イベント
    void Awake()
    {
        // Shows the debug object only in development builds.
        _Debug.SetActive(Debug.isDebugBuild) ;
    }
    void Start()
    {
        this.RequireComponent<TitleController>();
    }

    void Update()
    {

    }
    //初期状態
    public void onInitStart()
    {
        OnlockInput();

        // Clears leftover cues before queuing; in TitleView, 'start' fades out the music and
        // front, and 'stop' does nothing.
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue(new string[]{"start","wait","stop"});
        m_ViewBase.ExecCue(()=>{
            AvgSystem.AvgDataControl.sceneRecollectionMode = false;
            GameDatas.Instance.loadProcessStart();
        });
    }

    //デバッグ
    public void onDebugStart()
    {
        OnlockInput();
        AvgSystem.AvgDataControl.sceneRecollectionMode = false;
        // Set before the load so RootManagerStart reads this node.
        GameDatas.Instance.rootManagerSave.currentNode.id =3;
        UnityEngine.SceneManagement.SceneManager.LoadScene("RootManagerStart");
    }

    //エディタ
    public void onDebugEdit()
    {
        OnlockInput();
        AvgSystem.AvgDataControl.sceneRecollectionMode = false;
        UnityEngine.SceneManagement.SceneManager.LoadScene("DebugScene");
    }

    //回想の選択
    public void onSceneRecollection()
    {
        OnlockInput();
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(()=>{
            AvgSystem.AvgDataControl.sceneRecollectionMode = true;
            UnityEngine.SceneManagement.SceneManager.LoadScene("ExtraCgScene");
        });
    }

    //チュートリアルの選択
    public void onSceneTutorial()
    {
        OnlockInput();
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(()=>{
            // Unlike the debug start, the tutorial path sets recollection mode to true.
            AvgSystem.AvgDataControl.sceneRecollectionMode = true;
            GameDatas.Instance.rootManagerSave.currentNode.id =410;
            UnityEngine.SceneManagement.SceneManager.LoadScene("RootManagerStart");
        });
    }

    //トロフィーの選択
    public void onSceneTrophy()
    {
        OnlockInput();
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(()=>{
            UnityEngine.SceneManagement.SceneManager.LoadScene("TrophyScene");
        });
    }

    //ゲーム終了
    public void onQuit()
    {
        UnityEngine.Application.Quit();
    }


    ///////////////////////////////////////////////
    //GameDatasと連動する関数

    public void Show() { }
    protected void ShowEnd() { }
    public void Hide() { }
    protected void HideEnd() { }

    /// <summary>
    /// セーブデータの初期化
    /// </summary>
    public void OnInitSaveSave()
    {
        // User data is reset before saveInitUserDatas is called.
        GameDatas.Instance.userData.OnDataReset() ;
        GameDatas.Instance.saveInitUserDatas();
    }




    ///////////////////////////////////////////////
    //ウィンドウ等のコマンド関数

    //モーダル
    public override void OnOpen()
    {
        ExtraSceneControl.ResetPages();
        // Already shown: only unlock input and end the modal event. First show: mark shown, play
        // 'open' then 'wait', and unlock input in the callback, so buttons stay locked during the
        // intro.
        if ( isShow ) {
            OnUnlockInput();
            EndModelEvent();
        } else {
            isShow =true;
            m_ViewBase.ResetCue();
            m_ViewBase.AddCue(new string[]{"open","wait"});
            m_ViewBase.ExecCue(()=>{
                OnUnlockInputFirst();
                EndModelEvent();
            });
        }
    }
    public override void OnClose()
    {
        // Clearing isShow makes the next OnOpen replay the open motion.
        isShow =false;
        OnlockInput();
        EndModelEvent();
    }
    public override void OnKeyUpdate()
    {

    }
    public override void OnRightClick()
    {

    }

    public override void OnClick() {  }

    ///////////////////////////////////////////////
    //コマンド
    public override void OnAddModal() {
        AvgSystem.AvgDataControl.sceneRecollectionMode = false;

        // The option and save-load modals are each configured only if GetModal returns them.
        var obj = CoreModalControl.Instance.GetModal("OptionScene");
        if (obj != null) obj.GetComponent<OptionControl>().SetHomeButton(false);

        obj = CoreModalControl.Instance.GetModal("SaveLoad");
        if (obj != null) obj.GetComponent<SaveLoadControl>().SetHomeButton(false);

        m_ViewBase.SetInitialize(null);
        this.RequireComponent<TitleController>().UpdateView();
        CoreModalControl.Instance.activeModal(this.gameObject);
    }

    public void OnLoadShow(coreButtonEventData ev) {
        var obj = CoreModalControl.Instance.GetModal("SaveLoad");
        if (obj != null){
            // The mode is set before activation so the modal opens in load mode; nothing happens
            // if the modal is missing.
            obj.GetComponent<SaveLoadControl>().setMode(SaveLoadControl.ModeType.Load);
            CoreModalControl.Instance.activeModal(obj);
        }
    }
}

using CoreSystem;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// マップ画面 メインコントロール
/// </summary>
public class MainControl : ControlBase
{
    [SerializeField]
    private MainView m_ViewBase;

    /// <summary>
    /// 
    /// </summary>
    public override void ResetControlComponents()
    {
        // Reset just reapplies SetControlComponents.
        SetControlComponents();
    }

    /// <summary>
    /// 
    /// </summary>
    public override void SetControlComponents()
    {

    }

    // Use this for initialization
    void Start()
    {
        // タイトルビューセット
        this.m_ViewBase.SetInitialize();
        // モーダルシステム情報登録
        CoreModalControl.Instance.activeModal(this.gameObject);
    }

    /// <summary>
    /// ミッション終了
    /// 終了ボタンを押下されたとき
    /// </summary>
    /// <param name="b"></param>
    public void onMissionDone(coreButtonEventData b)
    {
        // The queue is cleared first so cues left from an earlier sequence do not run before the
        // close.
        this.m_ViewBase.ResetCue();
        this.m_ViewBase.AddCue("close");
        // Returning to the root node is handed to ExecCue as its callback, not called here.
        this.m_ViewBase.ExecCue(this.onMissionDoneCallback);
    }

    /// <summary>
    /// ミッション終了時シーン変更
    /// </summary>
    public void onMissionDoneCallback()
    {
        RootManagers.RootManager.GoRootNode();
    }

    /// <summary>
    /// ミッション終了
    /// 出撃ボタンを押されたとき
    /// </summary>
    /// <param name="b"></param>
    public void onMapDone(coreButtonEventData b)
    {
        this.m_ViewBase.ResetCue();
        this.m_ViewBase.AddCue("close");
        // The map exit queues a wait after the close, which the mission exit does not.
        this.m_ViewBase.AddCue("wait");
        this.m_ViewBase.ExecCue(this.onMapDoneCallback);
    }

    /// <summary>
    /// ミッション終了時シーン変更
    /// </summary>
    public void onMapDoneCallback()
    {
        // Loads MapScene by name, which replaces the current scene. The name must be in the build
        // settings.
        SceneManager.LoadScene("MapScene");

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// オープン時
    /// </summary>
    public override void OnOpen()
    {
        // After the first open, the slide is skipped and only input is unlocked. The first open
        // plays "open" and then "wait" and uses the first-time unlock.
        if (isShow)
        {
            OnUnlockInput();
            EndModelEvent();
        }
        else
        {
            isShow = true;
            // タイトルビューセット
            this.m_ViewBase.ResetCue();
            this.m_ViewBase.AddCue("open");
            this.m_ViewBase.AddCue("wait");
            this.m_ViewBase.ExecCue(() =>
            {
                OnUnlockInputFirst();
                EndModelEvent();
            });
        }

    }

    /// <summary>
    /// クローズ時
    /// </summary>
    public override void OnClose()
    {
        // Clearing isShow makes the next OnOpen play the open slide again.
        isShow = false;
        EndModelEvent();
    }

    /// <summary>
    /// キー情報更新
    /// </summary>
    public override void OnKeyUpdate()
    {

    }

    /// <summary>
    /// 右クリック時
    /// </summary>
    public override void OnRightClick()
    {
    }

    /// <summary>
    /// 
    /// </summary>
    public override void OnClick()
    {
    }

    public override void OnAddModal()
    {
    }
}

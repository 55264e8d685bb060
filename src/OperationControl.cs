/*
 * Modal controller for the operation screen, registered with CoreModalControl in Start. Opening
 * and closing queue an "open" or "close" cue followed by "wait" on the view, then unlock input and
 * end the modal event when the cues finish. SetDraw passes the division data to the handler.
 * Closing by right click or the close button commits the handler's selections through SetupData
 * before the modal is restored.
 */
using UnityEngine;
using CoreSystem;
using DataSet;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;


/// <summary>
/// ビュー制御クラス
/// </summary>
public class OperationControl : ControlBaseT<OperationView>
{
    [SerializeField]
    [SetComponent("Panel/Panel")]
    private OperationHander _OperationHander = null;
    DataSet.DivisionData _data = null;

    [SerializeField] AudioClip _soundCancel = null;

    // Use this for initialization
    void Start()
    {
        CoreModalControl.Instance.addModal(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    ///シーンが開いた時のコールバック
    /// </summary>
    public override void OnOpen()
    {
        // Opening while already shown skips the animation and only restores input.
        if (isShow)
        {
            OnUnlockInput();
            EndModelEvent();
        }
        else
        {
            // The handler is redrawn before the open animation so the panel shows current data
            // while sliding in.
            _OperationHander.SetDraw();
            isShow = true;
            m_ViewBase.ResetCue();
            m_ViewBase.AddCue("open");
            m_ViewBase.AddCue("wait");
            m_ViewBase.ExecCue(() =>
            {
                OnUnlockInputFirst();
                EndModelEvent();
            });
        }
    }

    /// <summary>
    ///シーンが閉じる直前のコールバック
    /// </summary>
    public override void OnClose()
    {
        // isShow is cleared first so that the next OnOpen runs the full open path.
        isShow = false;
        OnlockInput();
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(() =>
        {
            EndModelEvent();
        });
    }

    /// <summary>
    /// キー入力のコールバック
    /// </summary>
    public override void OnKeyUpdate()
    {

    }

    /// <summary>
    /// 右クリックのコールバック
    /// </summary>
    public override void OnRightClick()
    {
        OnCloseClick();
    }
    /// <summary>
    /// 左クリックのコールバック
    /// </summary>
    public override void OnClick()
    {
    }

    /// <summary>
    /// モーダル制御に登録されたとき
    /// </summary>
    public override void OnAddModal() { }


    public void OnCloseClick()
    {
        // Writes the selector values and the chosen tactic into the division data before the modal
        // closes.
        _OperationHander.SetupData();
        SoundManager5.Instance.PlaySystem(_soundCancel);
        CoreModalControl.Instance.restorModal(this.gameObject);
    }

    public void SetDraw(DataSet.DivisionData dv)
    {
        _data = dv;
        _OperationHander.SetInit(_data);
    }
}

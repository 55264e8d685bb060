/*
 * Options panel for the adventure text screen. Each selector reports a name and a value to
 * OnSetParam, which writes the matching field of the AvgOptionDataSet, and SetOptionViewValue
 * pushes those fields back into the selectors. Both option sets are fetched from GameDatas on
 * first access and cached. The window alpha is also applied to the adventure UI object, which
 * OnOpen finds by path; when that object is absent, SetOptionValueSet does nothing. Key input is
 * forwarded to the OptionControl, and a right click triggers the return button.
 */
using UnityEngine;
using CoreSystem;
using DG.Tweening;
using UnityEngine.EventSystems;
public class OptionAdvControl : ControlBase, IOptionHandler
{
    [SerializeField]
    OptionControl m_OptionControl = null;

    [SerializeField]
    [CheckComponent("Panel")]
    GameObject m_Panel = null;

    [SerializeField]
    [CheckComponent("Panel/TextAuto")]
    SliderSelector m_TextAuto = null;
    [SerializeField]
    [CheckComponent("Panel/TextAuto/waitText")]
    UnityEngine.UI.Text m_TextAutoText = null;
    [SerializeField]
    [CheckComponent("Panel/TextSpeed")]
    SliderSelector m_TextSpeed = null;
    [SerializeField]
    [CheckComponent("Panel/TextSkip")]
    SideSelector m_TextSkip = null;
    [SerializeField]
    [CheckComponent("Panel/TextColor")]
    SideSelector m_TextColor = null;
    [SerializeField]
    [CheckComponent("Panel/TextSkipSelect")]
    SideSelector m_TextSkipSelect = null;
    [SerializeField]
    [CheckComponent("Panel/TextSkipScene")]
    SideSelector m_TextSkipScene = null;
    [SerializeField]
    [CheckComponent("Panel/WindowAlpha")]
    SliderSelector m_WindowAlpha = null;
    [SerializeField]
    [CheckComponent("Panel/SceneSkip")]
    SideSelector m_SceneSkip = null;
    [SerializeField]
    [CheckComponent("Panel/SceneHSkip")]
    SideSelector m_SceneHSkip = null;
    [SerializeField]
    [CheckComponent("Panel/SceneHSkipEx")]
    SideSelector m_SceneHSkipEx = null;
    [SerializeField]
    [CheckComponent("Panel/windowImageBak/windowImage")]
    UnityEngine.UI.Image m_windowImage = null;
    [SerializeField]
    [CheckComponent("Panel/BackVoice")]
    SideSelector m_backVoice = null;
    [SerializeField]
    [CheckComponent("Panel/viceCut")]
    SideSelector m_viceCut = null;
    [SerializeField]
    [CheckComponent("Panel/moveAction")]
    SideSelector m_moveAction = null;

    /// <summary>
    /// Adventure UI object found by path in OnOpen. It stays null when no such object exists.
    /// </summary>
    GameObject m_AdvWindow = null;

    private AvgOptionDataSet m_avgOption = null;
    private DefaultDataSet m_defaultOption = null;
    
    public  AvgOptionDataSet avgOption
    {
        get
        {
            // The reference is cached, so a later replacement of the data object in GameDatas
            // would not be picked up.
            if(m_avgOption == null)
            {
                m_avgOption = GameDatas.Instance.optoinData.avgOption;
            }
            return m_avgOption;
        }
    }

    public  DefaultDataSet defaultOption
    {
        get
        {
            if (m_defaultOption == null)
            {
                m_defaultOption = GameDatas.Instance.optoinData.defaultOption;
            }
            return m_defaultOption;
        }
    }

    void Start()
    {
        m_Panel.SetActive(false);
        CoreModalControl.Instance.addModal(this.gameObject);
    }

    void Update()
    {
    }

    /// <summary>
    /// 値の初期化
    /// </summary>
    public void ResetOptionValue()
    {
        //コントロールオプションのセットアップ
        defaultOption.ResetValue();
        // Both sets are reset before the view is refreshed, so the selectors show the reset values
        // and the window alpha is reapplied.
        avgOption.ResetValue();
        SetOptionViewValue();
        SetOptionValueSet();
    }
    /// <summary>
    /// パフォーマンス設定値の決定
    /// </summary>
    /// <param name="s"></param>
    public void OnSetParam(string s, float b)
    {
        // s is the selector name, and unknown names are ignored. Boolean options treat any value
        // above 0 as on.
        switch (s)
        {
            //テキスト表示スピード
            case "TextSpeed":
                {
                    avgOption.textSpeeds = b;
                    break;
                }
            //オートモード時間
            case "TextAuto":
                {
                    avgOption.autoModeTime = b;
                    // Shows the time with one decimal, so 3 is shown as "3.0".
                    m_TextAutoText.text = string.Format("{0:0.0}", avgOption.autoModeTime);
                    break;
                }
            //スキップモード
            case "TextSkip":
                {
                    avgOption.skipModeType = b > 0f;
                    break;
                }
            //スキップモード
            case "TextColor":
                {
                    avgOption.skipModeColor = b > 0f;
                    break;
                }
            case "TextSkipSelect":
                {
                    avgOption.skipModeSelect = b > 0f;
                    break;
                }
            case "TextSkipScene":
                {
                    avgOption.skipModeScene = b > 0f;
                    break;
                }
            case "SceneSkip":
                {
                    // The cast truncates toward zero, so 1.9 becomes 1.
                    avgOption.sceneSkipS = (int)b;
                    break;
                }
            case "SceneHSkip":
                {
                    avgOption.sceneSkipH = (int)b;
                    break;
                }
            case "SceneHSkipEx":
                {
                    avgOption.sceneSkipT = b > 0f;
                    break;
                }
            case "viceCut":
                {
                    avgOption.VoiceCutEnable = b > 0f;
                    break;
                }
            case "BackVoice":
                {
                    avgOption.backVoiceEnable = b > 0f;
                    // Turning background voice off stops playback only when
                    // soundManager.voice.next is set.
                    if(!avgOption.backVoiceEnable && soundManager.voice.next)
                    {
                        soundManager.StopVoice();
                    }
                    break;
                }
            case "moveAction":
                {
                    avgOption.MoveActionEnable = b > 0f;
                    break;
                }
            //ウインドウの不透明度
            case "WindowAlpha":
                {
                    avgOption.windowAlpha = b;
                    // Tints the preview image white with alpha b, then applies the same alpha to
                    // the adventure window.
                    m_windowImage.color = new Color(1f, 1f, 1f, b);
                    SetOptionValueSet();
                    break;
                }
        }
    }
    /// <summary>
    /// オプションデータを画面に動作
    /// </summary>
    public void SetOptionViewValue()
    {
        m_TextAuto.SetSelect(avgOption.autoModeTime);
        m_TextAutoText.text = string.Format("{0:0.0}", avgOption.autoModeTime);
        m_TextSpeed.SetSelect(avgOption.textSpeeds);
        m_TextSkip.SetSelect(avgOption.skipModeType);
        m_TextColor.SetSelect(avgOption.skipModeColor);
        m_TextSkipSelect.SetSelect(avgOption.skipModeSelect);
        m_TextSkipScene.SetSelect(avgOption.skipModeScene);
        m_WindowAlpha.SetSelect(avgOption.windowAlpha);
        m_SceneSkip.SetSelect(avgOption.sceneSkipS);
        m_SceneHSkip.SetSelect(avgOption.sceneSkipH);
        m_SceneHSkipEx.SetSelect(avgOption.sceneSkipT);
        m_backVoice.SetSelect(avgOption.backVoiceEnable);
        m_viceCut.SetSelect(avgOption.VoiceCutEnable);
        m_moveAction.SetSelect(avgOption.MoveActionEnable);

        SetOptionValueSet();
    }

    /// <summary>
    /// WindowをON OFFする
    /// </summary>
    public void SetOptionValueSet()
    {
        // The explicit bool conversion uses Unity's object check, so a destroyed window counts as
        // absent.
        if ((bool)m_AdvWindow)
        {
            m_AdvWindow.GetComponent<AvgSystem.AvgUiControl>().SetWindowAlpha(avgOption.windowAlpha);
        }
    }
    /// <summary>
    /// シーンが開いた時のコールバック
    /// </summary>
    System.Collections.IEnumerator ShowMotion()
    {
        // Starts fully transparent and fades to opaque over 0.1 seconds, waiting that long before
        // unlocking input.
        GetComponent<CanvasGroup>().alpha = 0.0f;
        m_Panel.SetActive(true);
        GetComponent<CanvasGroup>().DOFade(1.0f, 0.1f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.1f);
        OnUnlockInputFirst();
        EndModelEvent();
    }
    /// <summary>
    ///シーンが開いた時のコールバック
    /// </summary>
    public override void OnOpen()
    {
        isShow = true;
        // The lookup runs only while the cached reference is missing or destroyed.
        if (!(bool)m_AdvWindow)
        {
            m_AdvWindow = GameObject.Find("avgPrefab/UiControl");
        }
        // The selectors are refreshed from the stored options on every open.
        SetOptionViewValue();
        m_Panel.SetActive(true);
        OnUnlockInputFirst();
        EndModelEvent();
    }
    /// <summary>
    ///シーンが閉じる直前のコールバック
    /// </summary>
    public override void OnClose()
    {
        // Closing hides the panel at once, with no animation.
        m_Panel.SetActive(false);
        EndModelEvent();
    }
    /// <summary>
    /// キー入力のコールバック
    /// </summary>
    public override void OnKeyUpdate()
    {
        m_OptionControl.OnKeyUpdate();
    }
    /// <summary>
    /// 右クリックのコールバック
    /// </summary>
    public override void OnRightClick()
    {
        // Turns a right click into a pointer click on Panel/ButtonPanels/ReturnButton, so it acts
        // exactly like that button. The button must exist at that path, or Find returns null and
        // accessing .gameObject throws.
        ExecuteEvents.Execute<IPointerClickHandler>(transform.Find("Panel/ButtonPanels/ReturnButton").gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);

    }
}

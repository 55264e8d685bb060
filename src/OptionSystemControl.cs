/*
 * System settings sub-panel covering full screen, window size, quality level, frame rate,
 * confirmation toggles, move speed and input mode. Widgets send changes to OnSetParam, which
 * writes them to the default option set or to Unity's Screen and QualitySettings.
 * SetOptionViewValue copies the stored values back into the widgets. Update keeps the full-screen
 * selector in step with the real screen mode. Like the other sub-panels, it registers as a modal
 * in Start, refreshes on OnOpen and forwards keys to OptionControl.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem;
using UnityEngine.Events;
using System.Collections;
using DG.Tweening;


public class OptionSystemControl : ControlBase, IOptionHandler
{
	[SerializeField]
	private OptionControl m_OptionControl;
	[SerializeField, SetComponent("Panel")]
	private GameObject m_Panel;
	[SerializeField, SetComponent("Panel/FullScreen")]
	private SideSelector m_FullScreen;
	[SerializeField, SetComponent("Panel/WindowSize")]
	private SideSelector m_windowSize;
	[SerializeField, SetComponent("Panel/Confirmation")]
	private ToggleSelector m_Toggle;
	[SerializeField, SetComponent("Panel/Qsetting")]
	private SideSelector m_Qsetting;
	[SerializeField, SetComponent("Panel/Qsetting2")]
	private SideSelector m_Qsetting2;
	[SerializeField, SetComponent("Panel/inputomit")]
	private SideSelector m_inputomit;
	[SerializeField, SetComponent("Panel/MoveSpeed")]
	private SliderSelector m_MoveSpeed;

	/// <summary>
	/// Fetched from GameDatas on first property access and then kept.
	/// </summary>
	private DefaultDataSet m_defaultOption;
	private AvgOptionDataSet m_avgOption;


	public DefaultDataSet defaultOption
	{
		get {return m_defaultOption ?? (m_defaultOption = GameDatas.Instance.optoinData.defaultOption);} 
	}
	public AvgOptionDataSet avgOption
	{
		get {return m_avgOption ?? (m_avgOption = GameDatas.Instance.optoinData.avgOption);} 
	}

    // Use this for initialization
    private void Start()
    {
        m_Panel.SetActive(false);
        CoreModalControl.Instance.addModal(gameObject);
    }

    // Update is called once per frame
    private void Update()
    {
		// Checked every frame, so the selector follows full-screen changes made by any route other
		// than this panel.
		if (Screen.fullScreen != m_FullScreen.GetSelectBool())
		{
			 m_FullScreen.SetSelect(Screen.fullScreen);
		}
	}
	public void ResetOptionValue()
	{
		defaultOption.ResetValue();
		SetOptionViewValue();
		SetOptionValueSet();
	}
	public void OnSetParam(string s, float value)
	{
		// w and n start from the current values, so every call re-applies the quality level and
		// re-checks the window size below, whatever the key.
		int w = defaultOption.windowSize;
		int q = QualitySettings.GetQualityLevel();
		// Quality levels are grouped in steps of three: level 7 gives n = 2, and levels 0 to 2
		// give n = 0.
		int n = q >= 3 ? q / 3 : 0;

		switch (s)
		{
		case "FullScreen":
			// The full-screen change is skipped whenever GameDatas.IsFullScreenCheckMinSize
			// returns true.
			if (!GameDatas.IsFullScreenCheckMinSize())
			{
				Screen.fullScreen = value > 0;
			}
			break;

		case "WindowSize":
			// Window size changes only in windowed mode; in full screen the stored size is kept.
			if (!Screen.fullScreen)
			{
				w = (int)value;
			}
			break;

		case "Qsetting":
			n = (int)value;
			break;

		case "Qsetting2":
			defaultOption.targetFrameRate = (int)value;
			break;

		case "Confirmation_0":
			defaultOption.quickLoadDialog= value > 0;
			break;

		case "Confirmation_1":
			defaultOption.quickSaveDialog = value > 0;
			break;

		case "Confirmation_2":
			defaultOption.quitDialog= value > 0;
			break;

		case "Confirmation_3":
			defaultOption.sleepDialog = value > 0;
			break;

		case "Confirmation_4":
			defaultOption.battleStartDialog = value > 0;
			break;

		case "MoveSpeed":
			defaultOption.movespeed= value;
			break;

		case "inputomit":
			defaultOption.controlerMode = (int)value;
			break;
		}

		// Writes back n * 3, so n = 2 sets level 6. Passing true also applies the expensive
		// quality changes.
		QualitySettings.SetQualityLevel(n * 3, true);
		// ScreenSizeValue holds width and height pairs at w*2 and w*2+1. The loop steps w down
		// until the desktop resolution fits. For example, a w of 3 that is too large tries 2, then
		// 1, and the loop stops at 0 without checking that entry.
		for (; w > 0; w--)
		{
			int ws = GameDatas.ScreenSizeValue[w*2];
			int hs = GameDatas.ScreenSizeValue[w * 2 + 1];
			if(Screen.currentResolution.width >= ws && Screen.currentResolution.height >= hs)
			{
				break;
			}
		}

		// The fitted size is written to both the selector and the data so that they agree.
		m_windowSize.SetSelect(w);
		defaultOption.windowSize = w;

	}

	public void SetOptionViewValue()
	{
		m_FullScreen.SetSelect(Screen.fullScreen);
		m_windowSize.SetSelect(defaultOption.windowSize);


		int q = QualitySettings.GetQualityLevel();
		int n = q >= 3 ? q / 3 : 0;
		m_Qsetting.SetSelect(n);
		m_Qsetting2.SetSelect(defaultOption.targetFrameRate);

		// Toggle indices 0-4 match the Confirmation_0 to Confirmation_4 keys in OnSetParam.
		m_Toggle.SetSelect(0 , defaultOption.quickLoadDialog);
		m_Toggle.SetSelect(1 , defaultOption.quickSaveDialog);
		m_Toggle.SetSelect(2 , defaultOption.quitDialog);
		m_Toggle.SetSelect(3 , defaultOption.sleepDialog);
		m_Toggle.SetSelect(4 , defaultOption.battleStartDialog);

		m_MoveSpeed.SetSelect(defaultOption.movespeed);

		m_inputomit.SetSelect(defaultOption.controlerMode);

		SetOptionValueSet();
	}
	public void SetOptionValueSet()
	{
	}

	private IEnumerator ShowMotion()
	{
		GetComponent<CanvasGroup>().alpha = 0;
		m_Panel.SetActive(true);
		GetComponent<CanvasGroup>().DOFade(1, 0.1f).SetEase(Ease.Linear);
		yield return new WaitForSeconds(0.1f);
		OnUnlockInputFirst();
		EndModelEvent();
	}
	private IEnumerator HideMotion()
	{
		isShow = false;
		m_Panel.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
		m_Panel.GetComponent<RectTransform>().DOAnchorPosX(640, 1.0f).SetEase(Ease.OutCubic);
		yield return new WaitForSeconds(1.0f);
		m_Panel.SetActive(false);
		EndModelEvent();
	}

	public override void OnOpen()
	{
		isShow = true;
		SetOptionViewValue();
		m_Panel.SetActive(true);
		OnUnlockInputFirst();
		EndModelEvent();
	}
	public override void OnClose()
	{
		isShow = false;
		m_Panel.SetActive(false);
		EndModelEvent();
	}

	/// <summary>
	/// 更新キー処理.
	/// </summary>
	public override void OnKeyUpdate()
	{
		m_OptionControl.OnKeyUpdate();
	}

	public override void OnRightClick()
	{
		// Right click behaves like clicking the return button.
		ExecuteEvents.Execute<IPointerClickHandler>(transform.Find("Panel/ButtonPanels/ReturnButton").gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
	}

}

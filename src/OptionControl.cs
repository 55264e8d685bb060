/*
 * Hosts the option screen frame: a sliding back panel, five home buttons and switching between
 * four sub-panels, all registered as modals with CoreModalControl. The static IsMode records the
 * chosen tab. ShowMode2 switches to that sub-panel, and the opening coroutine reads IsMode to
 * activate the same sub-panel once the slide-in ends. Opening and closing run coroutines that
 * tween the back panel and call EndModelEvent when they finish. Key presses, including those
 * forwarded by sub-panels, become clicks on the matching buttons, and reset asks for confirmation
 * before resetting each sub-panel it finds by name.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using CoreSystem;
using System.Collections;
using RootManagers;
using DG.Tweening;

public class OptionControl : ControlBase
{
  [SerializeField, CheckComponent("BackPanel")]
  private RectTransform m_BackPanel;
  [SerializeField, CheckComponent("BackPanel/Help/HelpText")]
  private valueControl m_HelpText;
  [SerializeField]
  private Button m_HomeButtom0;
  [SerializeField]
  private Button m_HomeButtom1;
  [SerializeField]
  private Button m_HomeButtom2;
  [SerializeField]
  private Button m_HomeButtom3;
  [SerializeField]
  private Button m_HomeButtom4;
  /// <summary>
  /// Selected tab: 0 OptionSystem, 1 OptionAdv, 2 OptionBattle, 3 OptionAudio. Because it is static
  /// and never cleared on close, the same tab is shown on the next open.
  /// </summary>
  public static int IsMode = 0;

    public override void ResetControlComponents()
    {
        SetControlComponents();
    }

    public override void SetControlComponents()
    {

    }

    // Use this for initialization
    private void Awake()
  {
    // Starting hidden with isShow false lets the first OnOpen run the slide-in instead of
    // returning early.
    isShow = false;
    m_BackPanel.gameObject.SetActive(false);
  }

  public override void OnAddModal()
  {

  }

  /// <summary>
  /// All five home buttons are switched together, so OnTitleGobback checks only the first one as
  /// the flag for the group.
  /// </summary>
  public void SetHomeButton(bool b)
  {
    m_HomeButtom0.interactable = b;
    m_HomeButtom1.interactable = b;
    m_HomeButtom2.interactable = b;
    m_HomeButtom3.interactable = b;
    m_HomeButtom4.interactable = b;
  }

  // Use this for initialization
  private void Start()
  {
    CoreModalControl.Instance.addModal(gameObject);
  }

  // Update is called once per frame
  private void Update()
  {
  }

	public void OnResetSetting()
	{
		// The answer arrives in OnResetSettingCallback, so nothing is reset until the user
		// confirms.
		dialogcontrol.QueueDialog(TextResource.Get("system_option", "dialog_reset",false), OnResetSettingCallback, DialogControl.Mode.YesNo);
	}

	public void OnResetSettingCallback(bool b)
	{
		if (b == true)
		{
			// システム設定を元に戻す.
			GameObject g;
			// Each sub-panel is looked up by object name and skipped if absent, so a reset still
			// runs when some sub-panels are not in the scene.
			g = GameObject.Find("OptionSystem");
			if(g) g.GetComponent<IOptionHandler>().ResetOptionValue();
			g = GameObject.Find("OptionAdv");
			if (g) g.GetComponent<IOptionHandler>().ResetOptionValue();
			g = GameObject.Find("OptionBattle");
			if (g) g.GetComponent<IOptionHandler>().ResetOptionValue();
			g = GameObject.Find("OptionAudio");
			if (g) g.GetComponent<IOptionHandler>().ResetOptionValue();
		}
	}


    public void OnTitleGobback()
  {
  	// Blocks the title dialog while the home buttons are disabled.
  	if (m_HomeButtom0.interactable == false) return;
  
    dialogcontrol.QueueDialog(TextResource.Get("system_system", "dialog_title", false), b =>
    {
      if (b == true)
      {
        RootManager.OnReturnTitle();
      }
    }, DialogControl.Mode.YesNo);
  }

  public void onQuit()
  {
    Application.Quit();
  }
  public void ShowMode(int md)
  {
  }
  public void ShowMode2(int md)
  {
    IsMode = md;
    // Values outside 0-3 are stored but switch no panel.
    switch (IsMode)
    {
      case 0: CoreModalControl.Instance.switchModal("OptionSystem"); break;
      case 1: CoreModalControl.Instance.switchModal("OptionAdv"); break;
      case 2: CoreModalControl.Instance.switchModal("OptionBattle"); break;
      case 3: CoreModalControl.Instance.switchModal("OptionAudio"); break;
    }
  }


  public void Show()
  {
    CoreModalControl.Instance.activeModal(gameObject);
  }

  private IEnumerator ShowMotion()
  {
    isShow = true;
    m_BackPanel.gameObject.SetActive(true);
    var rect = m_BackPanel.GetComponent<RectTransform>();
    rect.anchoredPosition = new Vector2(-100, 0);
    rect.localScale = Vector3.one;
    canvasGroup.alpha = 0.0f;
    // Durations scale with AnimationSpeed. At 1.0 the slide takes 0.4 s and the fade 0.2 s; at 0.5
    // each takes half as long.
    rect.DOAnchorPosX(0, 0.4f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
    canvasGroup.DOFade(1, 0.2f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
    // The sub-panel for IsMode is activated only after the slide-in has finished.
    yield return new WaitForSeconds(0.4f * UIMod.Settings.Instance.Common.AnimationSpeed);
    switch (IsMode)
    {
      case 0: CoreModalControl.Instance.activeModal("OptionSystem"); break;
      case 1: CoreModalControl.Instance.activeModal("OptionAdv"); break;
      case 2: CoreModalControl.Instance.activeModal("OptionBattle"); break;
      case 3: CoreModalControl.Instance.activeModal("OptionAudio"); break;
    }
    EndModelEvent();
  }

  /// <summary>
  /// この画面を解除する.
  /// </summary>
  public void Hide()
  {
    CoreModalControl.Instance.restorModal(gameObject);
  }

  private IEnumerator HideMotion()
  {
    var rect = m_BackPanel.GetComponent<RectTransform>();
    rect.anchoredPosition = new Vector2(0, 0);
    rect.localScale = Vector3.one;
    rect.DOAnchorPosX(100, 0.2f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.InCubic);
    canvasGroup.DOFade(0, 0.2f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
    // Waits 0.3 units, longer than the 0.2 tweens, so both tweens finish before the panel is moved
    // to x 1280 and disabled.
    yield return new WaitForSeconds(0.3f * UIMod.Settings.Instance.Common.AnimationSpeed);
    m_BackPanel.anchoredPosition = new Vector2(1280, 0);
    m_BackPanel.gameObject.SetActive(false);
    EndModelEvent();
  }

  private IEnumerator SaveSystemDatas()
  {
    GameDatas.Instance.saveSystemDatas();
    yield break;
  }




  public override void OnOpen()
  {
    // If the screen is already shown, this signals completion without replaying the animation.
    if (isShow)
    {
      EndModelEvent();
      return;
    }
    // The help text is cleared on each fresh open.
    m_HelpText.text = string.Empty;
    StartCoroutine(ShowMotion());
  }

  public override void OnClose()
  {
    isShow = false;
    StartCoroutine(HideMotion());
  }

  /// <summary>
  /// 更新キー処理.
  /// </summary>
  public override void OnKeyUpdate()
  {
    // Only the first matching input is handled each frame. ConfigMode and Cancel both click the
    // return button.
    if (Input.GetButtonDown("ConfigMode"))
    {
      CoreModalControl.ExecuteEventClick("Panel/ButtonPanels/ReturnButton");
    }
    else if (Input.GetButtonDown("ResetMode"))
    {
      CoreModalControl.ExecuteEventClick("Panel/ButtonPanels/ResetButton");
    }
    else if (Input.GetButtonDown("HomeMode"))
    {
      CoreModalControl.ExecuteEventClick("Panel/ButtonPanels/TitleButton");
    }
    else if (Input.GetKeyDown(KeyCode.F5))
    {
      CoreModalControl.ExecuteEventClick("Panel/ButtonPanels/MainButton");
    }
    else if (Input.GetKeyDown(KeyCode.F6))
    {
      CoreModalControl.ExecuteEventClick("Panel/ButtonPanels/AvgButton");
    }
    else if (Input.GetKeyDown(KeyCode.F7))
    {
      CoreModalControl.ExecuteEventClick("Panel/ButtonPanels/BattleButton");
    }
    else if (Input.GetKeyDown(KeyCode.F8))
    {
      CoreModalControl.ExecuteEventClick("Panel/ButtonPanels/AudioButton");
    }
    else if (Input.GetButtonDown("Cancel"))
    {
      CoreModalControl.ExecuteEventClick("Panel/ButtonPanels/ReturnButton");
      return;
    }
    else if (Input.GetButtonDown("RightButton"))
    {
      CoreModalControl.ExecuteEventClick("Panel/->>");
      return;
    }
    else if (Input.GetButtonDown("LeftButton"))
    {
      CoreModalControl.ExecuteEventClick("Panel/<<-");
      return;
    }
  }
}

/*
 * Battle settings sub-panel of the option screen. Selector widgets report changes through
 * OnSetParam, which writes them into the battle option set, and SetOptionViewValue pushes the
 * stored values back into the widgets. Start hides the panel and registers it with
 * CoreModalControl, and OnOpen refreshes the widgets from the data before showing the panel. Key
 * handling is forwarded to the shared OptionControl, and a right click acts like pressing the
 * return button. The option sets are fetched from GameDatas on first use and then kept.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem;
using UnityEngine.Events;
using System.Collections;
using DG.Tweening;


public class OptionBattle2Control : ControlBase, IOptionHandler
{
	/// <summary>
	/// Parent option screen; OnKeyUpdate hands key handling over to it.
	/// </summary>
	[SerializeField]
	private OptionControl m_OptionControl;
	[SerializeField, CheckComponent("Panel")]
	private GameObject m_Panel;
	/// <summary>
	/// Index 0 of this toggle group matches the "Confirmation_0" key in OnSetParam and the
	/// clickWait setting.
	/// </summary>
	[SerializeField, SetComponent("Panel/Confirmation")]
	private ToggleSelector m_Toggle;	//確認
	[SerializeField, CheckComponent("Panel/BattleSpeed")]
	private SliderSelector m_BattleSpeed;
	[SerializeField, CheckComponent("Panel/BattleMoved")]
	private SliderSelector m_BattleMoved;
	/// <summary>
	/// Shows the battle speed with two decimals, both when the slider moves and when the view is
	/// refreshed.
	/// </summary>
	[SerializeField, CheckComponent("Panel/BattleSpeed/WaitText")]
	private Text m_WaitText;
	[SerializeField, CheckComponent("Panel/BattleMoved/MoveText")]
	private Text m_MoveText;
	[SerializeField, CheckComponent("Panel/BattleCry")]
	private SideSelector m_BattleCry;
	[SerializeField, CheckComponent("Panel/Cutin")]
	private SideSelector m_Cutin;
	[SerializeField, CheckComponent("Panel/Particle")]
	private SideSelector m_Particle;
	[SerializeField, CheckComponent("Panel/Script")]
	private SideSelector m_Scripts;

	private BattleOptionDataSet m_battleOption;
	private DungeonOptionDataSet m_dungeonOption;
	public BattleOptionDataSet battleOption
	{
		// Reads the option data once and keeps the returned set, so later calls skip the GameDatas
		// lookup.
		get { return m_battleOption ?? (m_battleOption = GameDatas.Instance.optoinData.battleOption); }
	}
	public DungeonOptionDataSet dungeonOption
	{
		get { return m_dungeonOption ?? (m_dungeonOption = GameDatas.Instance.optoinData.dungeonOption); }
	}

    public override void ResetControlComponents()
    {
        SetControlComponents();
    }

    public override void SetControlComponents()
    {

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
	}
	public void ResetOptionValue()
	{
		// Restores the battle defaults, then refreshes the widgets so they show the restored
		// values.
		battleOption.ResetValue();
		SetOptionViewValue();
		SetOptionValueSet();
	}
	public void OnSetParam(string s, float value)
	{
		// Keys are the names the widgets send. Toggles and side selectors become booleans through
		// value > 0, so 0 means off and 1 means on. Unknown keys are ignored.
		switch (s)
		{
		case "Confirmation_0":
			battleOption.clickWait = value > 0;
			break;

		case "BattleSpeed":
			battleOption.batttleSpeed = value;
			// Two-decimal format: a slider value of 1.5 shows as "1.50".
			m_WaitText.text = string.Format("{0:0.00}", battleOption.batttleSpeed);

			break;

		case "BattleMoved":
			battleOption.batttleMoved = value;
			m_MoveText.text = string.Format("{0:0.00}", battleOption.batttleMoved);
			break;

		case "BattleCry":
			battleOption.voice = value > 0;
			break;

		case "Cutin":
			battleOption.cutIn= value > 0;
			break;

		case "Particle":
			battleOption.particle = value > 0;
			break;

		case "Script":
			// The float is truncated toward zero, so 2.0 selects script option 2.
			battleOption.script = (int)value;
			break;
		}
	}

	public void SetOptionViewValue()
	{
		m_Toggle.SetSelect(0, battleOption.clickWait);
		m_BattleSpeed.SetSelect(battleOption.batttleSpeed);
		m_BattleMoved.SetSelect(battleOption.batttleMoved);
		m_WaitText.text = string.Format("{0:0.00}", battleOption.batttleSpeed);
		m_MoveText.text = string.Format("{0:0.00}", battleOption.batttleMoved);
		m_BattleCry.SetSelect(battleOption.voice);
		m_Cutin.SetSelect(battleOption.cutIn);
		m_Particle.SetSelect(battleOption.particle);
		m_Scripts.SetSelect(battleOption.script);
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

	public override void OnOpen()
	{
		// The widgets are filled from the data before the panel becomes active.
		isShow = true;
		SetOptionViewValue();
		m_Panel.SetActive(true);
		OnUnlockInputFirst();
		EndModelEvent();
	}
	public override void OnClose()
	{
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
		// Sends a synthetic pointer click to the return button, so a right click runs the same
		// handlers as clicking it.
		ExecuteEvents.Execute<IPointerClickHandler>(transform.Find("Panel/ButtonPanels/ReturnButton").gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
	}

}

/*
 * Runs the treatment screen, where the player spends resource[3] to heal units or divisions at a
 * chosen ratio. Every heal button (all divisions, one player division, all units, one unit) passes
 * DialogFunction three things: the message from OnHealthUpCheck, the target, and an exec callback.
 * That callback casts the target back and calls OnHealthUpExec(IHealControl), which deducts the
 * cost and heals. The ratio index _HealthPer and switchDatas are static, so they are shared and
 * survive closing and reopening. OnOpen plays the open animation only when isShow is false, and
 * OnClose clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;

using Ionic.Zlib;
using CoreSystem;

public class TreatmentControl : ControlBaseT<TreatmentView>
{
	[SerializeField][SetComponent("RawImage")]
	RawImage _RawImage;

	[SerializeField, SetComponent("Stage/Divisionlist")]
	DivisionlistHandler _DivisionlistHandler;
	[SerializeField, SetComponent("Stage/DivisionInfo")]
	DivisionInfoHandler _DivisionInfoHandler;
	[SerializeField, SetComponent("Stage/Unitlist")]
	UnitlistHandler _UnitlistHandler;
	[SerializeField, SetComponent("Stage/Unitlist/ToProduct")]
	valueControl _ToProduct;

	[SerializeField, SetComponent("Stage/DivisionInfo/Image/Caption04/TParButton")]
	SideSelectorButton _TParButton;

	[SerializeField, SetComponent("./InfoUnitPrefab")]
	GameObject _showInfo;

	[SerializeField]
	AudioClip _soundHeal;
	[SerializeField]
	AudioClip _soundSetCheck;
	[SerializeField]
	AudioClip _soundSetClick;

	/// <summary>
	/// Index into the HealthPer table, so it must stay 0 to 2 or HealthPer throws
	/// IndexOutOfRangeException. It is written only by OnSetHealthPar.
	/// </summary>
	static int _HealthPer = 0;

	/// <summary>
	/// Static, so the unit list's switch state carries over to the next instance. It is handed to
	/// the list on each animated open.
	/// </summary>
	public static UnitlistHandler.SwitchDatas switchDatas = new UnitlistHandler.SwitchDatas();

	/// <summary>
	/// Maps the index to a heal fraction: 0 gives 1.0, 1 gives 0.5, 2 gives 0.25. GetHealthCost and
	/// Heal both read it, so the cost and the heal always use the same ratio.
	/// </summary>
	public static float HealthPer { get { return new float[] { 1.0f, 0.5f, 0.25f }[_HealthPer]; } }

	void Start()
	{
		// The background texture is replaced only when mission data exists; otherwise the scene's
		// own texture stays.
		if (_userData.gameData.missionData != null)
		{
			_RawImage.texture = BinaryLoad.LoadResources<Texture2D>(ExValue.GetBackImage(_userData.gameData.missionData.id));
		}
	}

	void Update()
	{
	}

	public override void OnOpen()
	{
		// The city[4] value is refreshed on every open, including reopens that skip the animation
		// below.
		_ToProduct.value1 = _userData.forceData.domestic.city[4].adds;

		CoreModalControl.Instance.CallUpdateDrawEvent();

		StatusHandler.memoText = TextResource.Get("scene_treatment", "help01");

		// When the screen is already shown, skip the cues and only unlock input and finish the
		// modal event.
		if (isShow)
		{
			OnUnlockInput();
			EndModelEvent();

			return;
		}
		isShow = true;

		_UnitlistHandler.SetSwitchDatas(switchDatas);

		// Restores the selector to the persisted ratio index so the button and HealthPer agree.
		_TParButton.SetSelect(_HealthPer);

		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("open");
		m_ViewBase.AddCue("wait");
		// After the open and wait cues finish, input is unlocked. The help button is clicked only
		// the first time this gameObject's name lacks a screen flag, and adding the flag stops
		// later opens from repeating it.
		m_ViewBase.ExecCue(() =>
		{
			OnUnlockInputFirst();
			EndModelEvent();

			if (!_systemData.defaultScreenSet.IsScreenFlag(gameObject.name))
			{
				_systemData.defaultScreenSet.AddScreenFlag(gameObject.name);

				CoreModalControl.ExecuteEventClick("uiInfo_bt_que");
			}
		});
	}

	public override void OnClose()
	{
		// Clearing isShow makes the next OnOpen replay the open animation. Input is locked before
		// the close cue starts.
		isShow = false;
		OnlockInput();

		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("close");
		m_ViewBase.AddCue("wait");
		m_ViewBase.ExecCue(EndModelEvent);
	}

	public override void OnKeyUpdate()
	{
		if (Input.GetButtonDown("Task"))
		{
			// The menu panel is looked up by name; if it is not in the scene the key press does
			// nothing.
			var backObj = GameObject.Find("MenuPanelPrefab");
			if (backObj != null)
			{
				backObj.GetComponent<MenuHandler>().CallMainMenu();
			}
		}
		else if (Input.GetButtonDown("HelpMode"))
		{
			CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_que");
		}
	}

	public override void OnRightClick()
	{
		CoreModalControl.ExecuteEventClick("MenuPanelPrefab/panel/Toggle_map");
	}

	public override void OnAddModal()
	{
		// The division list is filled with the player's divisions before the modal becomes active.
		_DivisionlistHandler.SetData(GameDatas.Instance.userData.Divisions.player);

		CoreModalControl.Instance.activeModal(gameObject);
	}

	public void OnSetHealthPar(string s, float f)
	{
		// The float is truncated to an int, so 1.0f selects index 1 and a ratio of 0.5. The info
		// panel is redrawn so the displayed costs follow the new ratio.
		_HealthPer = (int)f; 

		SoundManager5.Instance.PlaySystem(_soundSetCheck);

		_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
		CoreModalControl.Instance.CallUpdateDrawEvent();
	}

	public void OnAllDivHealthUp(coreButtonEventData ev)
	{
		SoundManager5.Instance.PlaySystem(_soundSetClick);

		DialogFunction(OnHealthUpCheck(_userData.Divisions), _userData.Divisions, OnAllDivHealthUpExec, TextResource.Get("scene_treatment", "dialog001"), GameDatas.Instance.optoinData.defaultOption.sleepDialog, this);
	}
	/// <summary>
	/// The callback receives the same object that was given to DialogFunction, so the cast type
	/// must match what the caller passed.
	/// </summary>
	void OnAllDivHealthUpExec(object obj)
	{
		OnHealthUpExec((DataSet.DivisionDataControl)obj);
	}

	public void OnDivHealthUp(coreButtonEventData ev)
	{
		// An index of -1 is ignored; any other value indexes Divisions.player directly.
		if (ev.buttonIndex != -1)
		{
			DialogFunction(OnHealthUpCheck(_userData.Divisions.player[ev.buttonIndex]), _userData.Divisions.player[ev.buttonIndex], OnDivHealthUpExec, this);
		}
	}
	void OnDivHealthUpExec(object obj)
	{
		OnHealthUpExec((DataSet.DivisionData)obj);
	}

	public void OnAllHealthUp(coreButtonEventData ev)
	{
		SoundManager5.Instance.PlaySystem(_soundSetClick);

		DialogFunction(OnHealthUpCheck(_userData.UnitData), _userData.UnitData, OnAllHealthExec, TextResource.Get("scene_treatment", "dialog002"), GameDatas.Instance.optoinData.defaultOption.sleepDialog, this);
	}
	void OnAllHealthExec(object obj)
	{
		OnHealthUpExec((DataSet.UnitDataControl)obj);
	}

	public void OnHealthUp(coreButtonEventData ev)
	{
		if (ev.buttonIndex != -1)
		{
			// The unit comes from the clicked target's UnitBlockHandler, and a null data value
			// skips the dialog.
			var unitData = ev.selectTarget.GetComponent<UnitBlockHandler>().data;
			if (unitData != null)
			{
				DialogFunction(OnHealthUpCheck(unitData), unitData, OnHealthUpExec, this);
			}
		}
	}

	public void OnUnitHealthUp(coreButtonEventData ev)
	{
		if (ev.buttonIndex != -1)
		{
			// Same as OnHealthUp, but the unit is read from a SingleUnitBlockHandler.
			var unitData = ev.selectTarget.GetComponent<SingleUnitBlockHandler>().data;
			if (unitData != null)
			{
				DialogFunction(OnHealthUpCheck(unitData), unitData, OnHealthUpExec, this);
			}
		}
	}

	void OnHealthUpExec(object obj)
	{
		OnHealthUpExec((DataSet.UnitData)obj);
	}

	void OnHealthUpExec(IHealControl obj)
	{
		// Nothing happens when the cost at the current ratio is zero or less. Affordability is
		// tested separately by OnHealthUpCheck.
		if (obj.GetHealthCost(HealthPer) > 0)
		{
			// The cost is read before Heal runs. For example, with a cost of 30 and 100 in stock,
			// 70 remains.
			_userData.forceData.resource[3].now -= obj.GetHealthCost(HealthPer);
			obj.Heal(HealthPer);

			SoundManager5.Instance.PlaySystem(_soundHeal);

			_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
			CoreModalControl.Instance.CallUpdateDrawEvent();
		}
	}

	string OnHealthUpCheck(IHealControl obj)
	{
		int cost = obj.GetHealthCost(HealthPer);

		// Equal amounts pass: a cost of 50 against 50 in stock returns empty, while a stock of 49
		// returns the dialog003 text.
		if (_userData.forceData.resource[3].now < cost)
		{
			return TextResource.Get("scene_treatment", "dialog003");
		}

		return string.Empty;
	}
}

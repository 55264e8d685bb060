/*
 * Drives the scrolling item list of the equipment screen. It filters the user's items by mode and
 * type toggle, sorts them by index, and sets up each row's click, key and drag handlers for the
 * current mode. Every filter, sort or mode change ends in a redraw, and OnCallUpdareDraw rebuilds
 * _itemData before handing its count to the list expander. The expander then calls OnSetDrawData
 * for each row, so _itemData must be rebuilt before rows are drawn. The static modeType (0 to 3)
 * is also read by the rows while drawing, and selection details go to EquiplistInfoHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem;
using UIMod.Components;
using UIMod.Unity.Extensions;

public class EquiplistHandler : ComponentsBase, ICallUpdareDraw, ICoreListExpander {
	/// <summary>
	/// Holds the selected type filter (isFlits, an equipType id) and the sort direction (isSorts,
	/// non-zero for descending).
	/// </summary>
	[SerializeField]                        private SwitchDatas _switchDatas = new SwitchDatas();
	[SerializeField][SetComponent("ListPanel")] private coreListExpander _coreListExpander;
	[NonSerialized]
	public List<DataSet.DivisionData>	 data;	
	[SerializeField][SetComponent("./InfoUnitPrefab")]private GameObject _showInfo;
	[SerializeField]private GameObject[] _DropTarget;
	/// <summary>
	/// Index into _DropTarget, _StartTarget and _LeftTarget; Start resets it to 0 whatever its
	/// serialized value.
	/// </summary>
	[SerializeField]private int _DropTargetNumber;
	[SerializeField]private GameObject[] _LeftTarget;
	[SerializeField]private GameObject[] _StartTarget;
	[SerializeField][SetComponent("filter/Toggle{0}", 12)]private Toggle[] _Button;
	[SerializeField][SetComponent("pages/type{0}", 4)]private GameObject[] _ModeTypes;
	
	[SerializeField][SetComponent("SortButton")]protected SideSelectorButton _SortButton;
	[SerializeField] coreButtonEvent _OnSubmit;
	[SerializeField] coreButtonEvent _OnHome;
	[SerializeField] coreButtonEvent _OnBaySubmit;
	[SerializeField] coreButtonEvent _OnSaleSubmit;
	[SerializeField] coreButtonEvent _OnUseSubmit;
	[SerializeField] coreButtonEvent _OnCountPer;
	[SerializeField] coreButtonEvent _OnCountSort;
	List<DataSet.ItemDataSet> _itemData;
	/// <summary>
	/// Static, so the mode is shared by every instance and read by EquipBlockHandler while rows
	/// draw.
	/// </summary>
	public static int modeType;
	/// <summary>
	/// -1 means nothing is selected; otherwise it holds an item index used on _userData.itemDatas.
	/// </summary>
	public int selectIndex = -1;
	[SerializeField][SetComponent("info")]private EquiplistInfoHandler _EquiplistInfoHandler;
	[SerializeField]AudioClip _soundSetCheck;
	[SerializeField]AudioClip _soundSetClick;

	public class SwitchDatas {
		public int isFlits;
		public int isSorts;
		public SwitchDatas() {
			isFlits = 0;
			isSorts = 0;
		}
	}

	void Start () {
		// Registers this object as the list's data source before any redraw is requested.
		_coreListExpander.SetInit(this);
		_DropTargetNumber = 0;
		this.RequireComponent<EquipmentListController>();
	}

	void Update () {
	}

	public void SetSwitchDatas()
	{
		_coreListExpander.ResetListPosition();
		for (int i = 0 ; i < _Button.Length ; i++)
		{
			// Toggle i is on only when i equals the stored filter, so the toggle order must match
			// equipType ids.
			_Button[i].isOn = (_switchDatas.isFlits == i);
		}
		_SortButton.SetSelect(_switchDatas.isSorts);
		OnCallUpdareDraw();
	}

	public void OnSetSortPer(string s ,float f)
	{
		// The float from the selector is truncated to int; 0 keeps ascending order by index, and
		// any other value sorts descending.
		_switchDatas.isSorts = (int)f;
		SoundManager5.Instance.PlaySystem(_soundSetCheck);
		// Requests a redraw through the modal controller instead of rebuilding the list here.
		CoreModalControl.Instance.CallUpdateDrawEvent();
	}
	
	public void SetFilter(coreButtonEventData ev)
	{
		SetFilter(ev.buttonIndex);
	}
	public void SetFilter(int n)
	{
		// Picking the current filter again is ignored: no sound, no scroll reset and no redraw.
		if (_switchDatas.isFlits != n)
		{
			_switchDatas.isFlits = n;
			for (int i = 0 ; i < _Button.Length ; i++)
			{
				_Button[i].isOn = (_switchDatas.isFlits == i);
			}
			_coreListExpander.ResetListPosition();
			SoundManager5.Instance.PlaySystem(_soundSetCheck);
			OnCallUpdareDraw();
		}
	}
	public bool TestFilter(int n)
	{
		if (_switchDatas.isFlits == n)
			return true;
		return false;
	}
	public void SetModeType(coreButtonEventData ev)
	{
		modeType = ev.buttonIndex;
		SoundManager5.Instance.PlaySystem(_soundSetClick);
		_coreListExpander.ResetListPosition();
		OnCallUpdareDraw();
	}
	public void SetModeTypeL(coreButtonEventData ev)
	{
		// Steps left, wrapping from 0 to 3. The final mode is then read from the toggle's
		// buttonIndex, so it follows the toggle's setting rather than the array position.
		modeType--;
		modeType = (modeType >= 0)?modeType:3;
		var gmove = _ModeTypes[modeType].GetComponent<Selectable>();
		if (gmove != null){
			gmove.GetComponent<Toggle>().isOn=true;
			modeType = gmove.GetComponent<coreToggleExpander>().buttonIndex;
			SoundManager5.Instance.PlaySystem(_soundSetClick);
			_coreListExpander.ResetListPosition();
			OnCallUpdareDraw();
		}
	}
	public void SetModeTypeR(coreButtonEventData ev)
	{
		// Mirror of SetModeTypeL: steps right, wrapping from 3 to 0.
		modeType++;
		modeType = (modeType <= 3)?modeType:0;
		var gmove = _ModeTypes[modeType].GetComponent<Selectable>();
		if (gmove != null){
			gmove.GetComponent<Toggle>().isOn=true;
			modeType = gmove.GetComponent<coreToggleExpander>().buttonIndex;
			SoundManager5.Instance.PlaySystem(_soundSetClick);
			_coreListExpander.ResetListPosition();
			OnCallUpdareDraw();
		}
	}
	bool FindType(DataSet.ItemDataSet u)
	{
		if (_switchDatas == null || u == null)return false;
		// An item passes only when its equipType id equals the selected filter, so exactly one
		// type is listed at a time.
		if (_switchDatas.isFlits == u.equipType.id)
		return true;
		return false;
	}

	bool CountType(DataSet.ItemDataSet u)
	{
		return true;
	}

	/// <summary>
	/// Every mode excludes rare 99 and above. Modes 0 and 3 keep items with max &gt; 0, plus
	/// kEquipment entries even at max 0, and mode 2 applies the same rule and also needs the sale
	/// flag. Mode 1 keeps items with max &gt;= 0 whose cost item, if any (cost[0] != -1), also has
	/// max &gt;= 0. Any other modeType lists nothing.
	/// </summary>
	bool ModeType(DataSet.ItemDataSet u)
	{
		switch(modeType)
		{
			case 0:
				return (u.rare < 99 && (((u.max > 0) && (u.equipType.id != (int)equipList.kEquipment)) || ((u.max >= 0) && (u.equipType.id == (int)equipList.kEquipment))));
			case 1:
				return (u.rare < 99 && (((u.max >= 0) && (u.cost[0] == -1)) || ((u.max >= 0) && (_userData.itemDatas[u.cost[0]].max >= 0))));
			case 2:
				return (u.rare < 99 && (((u.max > 0) && (u.equipType.id != (int)equipList.kEquipment) && u.sale) || ((u.max >= 0) && (u.equipType.id == (int)equipList.kEquipment) && u.sale)));
			case 3:
				return (u.rare < 99 && (((u.max > 0) && (u.equipType.id != (int)equipList.kEquipment)) || ((u.max >= 0) && (u.equipType.id == (int)equipList.kEquipment))));
		}
		return false;
	}

	List<DataSet.ItemDataSet> GetDrawItemData()
	{
		List<DataSet.ItemDataSet> sendData = _userData.itemDatas.FindAll(a => ModeType(a) && FindType(a));
		// OrderBy and OrderByDescending are stable, so items with equal index keep their order
		// from itemDatas.
		return (_switchDatas.isSorts != 0)?sendData.OrderByDescending(a => a.index).ToList():sendData.OrderBy(a => a.index).ToList();
	}

	public void OnSetDrawData(GameObject g,int n,bool b)
	{
		EquipBlockHandler etmp = g.GetComponent<EquipBlockHandler>();
		// n == -1 marks an empty slot: the panel is hidden, the toggle stays enabled with index
		// -1, and the drag component is switched off.
		if (n == -1)
		{
			etmp.SetVisible(false);
			g.GetComponent<coreToggleExpander>().buttonIndex = -1;
			g.GetComponent<coreToggleExpander>().enabled = true;
			g.GetComponent<coreDrugExpander>().enabled = false;
		}
		else{
			etmp.Set(_itemData[n],b);
			coreToggleExpander coret = g.GetComponent<coreToggleExpander>();
			coret.enabled = true;
			// The toggle carries the item's own index, not the row position; OnSelect uses it to
			// look up _userData.itemDatas.
			coret.buttonIndex = _itemData[n].index;
			// Mode 1 buys, 2 sells and 3 uses on click; mode 0 clears the click handler and relies
			// on submit and dragging instead.
			switch (modeType)
			{
				case 0: coret.ResetClick();
				break;
				case 1: coret.SetClick(_OnBaySubmit);
				break;
				case 2: coret.SetClick(_OnSaleSubmit);
				break;
				case 3: coret.SetClick(_OnUseSubmit);
				break;
			}
			var ckeytaps = g.GetComponent<coreKeyExpander>();
			ckeytaps.enabled = true;
			ckeytaps.SetOnHome(_OnCountPer);
			switch (modeType)
			{
				case 0:
				ckeytaps.SetOnSubmit(_OnSubmit);
				break;
				case 1:
				case 2:
				case 3:
				ckeytaps.ResetOnSubmit();
				break;
			}
			var cdrags = g.GetComponent<coreDrugExpander>();
			cdrags.enabled = true;
			// Only mode 0 lets rows be dragged onto the current drop target.
			cdrags.enableDrag = (modeType == 0);
			cdrags.SetDropTarget(_DropTarget[_DropTargetNumber]);
			etmp.SetVisible(true);
		}
		// Help text follows the mode and is set even for empty slots.
		switch (modeType)
		{
			case 0:
				StatusHandler.memoText = TextResource.Get("scene_equipment","help01");
				break;
			case 1:
				StatusHandler.memoText = TextResource.Get("scene_equipment","help02");
				break;
			case 2:
				StatusHandler.memoText = TextResource.Get("scene_equipment","help03");
				break;
			case 3:
				StatusHandler.memoText = TextResource.Get("scene_equipment","help04");
				break;
		}
	}
	public void OnSetNavigation(GameObject[] g)
	{
		var g2 = NavigationSetters.ConvertArray(g);
		NavigationSetters.SetterSelectable(g2, 1);
		NavigationSetters.SideSetterSelectable(g2, _coreListExpander.navigation);

		// With no remembered selection, the list goes back to its start position; otherwise the
		// earlier selection is restored.
		if (_coreListExpander.SelectSelectable == null){
			_coreListExpander.ResetListPosition();
		}
		else{
			_coreListExpander.SetSelect();
		}

	}
	
	public void OnCallUpdareDraw()
	{
		_itemData = GetDrawItemData();
		_coreListExpander.SetDataCount(_itemData.Count);
	}

	public void OnSelect(coreButtonEventData e)
	{
		selectIndex = e.buttonIndex;
		// Assumes an item's index equals its position in _userData.itemDatas; -1 clears the info
		// panel.
		if (selectIndex != -1)
		{
			_EquiplistInfoHandler.InfomationDrawData(_userData.itemDatas[selectIndex]);
		}
		else{
			_EquiplistInfoHandler.InfomationDrawData(null);
		}
	}

	public void SwapDropTarget(int n)
	{
		// Changing the drop target redraws so every row picks up the new target, then moves focus
		// to the matching start object.
		_DropTargetNumber = n;
		OnCallUpdareDraw();
		CoreModalControl.SetfocusActiveSelect(_StartTarget[_DropTargetNumber]);
		
	}

	public void OnReturnSelectRight()
	{
		// _LeftTarget must have an entry for every drop target number.
		CoreModalControl.SetfocusActiveSelect(_LeftTarget[_DropTargetNumber]);
	}
}

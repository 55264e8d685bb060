/*
 * Runs an equipment screen: it wires handler objects for divisions, units and the item list,
 * equips and unequips items on units, and buys, sells and uses items from the shared item list in
 * _userData. Most state changes refuse standby units through LockError, then play a sound and fire
 * CallUpdateDrawEvent so every panel redraws. Purchases, sales, item use and bulk actions call
 * DialogFunction with a message from the matching check method, the data object and the matching
 * Exec callback. Static fields (switchDatas, _CountPer) keep the unit-list switches and the trade
 * quantity between openings of the screen.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using System.Collections.Generic;

public class EquipmentControl : ControlBaseT<EquipmentView> {
	[SerializeField,SetComponent("RawImage")]
	private RawImage _RawImage;
	[SerializeField,SetComponent("Stage/Divisionlist")]
	private DivisionlistHandler _DivisionlistHandler;
	[SerializeField,SetComponent("Stage/DivisionInfo")]
	private DivisionInfoHandler _DivisionInfoHandler;
	[SerializeField,SetComponent("Stage/Unitlist")]
	private UnitlistHandler _UnitlistHandler;
	[SerializeField,SetComponent("./InfoUnitPrefab")]
	private GameObject _showInfo;
	[SerializeField,SetComponent("Stage/EquipmentList")]
	private EquiplistHandler _EquiplistHandler;
	[SerializeField,SetComponent("Stage/EquipmentList/count/count")]
	private SideSelectorButton _TParButton;

	/// <summary>
	/// Static so the switch settings outlive this component; each full OnOpen hands the same
	/// instance to the unit list handler.
	/// </summary>
	public static UnitlistHandler.SwitchDatas switchDatas = new UnitlistHandler.SwitchDatas();

	public static int equmode = 0;

	// 取引数選択：(システム記憶)
	public static int CountPer {
		// Maps the stored selector index to a trade quantity, for example index 0 gives 1 and
		// index 3 gives 10; _CountPer must stay within 0 to 4 or the array lookup throws.
		get {
			return new int[] { 1, 2, 4, 10, 20 } [_CountPer];
		}
	}
	/// <summary>
	/// Static, so the chosen quantity survives closing and reopening the screen; OnOpen pushes it
	/// back into the selector button.
	/// </summary>
	private static int _CountPer = 0;

	[SerializeField]
	private AudioClip _soundSale;
	[SerializeField]
	private AudioClip _soundBuy;
	[SerializeField]
	private AudioClip _soundSetCheck;
	[SerializeField]
	private AudioClip _soundSetDrop;
	[SerializeField]
	private AudioClip _soundSetClick;

	void Start () {
		// The background texture is only replaced when a mission is set; otherwise the RawImage
		// keeps whatever texture it already has.
		if( _userData.gameData.missionData != null ) {
			_RawImage.texture = BinaryLoad.LoadResources<Texture2D>( ExValue.GetBackImage( _userData.gameData.missionData.id ) );
		}
	}

	void Update () {
	}

	// 開いてる処理
	public override void OnOpen() {
		// Runs before the isShow check so both the reopen path and the first-open path show the
		// current trade quantity.
		_TParButton.SetSelect( _CountPer );
		// When the screen is already shown, only redraw and re-enable input and the model; data
		// setup and the open animation are skipped.
		if( isShow ) {
			CoreModalControl.Instance.CallUpdateDrawEvent();
			// カーソル等の反映系処理
			OnUnlockInput();
			// レディ完了 ひとまずモデル系の操作を有効にするイベント.
			EndModelEvent();
			return;
		}

		_UnitlistHandler.SetSwitchDatas( switchDatas );
		_EquiplistHandler.SetSwitchDatas();

		// A full open always starts on page 0, so the division list and division info are visible
		// and the unit list is hidden.
		OnPage(0);
		EquiplistHandler.modeType = 0;
		CoreModalControl.Instance.CallUpdateDrawEvent();
		isShow = true;
		// Clears any pending cues so the queued "open" cue, which EquipmentView turns into
		// ShowMotion, is not mixed with leftovers from a previous close.
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue( "open" );
		m_ViewBase.AddCue( "wait" );
		m_ViewBase.ExecCue( delegate() {
			// カーソル等の反映系処理
			OnUnlockInputFirst();
			// レディ完了 ひとまずモデル系の操作を有効にするイベント.
			EndModelEvent();
			// スクリーンチュートリアル未読なら読む.
			if( !_systemData.defaultScreenSet.IsScreenFlag( this.gameObject.name ) ) {
				_systemData.defaultScreenSet.AddScreenFlag( this.gameObject.name );
				CoreModalControl.ExecuteEventClick( "uiInfo_bt_que" );
			}
		} );
	}
	// 閉じてる処理
	public override void OnClose() {
		// Clearing isShow makes the next OnOpen take the full setup path instead of the quick
		// redraw path.
		isShow = false;
		// カーソル等の反映系処理
		OnlockInput();
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue( "close" );
		m_ViewBase.AddCue( "wait" );
		m_ViewBase.ExecCue( EndModelEvent );
	}

	// キーイベント
	public override void OnKeyUpdate() {
		// キーのショートカット
		if( Input.GetButtonDown( "Task" ) ) {
			// The main menu is reached by looking up MenuPanelPrefab by name; if no such object
			// exists, the key press does nothing.
			GameObject c = GameObject.Find( "MenuPanelPrefab" );
			if( c != null ) {
				c.GetComponent<MenuHandler>().CallMainMenu();
			}
		}
		else if( Input.GetButtonDown( "HelpMode" ) ) {
			CoreModalControl.ExecuteEventClick( "MenuPanelPrefab/uiInfo_bt_que" );
		}
	}

	// 右クリックイベント
	public override void OnRightClick() {
		CoreModalControl.ExecuteEventClick( "MenuPanelPrefab/panel/Toggle_map" );
	}

	// クリックイベント
	public override void OnClick() {
	}

	// **ダイアログドロップ.
	public override void OnAddModal() {
		// The division list is filled with the player's divisions before the modal is activated,
		// so the list is populated when the screen appears.
		_DivisionlistHandler.SetData( _userData.Divisions.player );
		CoreModalControl.Instance.activeModal( this.gameObject );
	}

	// ***************************************
	// 編成官画面メイン処理.
	// ***************************************

	// <<< ページ移動系 >>>

	public void OnPage( coreButtonEventData e ) {
		OnPage( e.buttonIndex );
		SoundManager5.Instance.PlaySystem( _soundSetClick );
	}
	/// <summary>
	/// Page 0 shows the division list and division info, and page 1 shows the unit list; any other
	/// value hides all three, while the equip list is still told to swap its drop target to n.
	/// </summary>
	public void OnPage( int n ) {
		_DivisionlistHandler.gameObject.SetActive( n == 0 );
		_DivisionInfoHandler.gameObject.SetActive( n == 0 );
		_UnitlistHandler.gameObject.SetActive( n == 1 );
		_EquiplistHandler.SwapDropTarget( n );
	}

	// 取引数設定.
	public void OnSetCountPer( string s, float f ) {
		// The selector reports its index as a float, which is truncated to the int index used by
		// CountPer.
		_CountPer = (int)f;
		SoundManager5.Instance.PlaySystem( _soundSetCheck );
		CoreModalControl.Instance.CallUpdateDrawEvent();
	}

	/// <summary>
	/// Shared refusal for standby units and divisions: it plays the check sound and queues an
	/// informational dialog.
	/// </summary>
	public void LockError() {
		SoundManager5.Instance.PlaySystem( _soundSetCheck );
		dialogcontrol.QueueDialog( TextResource.Get( "scene_equipment", "dialog001", true ), null, DialogControl.Mode.Check );
	}

	// 装備装着.
	public void OnSetEquipAReject( coreButtonEventData e ) {
		// Removes the slot given by buttonIndex from the unit currently selected in the unit list;
		// nothing happens when no unit is selected.
		DataSet.UnitData a = _UnitlistHandler.selectUnit;
		if( a != null ) {
			a.RemoveEquip( e.buttonIndex );
			SoundManager5.Instance.PlaySystem( _soundSetDrop );
			CoreModalControl.Instance.CallUpdateDrawEvent();
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData(a);
		}
	}
	public void OnSetEquipA2Reject( coreButtonEventData e ) {
		DataSet.UnitData a = e.selectTarget.GetComponent<SingleUnitBlockHandler>().data;
		OnSetEquipARejectExec( a, e.buttonIndex );
	}
	public void OnSetEquipA3Reject( coreButtonEventData e ) {
		DataSet.UnitData a = e.selectTarget.GetComponent<UnitBlockHandler>().data;
		OnSetEquipARejectExec( a, e.buttonIndex );
	}
	/// <summary>
	/// A slot whose equipID is -1 is ignored. For an empty slot (empty name), the first click
	/// narrows the equip list's filter to the slot's type, and a later click, once TestFilter
	/// accepts that type, fills the slot from GetEquipRare. For a filled slot, the filter is set
	/// first, then the item is removed unless the unit is on standby.
	/// </summary>
	public void OnSetEquipARejectExec( DataSet.UnitData ud, int nx ) {
		if( ud != null && ud.equip[nx].equipID != -1 ) {
			int n = ud.equip[nx].equipID;
			if( ud.equip[nx].name == string.Empty ) {
				if( _EquiplistHandler.TestFilter( n ) ) {
					// If no item of this type has spare stock, a is null and nothing is equipped,
					// but the redraw below still runs.
					DataSet.ItemDataSet a = GetEquipRare(ud, nx);
					if( a != null ) {
						if( ud.IsStandBy ) {
							LockError(); return;
						}
						ud.SetEquip(nx, a.index);
						SoundManager5.Instance.PlaySystem( _soundSetDrop );
					}
				}
				else {
					_EquiplistHandler.SetFilter( ud.equip[nx].equipID );
				}
			}
			else {
				// The filter changes even when the standby check below then refuses the removal.
				_EquiplistHandler.SetFilter( ud.equip[nx].equipID );
				if( ud.IsStandBy ) {
					LockError(); return;
				}
				ud.RemoveEquip( nx );
				SoundManager5.Instance.PlaySystem( _soundSetDrop );
			}
			CoreModalControl.Instance.CallUpdateDrawEvent();
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData(ud);
		}
	}

	public void OnSetEquip0Reject( coreButtonEventData e ) {
		// The unit comes from the selected division's unit array at buttonIndex; an empty position
		// is null and is skipped.
		DataSet.UnitData a = _DivisionlistHandler.selectDivision.unit[e.buttonIndex];
		if( a != null ) {
			a.RemoveEquip( 0 );
			SoundManager5.Instance.PlaySystem( _soundSetDrop );
			CoreModalControl.Instance.CallUpdateDrawEvent();
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData(a);
		}
	}
	public void OnSetEquip1Reject( coreButtonEventData e ) {
		DataSet.UnitData a = _DivisionlistHandler.selectDivision.unit[e.buttonIndex];
		if( a != null ) {
			a.RemoveEquip( 1 );
			SoundManager5.Instance.PlaySystem( _soundSetDrop );
			CoreModalControl.Instance.CallUpdateDrawEvent();
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData(a);
		}
	}

	/// <summary>
	/// Puts the equip list's selected item into the division-info unit: slot 0 is tried first and
	/// slot 1 is the fallback; if neither slot's equipID matches the item's equipType id, nothing
	/// happens.
	/// </summary>
	public void OnSetEquip0() {
		if( _EquiplistHandler.selectIndex == -1 ) {
			return;
		}
		DataSet.UnitData a = _DivisionInfoHandler.selectUnit;
		if( a == null ) {
			return;
		}
		if( a.IsStandBy ) {
			LockError(); return;
		}
		int n = _EquiplistHandler.selectIndex;
		if( a.equip[0].equipID == _userData.itemDatas[n].equipType.id ) {
			SetEquipExec( a, 0, n );
		}
		else if( a.equip[1].equipID == _userData.itemDatas[n].equipType.id ) {
			SetEquipExec( a, 1, n );
		}
	}
	/// <summary>
	/// Same as OnSetEquip0, but slot 1 is preferred and slot 0 is the fallback.
	/// </summary>
	public void OnSetEquip1() {
		if( _EquiplistHandler.selectIndex == -1 ) {
			return;
		}
		DataSet.UnitData a = _DivisionInfoHandler.selectUnit;
		if( a == null ) {
			return;
		}
		if( a.IsStandBy ) {
			LockError(); return;
		}
		int n = _EquiplistHandler.selectIndex;
		if( a.equip[1].equipID == _userData.itemDatas[n].equipType.id ) {
			SetEquipExec( a, 1, n );
		}
		else if( a.equip[0].equipID == _userData.itemDatas[n].equipType.id ) {
			SetEquipExec( a, 0, n );
		}
	}
	public void OnSetEquipA() {
		if( _EquiplistHandler.selectIndex == -1 ) {
			return;
		}
		DataSet.UnitData a = _UnitlistHandler.selectUnit;
		if( a == null ) {
			return;
		}
		if( a.IsStandBy ) {
			LockError(); return;
		}
		int n = _EquiplistHandler.selectIndex;
		// When both slots take the same type and the item matches, the first empty slot is filled;
		// if both are occupied, nothing happens.
		if( a.equip[0].equipID == a.equip[1].equipID && a.equip[0].equipID == _userData.itemDatas[n].equipType.id ) {
			if( a.equip[0].name == string.Empty ) {
				SetEquipExec( a, 0, n );
			}
			else if( a.equip[1].name == string.Empty ) {
				SetEquipExec( a, 1, n );
			}
		}
		else {
			// Otherwise the first slot whose type matches is passed to SetEquipExec, whether or
			// not it already holds an item.
			if( a.equip[0].equipID == _userData.itemDatas[n].equipType.id ) {
				SetEquipExec( a, 0, n );
			}
			else if( a.equip[1].equipID == _userData.itemDatas[n].equipType.id ) {
				SetEquipExec( a, 1, n );
			}
		}
	}
	// 便利機能
	public void OnSetEquipADrop( coreButtonEventData e ) {
		// A buttonIndex of -1 means the drag ended over no target.
		if( e.buttonIndex == -1 ) {
			return;
		}
		// n is the dragged item's index in itemDatas; the target unit is read from the unit-list
		// block at buttonIndex.
		int n = e.selectTarget.GetComponent<EquipBlockHandler>().data.index;
		DataSet.UnitData a = _UnitlistHandler.GetUnit(e.buttonIndex).GetComponent<SingleUnitBlockHandler>().data;
		if( a != null ) {
			if( a.IsStandBy ) {
				LockError(); return;
			}
			if( a.equip[0].equipID == _userData.itemDatas[n].equipType.id ) {
				SetEquipExec( a, 0, n );
			}
			else if( a.equip[1].equipID == _userData.itemDatas[n].equipType.id ) {
				SetEquipExec( a, 1, n );
			}
		}
	}
	public void OnSetEquip0Drop( coreButtonEventData e ) {
		if( e.buttonIndex == -1 ) {
			return;
		}
		int n = e.selectTarget.GetComponent<EquipBlockHandler>().data.index;
		DataSet.UnitData a = _DivisionlistHandler.selectDivision.unit[e.buttonIndex];
		if( a != null ) {
			if( a.IsStandBy ) {
				LockError(); return;
			}
			if( a.equip[0].equipID == _userData.itemDatas[n].equipType.id ) {
				SetEquipExec( a, 0, n );
			}
			else if( a.equip[1].equipID == _userData.itemDatas[n].equipType.id ) {
				SetEquipExec( a, 1, n );
			}
		}
	}
	public void OnSetEquip1Drop( coreButtonEventData e ) {
		if( e.buttonIndex == -1 ) {
			return;
		}
		int n = e.selectTarget.GetComponent<EquipBlockHandler>().data.index;
		DataSet.UnitData a = _DivisionlistHandler.selectDivision.unit[e.buttonIndex];
		if( a != null ) {
			if( a.IsStandBy ) {
				LockError(); return;
			}
			// Drops on a slot-1 target prefer slot 1 and fall back to slot 0, mirroring
			// OnSetEquip0Drop.
			if( a.equip[1].equipID == _userData.itemDatas[n].equipType.id ) {
				SetEquipExec( a, 1, n );
			}
			else if( a.equip[0].equipID == _userData.itemDatas[n].equipType.id ) {
				SetEquipExec( a, 0, n );
			}
		}
	}
	/// <summary>
	/// n is the slot number and eq is the item index, in that order; after equipping, the screen
	/// redraws and the info panel is refreshed for the unit.
	/// </summary>
	public void SetEquipExec( DataSet.UnitData ud, int n, int eq ) {
		if( ud != null ) {
			ud.SetEquip( n, eq );
			SoundManager5.Instance.PlaySystem( _soundSetDrop );
			CoreModalControl.Instance.CallUpdateDrawEvent();
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData(ud);
		}
	}

	// <<< 購入・売却 >>>

	public void OnBayEquip( coreButtonEventData e ) {
		if( e.buttonIndex != -1 ) {
			// Moves the list selection to the clicked item before the dialog opens, so the list
			// highlights what is being bought.
			_EquiplistHandler.selectIndex = e.buttonIndex;
			DataSet.ItemDataSet ids = _userData.itemDatas[ _EquiplistHandler.selectIndex ];
			DialogFunction(
				OnBayEquipCheck( ids ),
				ids,
        OnBayEquipExec,
        TextResource.Get("scene_equipment", "dialog002", true),
				false,
				(ControlBase)this
			);
		}
	}
	// 購入確認.
	private string OnBayEquipCheck( object obj ) {
		DataSet.ItemDataSet ids = (DataSet.ItemDataSet)obj;
		// pr is the smaller of CountPer and the remaining room (limit - max); for example limit
		// 50, max 45 and CountPer 10 give pr 5.
		int pr = ids.limit - ids.max >= CountPer ? CountPer : ids.limit - ids.max;
		if( ids.limit < ids.max + pr ) {
			return TextResource.Get("scene_equipment", "dialog003", false);
		}
		// cost[0] is the index of a material item in itemDatas, or -1 for none, and cost[1] is the
		// amount per unit; for example cost {7, 3} with pr 5 needs at least 15 in item 7's max.
		// After that, resource[3] must cover price * pr.
		if( ids.cost[0] != -1 && _userData.itemDatas[ ids.cost[0] ].max < (ids.cost[1] * pr) ) {
			return string.Format( TextResource.Get("scene_equipment", "dialog004", false), _userData.itemDatas[ ids.cost[0] ].name );
		}
		else if( _userData.forceData.resource[3].now < ids.price * pr ) {
			return TextResource.Get("scene_equipment", "dialog005", false);
		}
		return string.Empty;
	}
	// 購入実行.
	public void OnBayEquipExec( object obj ) {
		DataSet.ItemDataSet ids = (DataSet.ItemDataSet)obj;
		// pr is recomputed from the current CountPer rather than carried over from the check.
		int pr = ids.limit - ids.max >= CountPer ? CountPer : ids.limit - ids.max;
		ids.max += pr;
		if( ids.cost[0] != -1 ) {
			_userData.itemDatas[ ids.cost[0] ].max -= ( ids.cost[1] * pr );
		}
		_userData.forceData.resource[3].now -= ids.price * pr;
		SoundManager5.Instance.PlaySystem( _soundBuy );
		CoreModalControl.Instance.CallUpdateDrawEvent();
	}

	public void OnSaleEquip( coreButtonEventData e ) {
		if( e.buttonIndex != -1 ) {
			_EquiplistHandler.selectIndex = e.buttonIndex;
			DataSet.ItemDataSet ids = _userData.itemDatas[ _EquiplistHandler.selectIndex ];
			DialogFunction(
				OnSaleEquipCheck( ids ),
				ids,
				OnSaleEquipExec,
				TextResource.Get("scene_equipment", "dialog006", true),
				false,
				(ControlBase)this
			);
		}
	}
	// 売却チェック
	private string OnSaleEquipCheck( object obj ) {
		DataSet.ItemDataSet ids = (DataSet.ItemDataSet)obj;
		// Only stock that is not equipped (max - equips) can be sold, and pr is capped by it.
		int pr = ids.max - ids.equips >= CountPer ? CountPer : ids.max - ids.equips;
		if( ids.max - ids.equips < pr ) {
			return TextResource.Get("scene_equipment", "dialog007", true);
		}
		else if( !ids.sale ) {
			return TextResource.Get("scene_equipment", "dialog008", true);
		}
		return string.Empty;
	}
	// 売却実行
	public void OnSaleEquipExec( object obj ) {
		DataSet.ItemDataSet ids = (DataSet.ItemDataSet)obj;
		// The sale flag is checked again here because the exec callback can run separately from
		// the check.
		if( ids.sale ) {
			int pr = ids.max - ids.equips >= CountPer ? CountPer : ids.max - ids.equips;
			ids.max -= pr;
			// The refund is a quarter of the price per item, using integer division: price 10
			// gives 2 each, so pr 4 adds 8.
			_userData.forceData.resource[3].now += ( ids.price / 4 ) * pr;
			SoundManager5.Instance.PlaySystem( _soundSale );
			CoreModalControl.Instance.CallUpdateDrawEvent();
		}
	}
	public void OnSetAllEquip() {
	}
	/// <summary>
	/// Returns the item of slot n's type with spare stock (max - equips above 0) and the highest
	/// index, or null when none exists.
	/// </summary>
	public DataSet.ItemDataSet GetEquipRare( DataSet.UnitData ud, int n ) {
		List<DataSet.ItemDataSet> ret = _userData.itemDatas.FindAll(
			x=>x.equipType.id == ud.equip[n].equipID &&
			x.max - x.equips > 0
		);
		ret = System.Linq.Enumerable.ToList( System.Linq.Enumerable.OrderByDescending( ret, x=>x.index ) );
		if( ret.Count > 0 ) {
			return ret[0];
		}
		return null;
	}
	public void OnSetDivEquip( coreButtonEventData e ) {
		// A division on standby is refused as a whole before any dialog opens.
		if( _userData.Divisions.player[e.buttonIndex].IsStandby() ) {
			LockError(); return;
		}
		SoundManager5.Instance.PlaySystem( _soundSetClick );
		DialogFunction(
			string.Empty,
			_userData.Divisions.player[e.buttonIndex],
			OnSetDivEquipExec,
			TextResource.Get("scene_equipment", "dialog009", true),
			GameDatas.Instance.optoinData.defaultOption.sleepDialog,
			(ControlBase)this
		);
	}
	public void OnSetDivEquipExec( object obj ) {
		// Each non-standby unit only has its empty slots filled; occupied slots are left
		// unchanged.
		foreach( var ud in ((DataSet.DivisionData)obj).unit ) {
			if( ud != null && !ud.IsStandBy ) {
				DataSet.ItemDataSet a = GetEquipRare(ud, 0);
				if( a != null && ud.equip[0].name == string.Empty ) {
					ud.SetEquip(0, a.index);
				}
				a = GetEquipRare(ud, 1);
				if( a != null && ud.equip[1].name == string.Empty ) {
					ud.SetEquip(1, a.index);
				}
			}
		}
		SoundManager5.Instance.PlaySystem( _soundSetDrop );
		CoreModalControl.Instance.CallUpdateDrawEvent();
	}
	public void OnSetAllEquip( coreButtonEventData e ) {
		SoundManager5.Instance.PlaySystem( _soundSetClick );
		DialogFunction(
			string.Empty,
			null,
			OnSetAllEquipExec,
			TextResource.Get("scene_equipment", "dialog010", true),
			GameDatas.Instance.optoinData.defaultOption.sleepDialog,
			(ControlBase)this
		);
	}
	public void OnSetAllEquipExec( object obj ) {
		foreach( var div in _userData.Divisions.player ) {
			// Divisions whose leader is -1 are skipped entirely.
			if( div.leader != -1 ) {
				foreach( var ud in div.unit ) {
					if( ud != null && !ud.IsStandBy ) {
						DataSet.ItemDataSet a = GetEquipRare(ud, 0);
						if( a != null && ud.equip[0].name == string.Empty ) {
							ud.SetEquip(0, a.index);
						}
						a = GetEquipRare(ud, 1);
						if( a != null && ud.equip[1].name == string.Empty ) {
							ud.SetEquip(1, a.index);
						}
					}
				}
			}
		}
	}
	public void  OnRejectAllEquip( coreButtonEventData e ) {
		SoundManager5.Instance.PlaySystem( _soundSetClick );
		DialogFunction(
			string.Empty,
			null,
			OnRejectAllEquipExec,
			TextResource.Get("scene_equipment", "dialog011", true),
			GameDatas.Instance.optoinData.defaultOption.sleepDialog,
			(ControlBase)this
		);
	}
	public void OnRejectAllEquipExec( object obj ) {
		foreach( var div in _userData.Divisions.player ) {
			if( div.leader != -1 ) {
				foreach( var ud in div.unit ) {
					if( ud != null && !ud.IsStandBy ) {
						ud.RemoveEquip( 0 );
						ud.RemoveEquip( 1 );
					}
				}
			}
		}
		SoundManager5.Instance.PlaySystem( _soundSetDrop );
	}

	public void OnRejectDivEquip( coreButtonEventData e ) {
		if( _userData.Divisions.player[e.buttonIndex].IsStandby() ) {
			LockError(); return;
		}
		SoundManager5.Instance.PlaySystem( _soundSetClick );
		DialogFunction(
			string.Empty,
			_userData.Divisions.player[e.buttonIndex],
			OnRejectDivEquipExec,
			TextResource.Get("scene_equipment", "dialog012", true),
			GameDatas.Instance.optoinData.defaultOption.sleepDialog,
			(ControlBase)this
		);
	}
	public void OnRejectDivEquipExec( object obj ) {
		foreach( var ud in ((DataSet.DivisionData)obj).unit ) {
			if( ud != null && !ud.IsStandBy ) {
				ud.RemoveEquip( 0 );
				ud.RemoveEquip( 1 );
			}
		}
		SoundManager5.Instance.PlaySystem( _soundSetDrop );
	}

	public void OnUsedItem( coreButtonEventData e ) {
		if( e.buttonIndex != -1 ) {
			_EquiplistHandler.selectIndex = e.buttonIndex;
			DataSet.ItemDataSet ids = _userData.itemDatas[ _EquiplistHandler.selectIndex ];
			// Only items whose equipType id is 12 open the use dialog; clicks on any other item do
			// nothing.
			if( ids.equipType.id == 12 ) {
				DialogFunction(
					OnUsedItemCheck( ids ),
					ids,
					OnUsedItemExec,
					TextResource.Get("scene_equipment", "dialog013", true),
					false,
					(ControlBase)this
				);
			}
		}
	}
	private string OnUsedItemCheck( object obj ) {
		DataSet.ItemDataSet ids = (DataSet.ItemDataSet)obj;
		// At least one unequipped copy is needed to use the item.
		if( ids.max - ids.equips < 1 ) {
			return TextResource.Get("scene_equipment", "dialog007", false);
		}
		return string.Empty;
	}
	public void OnUsedItemExec( object obj ) {
		DataSet.ItemDataSet ids = (DataSet.ItemDataSet)obj;
		// Uses the smaller of CountPer and the unequipped stock, and passes both that count and
		// CountPer to OnExecUsed.
		int pr = ids.max - ids.equips >= CountPer ? CountPer : ids.max - ids.equips;
		Conditions.ItemUseFunctions iuf = new Conditions.ItemUseFunctions();
		iuf.OnExecUsed( ids, pr, CountPer );
		CoreModalControl.Instance.CallUpdateDrawEvent();
	}
	public void OnRejectAllDeUnitEquip( coreButtonEventData e ) {
		SoundManager5.Instance.PlaySystem( _soundSetClick );
		DialogFunction(
			string.Empty,
			null,
			OnRejectAllDeUnitEquipExec,
			TextResource.Get("scene_equipment", "dialog014", true),
			GameDatas.Instance.optoinData.defaultOption.sleepDialog,
			(ControlBase)this
		);
	}
	public void  OnRejectAllDeUnitEquipExec( object obj ) {
		// Targets player units with barrack 0 and division -1 that are not on standby, and clears
		// both of their slots.
		foreach( var ud in _userData.UnitData.player.FindAll(x=>x.barrack == 0 && x.division == -1 && !x.IsStandBy) ) {
			if( ud != null ) {
				ud.RemoveEquip( 0 );
				ud.RemoveEquip( 1 );
			}
		}
		SoundManager5.Instance.PlaySystem( _soundSetDrop );
	}

	public void OnRejectAllUnitEquipEquip( coreButtonEventData e ) {
		if( e.buttonIndex != -1 ) {
			// Here buttonIndex is matched against an item's index field, not a list position; the
			// dialog opens only when some copies of that item are equipped.
			DataSet.ItemDataSet ids = _userData.itemDatas.Find(x=>x.index==e.buttonIndex);
			string name = ( ids == null ) ? string.Empty : ids.name;
			if( ids != null && ids.equips != 0 ) {
				SoundManager5.Instance.PlaySystem( _soundSetClick );
				DialogFunction(
					string.Empty,
					e.buttonIndex,
					OnRejectAllUnitEquipEquipExec,
					string.Format( TextResource.Get("scene_equipment", "dialog015", true), name ),
					true,
					(ControlBase)this
				);
			}
		}
	}
	public void OnRejectAllUnitEquipEquipExec( object ev ) {
		int ix = (int)ev;
		bool f = false;
		foreach( var ud in _userData.UnitData.player.FindAll(x=>x.barrack == 0 && !x.IsStandBy) ) {
			if( ud != null ) {
				// FindIndex removes only the first slot holding the item, so a unit carrying it in
				// both slots keeps one copy after a single run.
				int nx = ud.equip.FindIndex(x=>x.index==ix);
				if( nx > -1 ) {
					ud.RemoveEquip( nx );
					f = true;
				}
			}
		}
		// The drop sound plays only when at least one item was actually removed.
		if( f ) {
			SoundManager5.Instance.PlaySystem( _soundSetDrop );
		}
	}
}

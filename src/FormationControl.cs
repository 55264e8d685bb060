/*
 * Runs the formation screen, where the player edits divisions and their units. Button, drag and
 * key handlers act on the division selected in the division list or on the whole player division
 * list. After each change they play a sound, redraw the info panel through its IShowInfo component
 * and ask CoreModalControl for a redraw. Work happens on one numbered slot at a time.
 * OnSetDivisionTemp calls Divisions.SetPlayers with selectPlayers, and OnGetDivisionTemp calls
 * Divisions.GetPlayers with selectPlayers and the player unit data. A slot switch runs the first,
 * changes selectPlayers, then runs the second. Most edit handlers do nothing while the selected
 * division is standby.
 */
using UnityEngine;
using DataSet;

public class FormationControl : ControlBaseT<FormationView>
{

	/// <summary>
	/// Static, so every instance shares one settings object. OnOpen hands it to the unit list each
	/// time the screen is freshly shown.
	/// </summary>
	public static UnitlistHandler.SwitchDatas switchDatas = new UnitlistHandler.SwitchDatas();

	//ボタンに紐付けるメソッドはPublicにする
	//小部分的なメソッドなどはPrivateにする

	//変数定義
	//==============================================
	[SerializeField][SetComponent("RawImage")] private UnityEngine.UI.RawImage _RawImage;

	[SerializeField][SetComponent("Divisionlist")] private DivisionlistHandler _DivisionlistHandler;
	[SerializeField][SetComponent("DivisionInfo")] private DivisionInfoHandler _DivisionInfoHandler;
	[SerializeField][SetComponent("Unitlist")] private UnitlistHandler _UnitlistHandler;

	/// <summary>
	/// Every edit handler calls InfomationDrawData on this object's IShowInfo component, so the
	/// detail panel follows the change.
	/// </summary>
	[SerializeField][SetComponent("./InfoUnitPrefab")] private GameObject _showInfo;

	/// <summary>
	/// _soundOpen plays for dialogs and the operation modal. _soundSetCheck plays for leader, state
	/// and slot changes. _soundSetDrop plays for unit and division moves.
	/// </summary>
	[SerializeField] private AudioClip _soundOpen;
	[SerializeField] private AudioClip _soundSetCheck;
	[SerializeField] private AudioClip _soundSetDrop;

	//双万関数定義
	//==============================================
	void Start ()
	{
		// The background is set only while a mission is loaded, and the texture is chosen from the
		// mission id.
		if (_userData.gameData.missionData != null) {
			_RawImage.texture = BinaryLoad.LoadResources<Texture2D> (ExValue.GetBackImage (_userData.gameData.missionData.id));
		}
	}

	void Update ()
	{
	}
	
	/// <summary>
	/// Sets the help memo from the standby state, then either just refreshes an already visible
	/// screen or runs the first-show path with the open animation.
	/// </summary>
	public override void OnOpen ()
	{
		foreach (var d in _userData.Divisions.player) {
		}
		if (_userData.Divisions.IsStandby()) {
			StatusHandler.memoText = CoreSystem.TextResource.Get ("scene_formation", "help01");
		} else {
			StatusHandler.memoText = CoreSystem.TextResource.Get ("scene_formation", "help02");
		}

		//既に表示してある場合は更新するだけ。
		if (isShow) {
			CoreModalControl.Instance.CallUpdateDrawEvent ();
			//アンロック
			OnUnlockInput();
			//リソースのアンロード
			EndModelEvent();
			return;
		}

		// On first show the unit list gets the shared switch settings, and the current divisions
		// are written back to the selected slot.
		_UnitlistHandler.SetSwitchDatas (switchDatas);
		OnSetDivisionTemp ();

		//データの受け渡し
		CoreModalControl.Instance.CallUpdateDrawEvent ();

		//表示中
		isShow = true;
		
		m_ViewBase.ResetCue ();
		m_ViewBase.AddCue ("open");
		m_ViewBase.AddCue ("wait");
		
		// Runs only after the open and wait cues finish, so input stays locked during the
		// animation.
		m_ViewBase.ExecCue (() => {
			//ロック解除
			OnUnlockInputFirst ();

			//リソースのアンロード
			EndModelEvent();

			// Flags are keyed by the GameObject name, so the help button is clicked automatically
			// only on the first ever visit to this screen.
			if (!_systemData.defaultScreenSet.IsScreenFlag ( gameObject.name )) {
				_systemData.defaultScreenSet.AddScreenFlag ( gameObject.name );
				CoreModalControl.ExecuteEventClick ("uiInfo_bt_que");
			}
		});
	}

	public override void OnClose ()
	{
		// Runs before the screen hides. Input is locked for the close cue, and EndModelEvent runs
		// only once the cue finishes.
		_userData.Divisions.UpdateForceAll ();
		isShow = false;
		
		OnlockInput ();
		
		m_ViewBase.ResetCue ();
		m_ViewBase.AddCue ("close");
		m_ViewBase.AddCue ("wait");
		
		m_ViewBase.ExecCue ( EndModelEvent );
	}

	public override void OnKeyUpdate ()
	{
		if (Input.GetButtonDown ("Task")) {
			// Opens the main menu only if a MenuPanelPrefab exists in the scene; otherwise the key
			// is ignored.
			GameObject p = GameObject.Find ("MenuPanelPrefab");
			if( p != null ){
				p.GetComponent<MenuHandler>().CallMainMenu();
			}
		} else if (Input.GetButtonDown ("HelpMode")) {
			CoreModalControl.ExecuteEventClick ("MenuPanelPrefab/uiInfo_bt_que");
		}
	}
    public override void OnRightClick()
    {
        CoreModalControl.ExecuteEventClick("MenuPanelPrefab/panel/Toggle_map");
    }

    public override void OnClick ()
	{
	}

	public override void OnAddModal ()
	{
		// Loads the player divisions into the list before the modal is activated, so the first
		// draw shows current data.
		_DivisionlistHandler.SetData (_userData.Divisions.player);
		CoreModalControl.Instance.activeModal (gameObject);
	}

	public void OnSetDivisionTemp ()
	{
		_userData.Divisions.SetPlayers( _userData.Divisions.selectPlayers );
	}

	public void OnGetDivisionTemp ()
	{
		_userData.Divisions.GetPlayers(_userData.Divisions.selectPlayers, _userData.UnitData.player);
	}

	public void OnOperationShow( CoreSystem.coreButtonEventData ev )
	{
		// A buttonIndex of -1 means no division was hit; any other value indexes the player
		// division list.
		if ( ev.buttonIndex != -1 ){
			OnOperationShow( _userData.Divisions.player[ev.buttonIndex] );
		}
	}

	public void OnOperationShowAll( CoreSystem.coreButtonEventData ev )
	{
		OnOperationShow (_DivisionlistHandler.selectDivision);
	}

	public void OnOperationShow( DivisionData dv )
	{
		// A leader of -1 marks an empty division, so the operation modal opens only for a
		// non-empty, non-standby division. If the "Operation" modal is not found, nothing happens.
		if (dv.leader != -1 && !dv.IsStandby())	{
			GameObject m = CoreModalControl.Instance.GetModal ("Operation");
			if (m != null) {
				m.GetComponent<OperationControl> ().SetDraw (dv);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundOpen);
				CoreModalControl.Instance.activeModal (m);
			}
		}
	}

	/*/
	/// <summary>
	/// 部隊内の順番入れ替え
	/// 　返り値なし
	/// </summary>
	/// <param name="e">イベント</param>
	*/
	public void OnExchengeUnit( CoreSystem.coreButtonEventData e )
	{
		// Swaps the dragged block's ListIndex with the drop receiver's buttonIndex. For example,
		// dragging slot 2 onto slot 4 calls ExchangeUnit(2, 4). Drags whose target has no
		// UnitBlockHandler are ignored.
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			UnitBlockHandler u = e.selectTarget.GetComponent<UnitBlockHandler>();
			if (u != null) {
				int ns = u.ListIndex;
				int nd = e.selectTargetDrop.GetComponent<CoreSystem.coreDropReciever>().buttonIndex;
				_DivisionlistHandler.selectDivision.ExchangeUnit (ns, nd);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
			}
		}
	}

	/*/
	/// <summary>
	/// 部隊内に最適なユニット配置
	/// 　返り値なし
	/// </summary>
	/// <param name="e">イベント</param>
	*/
	public void OnSetUnitDrop( CoreSystem.coreButtonEventData e )
	{
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			SingleUnitBlockHandler u = e.selectTarget.GetComponent<SingleUnitBlockHandler>();
			// Only units whose standby is 0 can be placed, and the target slot comes from the drop
			// event's buttonIndex.
			if (u != null && u.data.standby == 0) {
				int ns = e.buttonIndex;
				_DivisionlistHandler.selectDivision.SetUnitPlayerEx (ns, u.data);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
			}
		}
	}

	/*/
	/// <summary>
	/// 部隊内にユニットを最適に配置
	/// 　返り値なし（関数内でデータに反映）
	/// </summary>
	/// <param name="e">イベント</param>
	*/
	public void OnSetUnit( CoreSystem.coreButtonEventData e )
	{
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			SingleUnitBlockHandler u = e.selectTarget.GetComponent<SingleUnitBlockHandler>();
			if (u != null && u.data.standby == 0) {
				// Same as the drop handler, but the slot is the one currently selected in the
				// division info panel.
				int ns = _DivisionInfoHandler.selectIndex;
				_DivisionlistHandler.selectDivision.SetUnitPlayerEx (ns, u.data);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
			}
		}
	}

	/*/
	/// <summary>
	/// ユニットの順番を入れ替え
	/// 　返り値なし
	/// </summary>
	/// <param name="e">入れ替える番号</param>
	/// <param name="n">+1で下　-1で上</param>
	*/
	public void OnExchengeUnit( int e, int n )
	{
		// A negative n moves the unit one slot up and a positive n moves it one slot down. Index 0
		// cannot move up and index 5 cannot move down. For example, e = 3 with n = -1 swaps slots
		// 3 and 2, while n = 0 does nothing.
		if (n < 0) {
			if (e > 0) {
				_DivisionlistHandler.selectDivision.ExchangeUnit (e, e - 1);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
			}
		} else if (n > 0) {
			if (e < 5) {
				_DivisionlistHandler.selectDivision.ExchangeUnit (e, e + 1);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
			}
		}
	}

	/*/
	/// <summary>
	/// ユニットを部隊から削除
	/// 　返り値なし
	/// </summary>
	/// <param name="e">削除するユニットの番号</param>
	*/
	public void OnRemoveUnit( int e )
	{
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			// After removal the leader is recalculated automatically and dominion is reset to 1.
			_DivisionlistHandler.selectDivision.RemovePlayerUnit (e);
			_DivisionlistHandler.selectDivision.AutoLeaderSet ();	//選択制に変わってから悪影響が出た為、再度自動に戻した	
			_DivisionlistHandler.selectDivision.dominion = 1;
			CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
			CoreModalControl.Instance.CallUpdateDrawEvent ();
			
		}
	}

	/*/
	/// <summary>
	/// 編成隊長を変更
	/// 　返り値なし
	/// </summary>
	/// <param name="e">隊長にしたい番号</param>
	*/
	public void OnSetLeader( int e )
	{
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetCheck);
			_DivisionlistHandler.selectDivision.SetLeader (e);
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
			CoreModalControl.Instance.CallUpdateDrawEvent ();
			
		}
	}

	/*/
	/// <summary>
	/// 部隊を入れ替え
	/// 　返り値なし
	/// </summary>
	/// <param name="e">イベント（ドラッグされた側の部隊を取得するため）</param>
	*/
	public void OnExchengeDiv( CoreSystem.coreButtonEventData e )
	{
		//選択部隊がスタンバイ部隊ならアウト
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			//イベントから番号を取得
			int ns = -1;
			// Swaps whole divisions by the dragged toggle's buttonIndex and the drop receiver's
			// buttonIndex. A drag without a coreToggleExpander does nothing.
			CoreSystem.coreToggleExpander d = e.selectTarget.GetComponent<CoreSystem.coreToggleExpander>();
			if (d != null) {
				ns = d.buttonIndex;
				int nd = e.selectTargetDrop.GetComponent<CoreSystem.coreDropReciever>().buttonIndex;
				_userData.Divisions.ExchangeUnit (ns, nd);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
			}
		}
	}

	public void OnExchengeDivUp()
	{
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			int n = _DivisionlistHandler.selectIndex;
			if (n > 0) {
				_userData.Divisions.ExchangeUnit (n, n - 1);
				// Moves the list focus with the division so the selection stays on the division
				// that moved.
				_DivisionlistHandler.coreSelectedEvent.SetSelectFoucs (PositionSide.Up);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
				
			}
		}
	}
	
	public void OnExchengeDivDown()
	{
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			int n = _DivisionlistHandler.selectIndex;
			// For example, n = 9 swaps divisions 9 and 10, while n = 10 does nothing.
			if (n < 10) {
				_userData.Divisions.ExchangeUnit (n, n + 1);
				_DivisionlistHandler.coreSelectedEvent.SetSelectFoucs (PositionSide.Down);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
				
			}
		}
	}

	public void OnExchengeUnitUp()
	{
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			int n = _DivisionInfoHandler.selectIndex;
			if (n > 0) {
				_DivisionlistHandler.selectDivision.ExchangeUnit (n, n - 1);
				// The focus follows the moved unit, as in the division up and down handlers.
				_DivisionInfoHandler.coreSelectedEvent.SetSelectFoucs (PositionSide.Up);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
			}
		}
	}

	public void OnExchengeUnitDown()
	{
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			int n = _DivisionInfoHandler.selectIndex;
			// The same 0 to 5 slot range as the index-based exchange applies, so slot 5 cannot
			// move down.
			if (n < 5) {
				_DivisionlistHandler.selectDivision.ExchangeUnit (n, n + 1);
				_DivisionInfoHandler.coreSelectedEvent.SetSelectFoucs (PositionSide.Down);
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
				_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
				CoreModalControl.Instance.CallUpdateDrawEvent ();
			}
		}
	}

	/*/
	/// <summary>
	/// 部隊を全て初期化
	/// 　返り値なし
	/// </summary>
	/// <param name="e">イベント</param>
	*/
	public void OnRemoveDiv( CoreSystem.coreButtonEventData e )
	{
		// Standby and empty divisions (leader -1) are skipped, and the reset runs only if the
		// confirmation dialog answers yes.
		if ( _DivisionlistHandler.selectDivision.IsStandby() )
			return;
		if( _DivisionlistHandler.selectDivision.leader == -1 )
			return;
		CoreSystem.SoundManager5.Instance.PlaySystem( _soundOpen );
		dialogcontrol.QueueDialogSwitch ( CoreSystem.TextResource.Get ("scene_formation", "dialog01"), 
		    b=>{
			if (b) {
				OnRemoveDivExec ();
			}
					}, DialogControl.Mode.YesNo, true, this
		);
	}

	public void OnRemoveDivKey()
	{
		// OnRemoveDiv never reads its event argument, so the key binding passes null.
		OnRemoveDiv( null );
	}

	public void OnRemoveDivExec()
	{
		//リムっている
		if ( ! _DivisionlistHandler.selectDivision.IsStandby() ){
			// Clears every unit slot, indices 0 through 5.
			for ( int i = 0; i < 6; ++i ){
				_DivisionlistHandler.selectDivision.RemovePlayerUnit (i);
			}
			CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetDrop);
			_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
			CoreModalControl.Instance.CallUpdateDrawEvent ();
		}
	}

	/*/
	/// <summary>
	/// 編成で編集できる部隊の設定
	/// 　返り値なし
	/// </summary>
	/// <param name="s">イベントで受け渡しの都合で入れている</param>
	/// <param name="f">float型で部隊番号を引き渡して型変換</param>
	*/
	public void OnSetDivisionTempIndex( string s, float f )
	{

		// After a yes, this saves the current slot, switches to the slot given by f truncated to
		// an int, and loads it. Unlike the int overload, it does not call OnOpen.
		dialogcontrol.QueueDialogSwitch (CoreSystem.TextResource.Get ("scene_formation", "dialog02"), 
			b=>{
				if (b) {
					OnSetDivisionTemp ();
					_userData.Divisions.selectPlayers = (int)f;
					OnGetDivisionTemp ();
				}
			}, DialogControl.Mode.YesNo, true, this);
	}

	public void OnSetDivisionTempIndexR( CoreSystem.coreButtonEventData e )
	{
		// A standby state only shows an information dialog. Otherwise the target slot is chosen
		// relative to the current one.
		if (_userData.Divisions.IsStandby ()) {
			dialogcontrol.QueueDialog (
				CoreSystem.TextResource.Get ("scene_formation", "dialog03"), null, DialogControl.Mode.Check);
		} else {
			int m = _userData.Divisions.GetPlayerFoece ();
			int n = _userData.Divisions.selectPlayers + e.buttonIndex;
			// Wraps the slot number into 0 to 4. For example, slot 4 with buttonIndex +1 gives 5,
			// which becomes 0; slot 0 with -1 gives -1, which becomes 4.
			n = n < 5 ? n : 0;
			n = n >= 0 ? n : 4;
			// When GetPlayerFoece returns 0 the switch happens at once; otherwise the player must
			// confirm it first.
			if (m == 0) {
				CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetCheck);
				OnSetDivisionTempIndex (n);
			} else {
				
				dialogcontrol.QueueDialogSwitch (CoreSystem.TextResource.Get ("scene_formation", "dialog04"),
					                            b => {
						if (b) {
							OnSetDivisionTempIndex (n);
						}
				}, DialogControl.Mode.YesNo, true, this);
				
			}
		}
	}

	/*/
	/// <summary>
	/// 編成で編集できる部隊の設定
	/// 　返り値なし
	/// </summary>
	/// <param name="n">データの番号</param>
	*/
	public void OnSetDivisionTempIndex( int n )
	{
		OnSetDivisionTemp ();
		_userData.Divisions.selectPlayers = n;
		OnGetDivisionTemp ();
		// isShow is already true here, so OnOpen only refreshes the help text and the display for
		// the new slot.
		OnOpen ();
	}

	/*/
	/// <summary>
	/// 部隊のスイッチ
	/// 　返り値なし
	/// </summary>
	/// <param name="e">キーイベント（全選択で使用する）</param>
	*/
	public void OnSetDivisionState( CoreSystem.coreButtonEventData e )
	{
		// The toggle's current value is inverted. A toggle that is on sets state 2, and one that
		// is off sets state 3.
		bool n = (e.selectTarget.GetComponent<UnityEngine.UI.Toggle>().isOn)? false : true; //反転させる
		_userData.Divisions.player [e.buttonIndex].state = (n) ? 3 : 2;
		CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetCheck);
		CoreModalControl.Instance.CallUpdateDrawEvent ();
	}

	/*/
	/// <summary>
	/// 部隊のスイッチを全てon/off
	/// 　返り値なし
	/// </summary>
	/// <param name="e">keyイベント　e.buttonIndex　で今回はスイッチを判定 0ならoff≒出撃しない</param>
	*/
	public void OnSetDivisionAllState( CoreSystem.coreButtonEventData e )
	{
		foreach (DataSet.DivisionData v in _userData.Divisions.player) {
			// Divisions without a leader keep their state.
			if (v.leader != -1) {
				v.state = e.buttonIndex;
			}
		}
		CoreSystem.SoundManager5.Instance.PlaySystem (_soundSetCheck);
		CoreModalControl.Instance.CallUpdateDrawEvent ();
	}

	/*/
	/// <summary>
	/// 部隊名の変更
	/// 　返り値なし
	/// </summary>
	/// <param name="s">部隊名文字列</param>
	*/
	public void OnChengeName( string s )
	{
		// The name string is stored as given, then both the info panel and the modal are redrawn.
		_DivisionlistHandler.selectDivision.unique = s;
		_showInfo.GetComponent<IShowInfo>().InfomationDrawData();
		CoreModalControl.Instance.CallUpdateDrawEvent ();

	}


}

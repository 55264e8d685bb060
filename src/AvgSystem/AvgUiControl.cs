/*
 * Drives the adventure (AVG) screen. Every frame it shows or hides the skip and auto indicators
 * from AvgDataControl's static mode state, and advances the model through UpdateLoop only while
 * CoreModalControl reports no modal open (Standby). Keyboard, mouse and button input arrive
 * through OnKeyUpdate, OnClick and the button handlers. These check the static stageStatus and the
 * skip/auto flags, then either call onExecClick or click a named UI button through
 * CoreModalControl.ExecuteEventClick, so shortcuts run the same handlers as the buttons. The save,
 * load, option and log handlers open modals. While a view selector is running, focus returns to
 * the selected choice; otherwise it returns to the page button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace AvgSystem
{
	// UIの制御
	public class AvgUiControl : ControlBase
	{
		// ウィンドウ
		[SerializeField]
		[SetComponent("WindowHandler")]
		private AvgWindowHandler m_CanvasWindow;

		public AvgWindowHandler CanvasWindow { get { return m_CanvasWindow; } }

		/// <summary>
		/// Image name handed to HelpControl.SetData by OnHelpManuScene; while it is null or empty
		/// the help button does nothing.
		/// </summary>
		[SerializeField]
		private string _helpImage = string.Empty;

		// 固定表示ファイル
		[SerializeField]
		[SetComponent("FixImage")]
		private Image m_CanvasFixImage;

		public Image CanvasFixImage { get { return m_CanvasFixImage; } }

		[SerializeField]
		[SetComponent("FixEffect")]
		private RawImage m_CanvasFixEffect;

		public RawImage CanvasFixEffect { get { return m_CanvasFixEffect; } }

		// 画面
		[SerializeField]
		[SetComponent("CanvasUIHandler")]
		private AvgCanvasUIHandler m_CanvasUi;

		public AvgCanvasUIHandler CanvasUi { get { return m_CanvasUi; } }

		// 履歴
		[SerializeField]
		[SetComponent("./avgPrefab/CanvasLogControl2")]
		private AvgCanvasLogControl2 m_AvgCanvasLogHandler;

		public AvgCanvasLogControl2 AvgCanvasLogHandler { get { return m_AvgCanvasLogHandler; } }

		// キーボードオートモード
		[SerializeField]
		[SetComponent("AutoBar")]
		private Image m_autoBar;

		/// <summary>
		/// Reads as 0 while the auto bar image is disabled, and writes are dropped in that state,
		/// so callers can set it every frame without checking visibility.
		/// </summary>
		public float autoBarFillAmount {
			get {
				if (m_autoBar.enabled) {
					return m_autoBar.fillAmount;
				}
				return 0;
			}
			set {
				if (m_autoBar.enabled) {
					m_autoBar.fillAmount = value;
				}
			}
		}

		// セレクト
		[SerializeField]
		[SetComponent("./avgPrefab/SelectHandler")]
		private AvgCanvasSelectHandler m_CanvasSelect;

		public AvgCanvasSelectHandler CanvasSelect { get { return m_CanvasSelect; } }

		// Avgコア
		[SetComponent("./avgPrefab/avgPlayer")]
		public AvgDataModel avgDataModel;

		[SetComponent("./avgPrefab")]
		public AvgDataControl avgDataControl;

		[SerializeField]
		[SetComponent("CanvasUIHandler/SystemButton/PageButton")]
		private GameObject m_PageButton;

		[SerializeField]
		[SetComponent("CanvasUIHandler/SystemButton/WindowOnButton")]
		private GameObject m_WindowOnButton;

		// 一気に進むオプションのメッセージ
		[SetComponent("SkipImage")]
		public GameObject sceneSkipPanel;

		[SetComponent("SkipImage/TextInfo")]
		public Text sceneSkipInfo;

		private bool openSystem;

		/// <summary>
		/// Fetched from the GameDatas singleton on each access, so changes made here, such as
		/// clearing sceneSkipS and sceneSkipH, go straight into the shared option data.
		/// </summary>
		public AvgOptionDataSet options { get { return GameDatas.Instance.optoinData.avgOption; } }

		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{
			// skip表示
			m_CanvasUi.SkipImage.SetActive(AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.skiping));
			// auto表示
			m_CanvasUi.AutoImage.SetActive(AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.auting));
			// モーダル表示中はAVGを止める。
			if (CoreModalControl.Instance.ModalState == CoreModalControl.State.Standby)
			{
				// Without this check the scenario would keep running behind an open save, log or
				// option modal.
				avgDataModel.UpdateLoop();
			}
		}

		/// <summary>
		/// Only the fixed image and window references are cleared and resolved again; the other
		/// SetComponent fields keep their current values.
		/// </summary>
		public override void ResetControlComponents()
		{
			m_CanvasFixImage		        = null;
			m_CanvasWindow                  = null;

			SetControlComponents();
		}

		public override void SetControlComponents()
		{
			// 固定表示画像
			m_CanvasFixImage                = CheckComponents<Image>(m_CanvasFixImage, "FixImage");
			m_CanvasWindow                  = CheckComponents<AvgWindowHandler>(m_CanvasWindow, "WindowHandler");
		}

		// ウィンドウ表示
		public void windowShow()
		{
			// windowShow and windowHide are mirror images: the window and the canvas UI share one
			// visibility, and WindowOnButton is shown only while both are hidden so the player can
			// restore them.
			m_CanvasWindow.gameObject.SetActive(true);
			m_CanvasUi.gameObject.SetActive(true);
			m_WindowOnButton.SetActive (false);
		}

		// ウィンドウ非表示
		public void windowHide()
		{
			m_CanvasWindow.gameObject.SetActive(false);
			m_CanvasUi.gameObject.SetActive(false);
			m_WindowOnButton.SetActive (true);
		}

		// ウィンドウ表示(ボタン受け)
		public void OnWindowShow()
		{
			// Hiding or showing is allowed only at a click wait, so the window cannot vanish while
			// text is still being typed or a choice is pending.
			if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.clickWaits) {
				windowShow ();
			}
		}

		// ウィンドウ非表示(ボタン受け)
		public void OnWindowHide()
		{
			if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.clickWaits) {
				windowHide ();
			}
		}

		// 表示のオンオフを切り替え
		public void windowShowHide()
		{
			// Toggles by clicking the on or off button through CoreModalControl rather than
			// calling windowShow or windowHide directly, so the same button handlers run as for a
			// real click.
			if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.clickWaits) {
				if (!m_CanvasWindow.isActiveAndEnabled) {
					CoreModalControl.ExecuteEventClick ("WindowOnButton");
				} else {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/SystemButton/WindowOffButton");
				}
			}
		}

		public void SetWindowAlpha(float al)
		{
			m_CanvasWindow.SetWindowAlpha (al);
		}


		// クリック待ち
		public void onClickWait()
		{
			// The click-wait mark is turned on only for the Wait and Select modes; Skip, Auto,
			// None and Text all hide it.
			m_CanvasUi.SetModes(AvgCanvasUIHandler.ModeType.Wait);
			m_CanvasWindow.SetMark (true);
		}

		public void onClickSelectWait()
		{
			m_CanvasUi.SetModes(AvgCanvasUIHandler.ModeType.Select);
			m_CanvasWindow.SetMark (true);
		}

		// SKIP待ち
		public void onClickSkipWait()
		{
			m_CanvasUi.SetModes(AvgCanvasUIHandler.ModeType.Skip);
			m_CanvasWindow.SetMark (false);
		}

		// Auto待ち
		public void onClickAutoWait()
		{
			m_CanvasUi.SetModes(AvgCanvasUIHandler.ModeType.Auto);
			m_CanvasWindow.SetMark (false);
		}

		public void NoneWaits()
		{
			m_CanvasUi.SetModes(AvgCanvasUIHandler.ModeType.None);
			m_CanvasWindow.SetMark (false);
		}

		// 返し待ち
		public void onClickTextWait()
		{
			m_CanvasUi.SetModes(AvgCanvasUIHandler.ModeType.Text);
			m_CanvasWindow.SetMark (false);
		}


		// 決定ボタン
		public void OnClickButton()
		{
			// OnClickButton, onClick and onClickInput behave alike: input is ignored while the UI
			// mode is None, and otherwise it goes to onExecClick.
			if (m_CanvasUi.mode != AvgCanvasUIHandler.ModeType.None) {
				onExecClick ();
			}
		}

		// 決定ボタン
		public void onClick(CoreSystem.coreButtonEventData ev)
		{
			if (m_CanvasUi.mode != AvgCanvasUIHandler.ModeType.None) {
				onExecClick ();
			}
		}

		// クリック入力時
		public void onClickInput()
		{
			if (m_CanvasUi.mode != AvgCanvasUIHandler.ModeType.None) {
				onExecClick();
			}
		}

		// ボタンを押すと一気に進む。
		public void OnSkipMode()
		{
			// 通常状態で、ビューセレクター待ち以外であれば処理を行う。
			if (AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.stndby)
				&& AvgDataControl.stageStatus != AvgDataControl.StageStatus.execViewSelector
				&& !avgDataModel.TestSkipMode()) {
				// The flag is read in OnKeyUpdate, which calls onSkipMode while it stays set. It
				// is set only from standby, outside a view selector, and only when the model is
				// not already skipping.
				AvgDataControl.skipModeControls = true;
			}
		}

		/// <summary>
		/// Same conditions as OnSkipModeKey's button counterpart, plus the LeftButton input held
		/// down. While it returns true, OnKeyUpdate skips for that frame even if the skip flag was
		/// never set.
		/// </summary>
		public bool OnSkipModeKey()
		{
			// 通常状態で、ビューセレクター待ち以外であれば処理を行う。
			return (AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.stndby)
				&& AvgDataControl.stageStatus != AvgDataControl.StageStatus.execViewSelector
				&& !avgDataModel.TestSkipMode()
				&& Input.GetButton("LeftButton"));
		}

		// ボタンを押すと自動で進む。
		public void OnAutoMode()
		{
			// 通常状態で、ビューセレクター待ち以外であれば処理を行う。
			if (AvgDataControl.TestSkipModes(AvgDataControl.skipModeStatus.stndby)
				&& AvgDataControl.stageStatus != AvgDataControl.StageStatus.execViewSelector) {
				// Unlike OnSkipMode, this does not ask the model whether it is already skipping.
				AvgDataControl.autoModeControls = true;
			}
		}

		// スキップ、オートを強制的に殺す。
		public void resetAutoSkip()
		{
			// Clears both indicators at once. Update will set them again next frame from
			// TestSkipModes, so the flags below are what actually end the modes.
			m_CanvasUi.SkipImage.SetActive (false);
			m_CanvasUi.AutoImage.SetActive (false);
			AvgDataControl.autoModeControls = false;
			AvgDataControl.skipModeControls = false;
		}

		// スクロールホイード
		public bool CheckKeys()
		{
			// スキップ状態ではないかもしくはスクロールされていない
			// shiftが押されていない
			return (!AvgDataControl.skipModeControls 
				&& !AvgDataControl.autoModeControls 
				&& !Input.GetButton("LeftButton")
			);

		}

		// 一気に進む[canceling]
		public void OnSceneJumpStop()
		{
			// Zeroing both counters cancels the scene jump; the panel is then hidden.
			options.sceneSkipS = 0;
			options.sceneSkipH = 0;
			sceneSkipPanel.SetActive (false);
		}

		// 一気に進む間の情報を表示
		public void ShowSceneJump(bool b,string s)
		{
			// Passing an empty string keeps the previous message and only changes the panel's
			// visibility.
			if (s != string.Empty) {
				sceneSkipInfo.text = s;
			}
			sceneSkipPanel.SetActive (b);
		}

		// 表示をクリアして初回の状態へ戻す
		public void SetClear()
		{
			// Resets the fixed image and fixed effect to disabled and empty, with an identity
			// position, scale and rotation, so the next script starts from a neutral layout.
			m_CanvasFixImage.enabled = false;
			m_CanvasFixImage.sprite = null;
			m_CanvasFixImage.transform.localPosition = Vector3.zero;
			m_CanvasFixImage.transform.localScale = Vector3.one;
			m_CanvasFixImage.transform.localEulerAngles = Vector3.zero;

			// 固定表示背景
			m_CanvasFixEffect.enabled = false;
			m_CanvasFixEffect.texture = null;
			m_CanvasFixEffect.transform.localPosition = Vector3.zero;
			m_CanvasFixEffect.transform.localScale = Vector3.one;
			m_CanvasFixEffect.transform.localEulerAngles = Vector3.zero;

			// ウィンドウ	
			m_CanvasWindow.SetClear();

			// フォーカス
			m_CanvasSelect.selectReset ();
		}

		/// <summary>
		/// StartAvg runs only on the first open after a close. Later opens, such as returning from
		/// an option modal while still shown, only unlock input. isShow is cleared in OnClose.
		/// </summary>
		public override void OnOpen()
		{
			// 2度目はプッシュコールしない
			if (!isShow) {
				isShow = true;
				// 一回だけ行う
				avgDataControl.StartAvg ();
				OnUnlockInputFirst();		//	オプションを見た時に初回起動期間を短くする	

			}
			else {
				OnUnlockInput ();
			}
			EndModelEvent();

		}

		public override void OnClose()
		{
			isShow = false;
			EndModelEvent();
		}

		// スキップ
		public override void OnKeyUpdate()
		{

			// When the controller handler returns true it has consumed this frame's input, and
			// none of the checks below run.
			if (UIMod.Input.VNController.Process (this)) {
				return;
			}

			//	入力処理

			// 毎回行う
			CoreModalControl.GetPointerEventData();

			// Branch priority: an auto request made in standby comes first; then a skip request or
			// held LeftButton; then shortcuts during a plain click wait; then any other state
			// except the view selector.
			avgDataModel.options.skipSwap = true;
			if (AvgDataControl.autoModeControls
				&& AvgDataControl.TestSkipModes (AvgDataControl.skipModeStatus.stndby)) {
				avgDataModel.onAutoMode ();
			} else if (AvgDataControl.skipModeControls || OnSkipModeKey ()) {
				avgDataModel.onSkipMode ();
			}
			//  AVG中
			else if(!AvgDataControl.isSkipModes 
				&& !AvgDataControl.isAutoModes
				&& AvgDataControl.stageStatus == AvgDataControl.StageStatus.clickWaits) {

				if (Input.GetButtonDown ("RightButton")) {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/ControlButton/AutoToggle");
					return;
				}
				// Scrolling the wheel up opens the log, while scrolling down (further below)
				// clicks the page button. For example, an axis value of 0.1 opens the log and -0.1
				// advances.
				if (Input.GetButtonDown ("HomeMode") || Input.GetAxisRaw ("Mouse ScrollWheel") > 0) {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/SystemButton/LogButton");
					return;
				}
				if (Input.GetButtonDown ("SaveMode")) {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/SystemButton/SaveButton");
					return;
				}
				if (Input.GetButtonDown ("LoadMode")) {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/SystemButton/LoadButton");
					return;
				}		
				if (Input.GetButtonDown ("QuickSaveMode")) {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/SystemButton/QSaveButton");
					return;
				}
				if (Input.GetButtonDown ("QuickLoadMode")) {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/SystemButton/QLoadButton");
					return;
				}
				if (Input.GetButtonDown ("ConfigMode")) {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/SystemButton/OptionButton");
					return;
				}
				if (Input.GetKeyDown (KeyCode.Space)) {
					windowShowHide ();
					return;
				}
				if (Input.GetButtonDown("Task")) {
					// Task moves focus to the save button without clicking it.
					CoreModalControl.SetfocusActiveSelect("CanvasUIHandler/SystemButton/SaveButton");
					return;
				}
				if (Input.GetAxisRaw ("Mouse ScrollWheel") < 0) {
					CoreModalControl.ExecuteEventClick ("CanvasUIHandler/SystemButton/PageButton");
					return;
				}
				if (Input.GetButtonDown ("HelpMode")) {
					CoreModalControl.ExecuteEventClick ("uiInfo_bt_que");
					return;
				}

			} else if (AvgDataControl.stageStatus != AvgDataControl.StageStatus.execViewSelector) {
				// Reached while skip or auto is active, or while text is still playing. Any of
				// these inputs goes to onExecClick, which either stops the mode or finishes the
				// text.
				if (Input.GetButtonDown ("Submit") 
					|| Input.GetButtonDown ("RightButton")
					|| Input.GetButtonDown ("HomeMode")
					|| Input.GetButtonDown ("Cancel") 
					|| Input.GetAxisRaw ("Mouse ScrollWheel") < 0) {
					onExecClick ();
					return;
				}

			}
		}

		// 右クリック
		public override void OnRightClick()
		{
			// A right click does something only when the page button is the current selection;
			// then it toggles the window.
			if (CoreModalControl.Instance.GetSelect (m_PageButton)) {
				windowShowHide ();
				return;
			}

		
		}

		// クリック
		public override void OnClick()
		{
			// Nothing happens during a click wait or a view selector, so this path only finishes
			// running text or stops skip/auto.
			if (AvgDataControl.stageStatus != AvgDataControl.StageStatus.execViewSelector
				&& AvgDataControl.stageStatus != AvgDataControl.StageStatus.clickWaits) {
				onExecClick();
			}
		}


		// 実行
		public void onExecClick()
		{
			// Trace: in skip or auto mode any call stops the mode. Otherwise, during execViewTxt
			// the text is completed at once; at clickWaits the UI is set to Wait and the model
			// moves to the next step. Any other state does nothing.
			if (!AvgDataControl.isSkipModes
				&& !AvgDataControl.isAutoModes) {

				// テキスト送り
				if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.execViewTxt) {
					avgDataModel.onSkipText();
				} else if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.clickWaits) {
					onClickWait();
					avgDataModel.onNexts();
				}
			} else {
				avgDataModel.onStopMode();
			}
		}

		public override void OnAddModal()
		{
			CoreModalControl.Instance.activeModal(gameObject);
		}

		// セーブ
		public void OnSaveShow(CoreSystem.coreButtonEventData ev)
		{
			// None of the modal handlers below act while the log is open, which keeps two modals
			// from being stacked from this screen.
			if (m_AvgCanvasLogHandler.isShow) {
				return;
			}
			GameObject obj = CoreModalControl.Instance.GetModal ("SaveLoad");

			if (obj != null) {
				obj.GetComponent<SaveLoadControl> ().setMode (SaveLoadControl.ModeType.Save);
				if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.execViewSelector) {
					// During a view selector, focus goes back to the chosen option when the modal
					// closes; otherwise it goes back to the page button.
					CoreModalControl.Instance.activeModal (obj, m_CanvasSelect.GetSelectedBack ());
				} else {
					CoreModalControl.Instance.activeModal (obj, m_PageButton);
				}
			}
		}

		// ロード
		public void OnLoadShow(CoreSystem.coreButtonEventData ev)
		{
			if (m_AvgCanvasLogHandler.isShow) {
				return;
			}
			GameObject obj = CoreModalControl.Instance.GetModal ("SaveLoad");

			if (obj != null) {
				obj.GetComponent<SaveLoadControl>().setMode(SaveLoadControl.ModeType.Load);
				if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.execViewSelector) {
					CoreModalControl.Instance.activeModal (obj, m_CanvasSelect.GetSelectedBack ());
				} else {
					CoreModalControl.Instance.activeModal (obj, m_PageButton);
				}
			}
		}

		// クイックセーブ
		public void OnQuickSave(CoreSystem.coreButtonEventData ev)
		{
			if (m_AvgCanvasLogHandler.isShow) {
				return;
			}
			GameObject obj = CoreModalControl.Instance.GetModal ("SaveLoad");
			if (obj != null) {
				if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.execViewSelector) {
					// The quick save call takes the same focus target as the modals, chosen by
					// whether a view selector is active.
					obj.GetComponent<SaveLoadControl> ().OnQuickSaveCall (m_CanvasSelect.GetSelectedBack ());
				} else {
					obj.GetComponent<SaveLoadControl> ().OnQuickSaveCall (m_PageButton);
				}
			}
		}

		// クイックロード
		public void OnQuickLoad(CoreSystem.coreButtonEventData ev)
		{
			if (m_AvgCanvasLogHandler.isShow) {
				return;
			}
			GameObject obj = CoreModalControl.Instance.GetModal ("SaveLoad");
			if (obj != null) {			
				SaveLoadControl controle = obj.GetComponent<SaveLoadControl> ();
				bool check;
				if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.execViewSelector) {
					check = controle.OnQuickLoadCall (m_CanvasSelect.GetSelectedBack ());
				} else {
					check = controle.OnQuickLoadCall (m_PageButton);
				}
				// A false result from quick load means nothing was loaded, so input is unlocked to
				// let play continue.
				if (!check) {
					OnUnlockInput ();
				}
			}
		}

		// オプション
		public void OnOptionShow(CoreSystem.coreButtonEventData ev)
		{

			// Opens the option scene by name rather than through GetModal, with the same focus
			// return as the other modals.
			if (m_AvgCanvasLogHandler.isShow == false) {
				if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.execViewSelector) {
					CoreModalControl.Instance.activeModal ("OptionScene", m_CanvasSelect.GetSelectedBack ());
				} else {
					CoreModalControl.Instance.activeModal ("OptionScene", m_PageButton);
				}
			}
		}

		// ログ
		public void OnLogShow(CoreSystem.coreButtonEventData ev)
		{
			if (m_AvgCanvasLogHandler.isShow) {
				return;
			}
			// Unlike OnLogShowSelect, this version gives a focus target to return to when the log
			// closes.
			GameObject obj = m_AvgCanvasLogHandler.gameObject;

			if (obj != null) {
				if (AvgDataControl.stageStatus == AvgDataControl.StageStatus.execViewSelector) {
					CoreModalControl.Instance.activeModal (obj, m_CanvasSelect.GetSelectedBack ());
				} else {
					CoreModalControl.Instance.activeModal (obj, m_PageButton);
				}
			}
		}

		// ログFocusSelector
		public void OnLogShowSelect(CoreSystem.coreButtonEventData ev)
		{
			if (m_AvgCanvasLogHandler.isShow == false) {
				// Opens the log without a focus-return object.
				CoreModalControl.Instance.activeModal (m_AvgCanvasLogHandler.gameObject);
			}
		}

		// HELPマニュアル
		public void OnHelpManuScene(CoreSystem.coreButtonEventData ev)
		{
			// Looks up the help modal only when a help image is set, and hands it that image
			// before opening it.
			if (!string.IsNullOrEmpty (_helpImage)) {
				GameObject obj = CoreModalControl.Instance.GetModal ("HelpScene");
				if (obj != null) {
					obj.GetComponent<HelpControl> ().SetData (_helpImage);
					CoreModalControl.Instance.activeModal (obj);
				}
			}
		}

	}
}

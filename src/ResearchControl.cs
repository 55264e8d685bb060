/*
 * Controls the research lab screen. On first open it marks every top-row matrix entry as opened,
 * builds and draws the remembered page, then plays the open and wait cues before unlocking input
 * and showing help once per object name. The page lives in a static field, so it survives closing
 * and reopening, and the previous and next handlers cycle it through 0–6. A level-up runs
 * OnLevelUp, then either a confirmation modal or OnLevelUpS, then CheckLevelUp. If that passes,
 * OnLevelUpExec deducts medals and the resource, calls ResearchListHandler.SetLevelUp and raises
 * the redraw event.
 */
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 研究所
/// </summary>
public class ResearchControl : ControlBaseT<ResearchView> {

  // Unity Editor
  [SerializeField, SetComponent("RawImage")]
  private RawImage _RawImage;
  /// <summary>
  /// This handler holds the current page's grid, and every handler here looks up entries in it by
  /// button index.
  /// </summary>
  [SerializeField, SetComponent("Stage/Research")]
  private ResearchListHandler _researchListHandler;
  [SerializeField, SetComponent("Stage/Research/count")]
  private SideSelectorButton _sideSelectorButton;
  [SerializeField, SetComponent("./MedallionBuy")]
  private MedallionBuyControl _MedallionBuyControl;
  [SerializeField, SetComponent("Stage/InfoUnitPrefab")]
  private UnitInfoHandler _InfoUnitPrefab;
  [SerializeField]
  private GameObject _page7;
  [SerializeField]
  private AudioClip _soundSetCheck;
  [SerializeField]
  private AudioClip _soundSetClick;

  private List<matrixDatas> _datas;
  /// <summary>
  /// Static, so the last viewed page is kept after the screen closes and is used by the next
  /// OnOpen.
  /// </summary>
  private static int _page = 0;

  // Use this for initialization
  private void Start() {
    // The background texture is loaded only when mission data exists; otherwise the previous
    // texture stays.
    if (this._userData.gameData.missionData != null) {
      this._RawImage.texture = BinaryLoad.LoadResources<Texture2D>(ExValue.GetBackImage(this._userData.gameData.missionData.id));
    }
    // フラグが立っている場合ページ７を非表示
    this._page7.SetActive(!(GameDatas.Instance.userData.Flags[142] == 1));
    // The selector starts from the stored toBarrack value, which SeetToBarrack writes.
    this._sideSelectorButton.SetSelect(this._userData.defaultScreenSet.toBarrack);
  }

  // Update is called once per frame
  void Update() {
  }

  #region 継承メソッド

  /// <summary>
  /// 開くときのメソッド
  /// </summary>
  public override void OnOpen() {
    StatusHandler.memoText = TextResource.Get("scene_research", "help01", false);
    // When the screen is already open, it only redraws and unlocks input; the open cue is not
    // replayed.
    if (this.isShow) {																// 開いている場合
      CoreModalControl.Instance.CallUpdateDrawEvent();								// 描画関数を呼ぶ
      this.OnUnlockInput();															// ボタンのロック解除
      this.EndModelEvent();															// モーダルが終了したので、状態を更新
    } else {																		// 閉じている場合
      // 研究データの開放処理
      this.MatrixOpen();
      this.SetPage(_page);
      this.isShow = true;
      this.m_ViewBase.ResetCue();
      this.m_ViewBase.AddCue("open");												// キュー開
      this.m_ViewBase.AddCue("wait");												// キューウエイト

      //　キュー実行
      this.m_ViewBase.ExecCue(() => {
        this.OnUnlockInputFirst();													//  ボタンのロック解除
        this.EndModelEvent();														// モーダルが終了したので、状態を更新

        //初回にヘルプキー押した扱いで説明を表示する
        if (!this._systemData.defaultScreenSet.IsScreenFlag(this.gameObject.name)) {		//  このシーンでヘルプを表示したことがない場合
          this._systemData.defaultScreenSet.AddScreenFlag(this.gameObject.name);  //　オブジェクト名をフラグ管理に登録
          CoreModalControl.ExecuteEventClick("uiInfo_bt_que");
        }
      });
    }
  }

  /// <summary>
  /// 閉じるときのメソッド
  /// </summary>
  public override void OnClose() {
    // isShow is cleared and input locked before the close cue starts. EndModelEvent runs only when
    // the cues finish.
    this.isShow = false;
    this.OnlockInput();															// ボタンのロック

    this.m_ViewBase.ResetCue();
    this.m_ViewBase.AddCue("close");												// キュー閉
    this.m_ViewBase.AddCue("wait");												// キューウエイト
    this.m_ViewBase.ExecCue(this.EndModelEvent);									// キュー実行
  }

  /// <summary>
  /// キーが押された時の処理
  /// </summary>
  public override void OnKeyUpdate() {
    // The Task button opens the main menu only if a MenuPanelPrefab object exists in the scene.
    if (Input.GetButtonDown("Task")) {												// tabで
      var panel = GameObject.Find("MenuPanelPrefab");
      if (panel != null) {
        panel.GetComponent<MenuHandler>().CallMainMenu();
      }
    } else if (Input.GetButtonDown("HelpMode")) {									//  F3で
      CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_que");				//    オプションイベント発行
    }
  }

  /// <summary>
  /// 右クリックが押された時の処理
  /// </summary>
  override public void OnRightClick() {
    CoreModalControl.ExecuteEventClick("MenuPanelPrefab/panel/Toggle_map");
  }

  /// <summary>
  /// カーソル移動時の処理
  /// </summary>
  public override void OnClick() {
  }

  /// <summary>
  /// コールバック
  /// </summary>
  public override void OnAddModal() {
    CoreModalControl.Instance.activeModal(this.gameObject);
  }
  #endregion

  /// <summary>
  /// データの開放
  /// </summary>
  public void MatrixOpen() {
    // Every entry with row 0, the top row of the 5×5 grid, sets labOpens at the same index as its
    // position in ResearchMatrixData. Flags are only ever set to true here, and labOpens must be
    // at least as long as ResearchMatrixData.
    for (int i = 0; i < this._userData.ResearchMatrixData.Count; ++i) {
      if (this._userData.ResearchMatrixData[i].row == 0) {
        this._userData.forceData.labOpens[i] = true;
      }
    }
  }

  /// <summary>
  /// 選択時の処理
  /// </summary>
  public void OnSelectMatrix(coreButtonEventData ev) {
    // Previews the unit for the next level, GetUnit(level), but only for an open entry with a
    // unit.
    if (ev.buttonIndex != -1) {
      var setUnit = this._researchListHandler.GetData(ev.buttonIndex);
      var unit = setUnit.GetUnit(setUnit.level);
      if (unit != null && setUnit.open) {
        this._InfoUnitPrefab.DrawData(unit, null);
      }
    }
  }

  /// <summary>
  /// 砦への初期値を設定
  /// </summary>
  public void SeetToBarrack(string s, float n) {
    // The float value from the selector is truncated to int before it is stored.
    SoundManager5.Instance.PlaySystem(this._soundSetCheck);
    this._userData.defaultScreenSet.toBarrack = (int)n;
  }

  #region ページ切り替え

  /// <summary>
  /// ページの設定
  /// </summary>
  private void SetPage(int n) {
    // Saves the page in the static field, rebuilds the grid data for it, and raises the redraw
    // event so the cells are drawn.
    _page = n;
    this._researchListHandler.SetupMatrixData(_page);
    CoreModalControl.Instance.CallUpdateDrawEvent();
  }

  /// <summary>
  /// ページのセット
  /// </summary>
  public void OnSetPage(coreButtonEventData ev) {
    SoundManager5.Instance.PlaySystem(this._soundSetClick);
    this.SetPage(ev.buttonIndex);
  }
  /// <summary>
  /// ページの更新　前のページへ
  /// </summary>
  public void SetModeTypeR(coreButtonEventData ev) {
    // Wraps backward, so page 0 goes to 6.
    --_page;
    _page = _page >= 0 ? _page : 6;
    SoundManager5.Instance.PlaySystem(this._soundSetClick);
    this.SetPage(_page);
  }
  /// <summary>
  /// ページの更新　次のページへ
  /// </summary>
  public void SetModeTypeL(coreButtonEventData ev) {
    // Wraps forward, so page 6 goes to 0.
    ++_page;
    _page = _page <= 6 ? _page : 0;
    SoundManager5.Instance.PlaySystem(this._soundSetClick);
    this.SetPage(_page);
  }
  /// <summary>
  /// ページ情報の更新
  /// </summary>
  public void OnHelpPage(coreButtonEventData ev) {
    // The help key is "page" plus the button index; for example, index 3 reads "page3".
    StatusHandler.memoText = TextResource.Get("scene_research", "page" + ev.buttonIndex.ToString(), false);
  }
  /// <summary>
  /// ページ情報の更新
  /// </summary>
  public void OnHelpPageL(coreButtonEventData ev) {
    StatusHandler.memoText = TextResource.Get("scene_research", "help01", false);
  }
  #endregion

  #region

  /// <summary>
  /// マトリクスのレベルアップ
  /// </summary>
  public void OnLevelUp(coreButtonEventData ev) {
    // A missing cell (-1) and completed entries are ignored. Otherwise the next unit is previewed
    // and a click sound plays.
    if (ev.buttonIndex == -1) {
      return;
    }
    var setUnit = this._researchListHandler.GetData(ev.buttonIndex);
    if (setUnit.IsComp) {
      return;
    }
    var unit = setUnit.GetUnit(setUnit.level);
    if (unit != null && setUnit.open) {
      this._InfoUnitPrefab.DrawData(unit, null);
    }
    SoundManager5.Instance.PlaySystem(this._soundSetClick);

    //  確認ダイアログ
    if (GameDatas.Instance.optoinData.defaultOption.quitDialog) {
      // When the quitDialog option is set, the confirmation modal receives the index, the next
      // unit and its message. If the modal cannot be found, nothing further happens.
      var modal = CoreModalControl.Instance.GetModal("ResearchConform");
      if (modal != null) {
        modal.GetComponent<ResearchConformtControl>().SetData(ev.buttonIndex, setUnit.GetUnit(setUnit.level), TextResource.Get("scene_research", "dialog001", false));
        CoreModalControl.Instance.activeModal(modal);
      }
    } else {
      this.OnLevelUpS(ev);
    }
  }
  /// <summary>
  /// マトリクスのレベルアップ 処理
  /// </summary>
  public void OnLevelUpS(coreButtonEventData ev) {
    // The -1 and completed checks are repeated because this method can also be reached without
    // going through OnLevelUp.
    if (ev.buttonIndex != -1 && this._researchListHandler.GetData(ev.buttonIndex).IsComp == false) {
      string errmsg = this.CheckLevelUp(ev.buttonIndex);
      // CheckLevelUp returns an empty string to mean every requirement is met; any other value is
      // the message shown to the player.
      if (errmsg == string.Empty) {
        this.OnLevelUpExec(ev.buttonIndex);
      } else {
        this.dialogcontrol.QueueDialog(errmsg, null, DialogControl.Mode.Check);
      }
    }
  }
  /// <summary>
  /// マトリクスのレベルアップ 実行
  /// </summary>
  private void OnLevelUpExec(int n) {
    var setUnit = this._researchListHandler.GetData(n);
    var medalSetting = this.GetMedalSetting(setUnit);
    if (this._userData.defaultScreenSet.toAutoMedalBuy) {
      // With auto purchase on, the medal list is replaced by whatever OnCreateAutoMedalExec
      // returns, and that result is what gets deducted.
      medalSetting = this._MedallionBuyControl.OnCreateAutoMedalExec(medalSetting);
    }
    // メダルの減算処理
    for (int i = 0; i < medalSetting.Count; i += 2) {
      this._userData.forceData.medals[medalSetting[i]] -= medalSetting[i + 1];
    }
    //  リソースの減算処理
    this._userData.forceData.resource[setUnit.pay].now -= setUnit.GetPay();
    this._researchListHandler.SetLevelUp(n);
    CoreModalControl.Instance.CallUpdateDrawEvent();
  }
  /// <summary>
  /// メダル情報の取得
  /// </summary>
  private List<int> GetMedalSetting(ResearchMatrixSet m) {
    // Builds a flat list of medal id and required count, skipping slots that are -1 or need zero.
    // The list is empty when no medals are needed.
    var res = new List<int>();
    for (int i = 0; i < 3; ++i) {
      if (m.medalions[i] != -1) {
        var n = m.GetMedal(i);
        if (n > 0) {
          // 必要数ゼロは登録しない
          res.Add(m.medalions[i]);
          res.Add(n);
        }
      }
    }
    return res;
  }

  /// <summary>
  /// レベルアップ可能判定
  /// </summary>
  /// <returns>不合格の場合、理由文字列</returns>
  private string CheckLevelUp(int n) {
    var setUnit = this._researchListHandler.GetData(n);

    // 全メダル所持判定
    if (this._userData.defaultScreenSet.toAutoMedalBuy) {

      // A null result from CheckOnCreateAutoMedal fails with dialog002. When the entry pays with
      // resource 2, check[0] is added to the cost; for example, 300 + 500 requires 800 of that
      // resource.
      var check = this._MedallionBuyControl.CheckOnCreateAutoMedal(this.GetMedalSetting(setUnit));
      if (check == null) {
        return TextResource.Get("scene_research", "dialog002", false);
      }
      int pay = setUnit.pay == 2 ? (int)check[0] + setUnit.GetPay() : setUnit.GetPay();

      //  資金確認
      if (this._userData.forceData.resource[setUnit.pay].now < pay) {
        return TextResource.Get("scene_research", "dialog003", false);
      }
    } else {
      // 全メダル所持判定
      for (int i = 0; i < 3; ++i) {
        if (setUnit.medalions[i] != -1) {
          var need = setUnit.GetMedal(i);
          if (need > 0 && this._userData.forceData.medals[setUnit.medalions[i]] < need) {
            return TextResource.Get("scene_research", "dialog004", false);
          }
        }
      }

      //  資金確認
      if (this._userData.forceData.resource[setUnit.pay].now < setUnit.GetPay()) {
        return TextResource.Get("scene_research", "dialog003", false);
      }
    }
    return string.Empty;
  }

  /// <summary>
  /// 投資モーダルを開く
  /// </summary>
  public void OnInvestmentShow(coreButtonEventData ev) {
    SoundManager5.Instance.PlaySystem(this._soundSetClick);
    CoreModalControl.Instance.activeModal("Investment");
  }
  /// <summary>
  /// メダル購入モーダルを開く
  /// </summary>
  public void OnMedallionShow(coreButtonEventData ev) {
    SoundManager5.Instance.PlaySystem(this._soundSetClick);
    CoreModalControl.Instance.activeModal("MedallionBuy");
  }
  #endregion

  public class matrixDatas {
    public int right;
    public int down;
    public ResearchMatrixSet data;

    /// <summary>
    /// A -1 neighbour index means there is no cell in that direction.
    /// </summary>
    public matrixDatas() {
      this.right = -1;
      this.down = -1;
      this.data = null;
    }
  }
}

/*
 * Draws one cell of the research grid. Set stores a matrix entry and redraws it through DataDaraw,
 * which fills up to five level icons (cleared levels white, the rest gray), the level, the
 * resource cost, up to three medal requirements and the open or completed state. At the end of
 * each draw it refreshes the ResearchUnitController that Start requests. SetActive shows or hides
 * the panel and gives the button the grid index that click events report, and OnShowInfo forwards
 * the unit at that index to the ShowInfo window.
 */
using CoreSystem;
using DataSet;
using UIMod.Components;
using UIMod.Extensions;
using UIMod.Unity.Extensions;
using UnityEngine;
using UnityEngine.UI;

public class ResUnitHandler : ComponentsBase {
  #region メンバー変数
  /// <summary>
  /// The matrix entry this cell draws. It is not serialized and is assigned only through Set.
  /// </summary>
  [System.NonSerialized]
  public ResearchMatrixSet data;

  /// <summary>
  /// One icon per level slot, indexed 0–4 by DataDaraw. Each Image's name also records which image
  /// it currently holds.
  /// </summary>
  [SerializeField, SetComponent("panel/back/icons/icon{0}", 5)]
  private Image[] _icon;
  [SerializeField, SetComponent("panel/back/icons/icon{0}/job", 5)]
  private Image[] _Jobicon;
  [SerializeField, SetComponent("panel/back/comment")]
  private valueControl _comment;
  [SerializeField, SetComponent("panel/back/comp")]
  private GameObject _comp;
  [SerializeField, SetComponent("panel/back/etc/costimage")]
  private valueControl _cost;
  [SerializeField, SetComponent("panel/back/etc/level")]
  private valueControl _level;

  [SerializeField, SetComponent("panel/back/costs/cost{0}", 3)]
  private valueControl[] _status;
  [SerializeField, SetComponent("panel/back/costs/cost{0}/Text", 3)]
  private valueControl[] _costtext;

  [SerializeField, SetComponent("block")]
  private Image _block;
  [SerializeField, SetComponent("this")]
  private Button _button;
  [SerializeField, SetComponent("panel")]
  private GameObject _panel;
  [SerializeField, SetComponent("panel/back")]
  private GameObject _back;

  [SerializeField, SetComponent("this")]
  private coreButtonExpander _coreButtonExpander;

  public GameObject ShowInfo;

  private int _standby;
  #endregion
  #region ゲームシーケンス

  // Use this for initialization
  private void Start() {
    // DataDaraw calls GetComponent<ResearchUnitController>() at its end, so this component has to
    // be present before the first draw.
    this.RequireComponent<ResearchUnitController>();
  }

  // Update is called once per frame
  private void Update() {
  }
  #endregion

  /// <summary>
  /// A null argument is ignored, so the previous entry and its drawing stay in place.
  /// </summary>
  public void Set(ResearchMatrixSet d) {
    if (d != null) {
      this.data = d;
      this.DataDaraw();
    }
  }

  /// <summary>
  /// 描画処理
  /// </summary>
  public void DataDaraw() {
    // The block tint is reset on every call, even with no data. Completed entries get a different
    // tint further down.
    this._block.color = new Color(1, 1, 1, 0.5f);
    if (this.data == null) {
      return;
    }
    // Slot i is shown only below levelmax and is white only below level. For example, levelmax 3
    // and level 1 give slot 0 white, slots 1–2 gray and slots 3–4 hidden.
    for (int i = 0; i < 5; ++i) {
      if (i < this.data.levelmax) {
        // とりあえず名前判定でマッチしなかったら画像再読み込み
        if (this._icon[i].name != this.GetImageName(this.data, i)) {
          // Loading happens only when the expected image name differs from the cached one. Setting
          // the Image's name afterwards keeps later redraws from loading the same sprite and job
          // icon again.
          this._icon[i].sprite = this.GetImageFile(data, i);
          this._icon[i].name = this.GetImageName(this.data, i);

          var unit = this.data.GetUnit(i);
          if (unit != null) {
            this._Jobicon[i].sprite = BinaryLoad.Load<Sprite>(ExValue.jobImage[unit.job]);
          }
        }
        this._icon[i].gameObject.SetActive(true);
        if (i < this.data.level) {
          // クリア済みはデフォ表示
          this._icon[i].color = Color.white;
        } else {
          // ここから全部グレー
          this._icon[i].color = Color.gray;
        }
      } else {
        this._icon[i].gameObject.SetActive(false);
      }
    }

    this._level.value1 = this.data.level;
    this._comp.SetActive(this.data.IsComp);
    if (this.data.IsComp) {
      // 完成
      this._comment.text = string.Empty;
      // A completed entry shows a cost of 0, but the icon still shows which resource type it uses.
      this._cost.value1 = 0;
      this._cost.SetImage(ExValue.resourceImage[this.data.pay]);
      for (int i = 0; i < 3; ++i) {
        this._status[i].gameObject.SetActive(false);
      }
    } else {
      // 進行中
      this._comment.text = this.data.comment;
      this._cost.value1 = this.data.GetPay();
      this._cost.SetImage(ExValue.resourceImage[this.data.pay]);

      for (int i = 0; i < 3; ++i) {
        // A medal id of -1 marks an unused slot. A slot is also hidden when the required count n
        // is zero or less.
        if (this.data.medalions[i] != -1) {
          var n = this.data.GetMedal(i);
          if (n > 0) {
            this._status[i].value1 = n;
            this._costtext[i].text = string.Empty;
            // A mode-suffixed generic medal key and a symbol-specific key are both passed to
            // LoadSpriteMultiple.
            string keyE = "medalion_" + TextResource.mode;
            string keyC = "medalion_" + this._userData.medalData[this.data.medalions[i]].symbol + "_" + TextResource.mode;
            this._status[i].targetImage.sprite = BinaryLoad.LoadSpriteMultiple(keyE, keyC);
            // 自動メダル購入を考慮した表示
            var check = this._userData.defaultScreenSet.toAutoMedalBuy ? 0 : n;

            this._status[i].targetImage.color = this._userData.forceData.medals[this.data.medalions[i]] >= check ? Color.white : Color.red;
          }
          this._status[i].gameObject.SetActive(n > 0);
        } else {
          this._status[i].gameObject.SetActive(false);
        }
      }
    }

    // A closed entry shows the block overlay, hides the back panel, and has clicks disabled a few
    // lines below.
    this._block.enabled = !this.data.open;
    this._back.SetActive(this.data.open);

    // 完成状態は色を変えて表示
    if (this.data.IsComp) {
      this._block.color = new Color(0, 0.5f, 1, 0.5f);
    }

    this._coreButtonExpander.enableClick = this.data.open;

    this.GetComponent<ResearchUnitController>().SafeUpdateView();
  }

  /// <summary>
  /// The grid index n is stored as the button index. A hidden cell gets -1, the value
  /// ResearchControl's click handlers ignore.
  /// </summary>
  public void SetActive(bool b, int n) {
    this._panel.SetActive(b);
    if (b) {
      this._coreButtonExpander.buttonIndex = n;
    } else {
      this._coreButtonExpander.buttonIndex = -1;
    }
  }

  /// <summary>
  /// Returns the same name that GetImageFile loads, so the two stay paired for the cache check in
  /// DataDaraw. An opened slot uses the unit's image1[4]; otherwise the entry's openimage[1] is
  /// used.
  /// </summary>
  public string GetImageName(ResearchMatrixSet d, int i) {
    if (d.opendata[i] != -1) {
      return d.GetUnit(i).image1[4];
    }
    return d.openimage[1];
  }
  public Sprite GetImageFile(ResearchMatrixSet d, int i) {
    if (d.opendata[i] != -1) {
      UnitData unit = d.GetUnit(i);
      return BinaryLoad.LoadSpriteMultiple("ics", unit.image1[4]);
    }
    return BinaryLoad.Load<Sprite>(d.openimage[1]);
  }

  /// <summary>
  /// 情報ウインドウに転送する
  /// </summary>
  /// <param name="e"></param>
  public void OnShowInfo(coreButtonEventData e) {
    // Does nothing without data or a ShowInfo target. The unit sent is the one at the event's
    // button index.
    if (this.data != null && this.ShowInfo != null) {
      this.ShowInfo.GetComponent<IShowInfo>().InfomationDrawData(this.data.GetUnit(e.buttonIndex));
    }
  }

  public void ReSet() {

  }

  /// <summary>
  /// Passing true shows the block overlay and disables the button expander; passing false does the
  /// reverse.
  /// </summary>
  public void SetEnable(bool b) {
    this._block.enabled = b;
    this._coreButtonExpander.enabled = !b;
  }
}

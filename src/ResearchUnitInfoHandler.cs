/*
 * Shows a unit's detail panel above a message line, and DrawData() with no arguments redraws the
 * last unit and message. With a unit, it chooses a script line by loyalty band, fills name,
 * comment, portrait, divine icons and job, and sets the height to 600. Without a unit, the panel
 * is hidden and the height drops to 150. The message text is set in both cases.
 */
using CoreSystem;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

public class ResearchUnitInfoHandler : ComponentsBase {
  #region メンバー変数
  [SerializeField, SetComponent("unitpanel/Text/Script")]
  private valueControl _spri;
  [SerializeField, SetComponent("unitpanel/Text/Comment")]
  private valueControl _com;
  [SerializeField, SetComponent("unitpanel/Mask/Image")]
  private Image _unitImage;
  [SerializeField, SetComponent("unitpanel/Name/Divine{0}", 2)]
  private Image[] _divine;
  [SerializeField, SetComponent("unitpanel/Name/Job")]
  private Image _job;
  [SerializeField, SetComponent("unitpanel/Name")]
  private valueControl _Name;

  [SerializeField, SetComponent("Text2")]
  private valueControl _Text2;
  [SerializeField, SetComponent("unitpanel")]
  private GameObject _unitpanel;

  private UnitData _data;
  private string _mes;

  #endregion
  #region ゲームシーケンス

  // Use this for initialization
  void Start() {
  }

  // Update is called once per frame
  void Update() {
  }
  #endregion

  public void DrawData() {
    this.DrawData(this._data, this._mes);
  }

  public void DrawData(UnitData u, string s) {
    this._data = u;
    this._mes = s;
    if (this._data != null) {
      this._data.GetStatus();

      #region 会話部初期化
      // Loyalty falls into five bands, 0 to 4, passed to TextResource.iMode. For example, loyalty
      // 400 is in band 2 (below 550).
      if (this._data.loyalty < 150) {
        // 親密度150まで
        this._spri.text = this._data.script[TextResource.iMode(0, 5)];
      } else if (this._data.loyalty < 350) {
        // 親密度350まで
        this._spri.text = this._data.script[TextResource.iMode(1, 5)];
      } else if (this._data.loyalty < 550) {
        // 親密度550まで
        this._spri.text = this._data.script[TextResource.iMode(2, 5)];
      } else if (this._data.loyalty < 750) {
        // 親密度750まで
        this._spri.text = this._data.script[TextResource.iMode(3, 5)];
      } else {
        // 親密度750以上
        this._spri.text = this._data.script[TextResource.iMode(4, 5)];
      }
      #endregion

      this._Name.text = this._data.unique;

      // Semicolons are removed from the comment before it is displayed.
      this._com.text = this._data.comment.Replace(";", string.Empty);
      this._unitImage.sprite = BinaryLoad.Load<Sprite>(_data.image1[0]);


      for (int i = 0; i < 2; ++i) {
        // A divine value of -1 hides that slot's icon.
        if (this._data.divine[i] != -1) {
          this._divine[i].sprite = BinaryLoad.Load<Sprite>(ExValue.divineImage[this._data.divine[i]]);
          this._divine[i].gameObject.SetActive(true);
        } else {
          this._divine[i].gameObject.SetActive(false);
        }

      }
      this._job.sprite = BinaryLoad.Load<Sprite>(ExValue.jobImage[this._data.job]);
      // The height depends on whether the unit panel is visible.
      var size = this.GetComponent<RectTransform>().sizeDelta;
      size.y = 600f;
      this.GetComponent<RectTransform>().sizeDelta = size;
      this._unitpanel.SetActive(true);
    } else {
      var size = this.GetComponent<RectTransform>().sizeDelta;
      size.y = 150f;
      this.GetComponent<RectTransform>().sizeDelta = size;
      this._unitpanel.SetActive(false);
    }
    this._Text2.text = this._mes;
  }
}

/*
 * Fills the detail panel for one save slot from a SaveLoadAttach record. With no record it shows
 * placeholder date, time and title, a black snapshot and a hidden detail panel. With a record it
 * reads the values array by fixed index into the stage, turn, clear, difficulty, resource, law,
 * chaos, ruin, mission and memo widgets, sets the two overlay images, and decodes the stored
 * snapshot bytes into a sprite.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSystem;
using TMPro;

//*********************************************************************************
// 保存データ画面のハンドラ
//*********************************************************************************
public class SaveloadInfoHandler : ComponentsBase {

    [SerializeField, SetComponent("TextIndex")] private valueControl TextIndex;
    [SerializeField, SetComponent("TextDate")] private valueControl TextDate;
    [SerializeField, SetComponent("TextTime")] private valueControl TextTime;
    [SerializeField, SetComponent("TextTitle")] private valueControl TextTitle;
    [SerializeField, SetComponent("panel/TextMemo")] private valueControl TextMemo;
    [SerializeField, SetComponent("SnapImage")] private Image SnapImage;
    [SerializeField, SetComponent("panel/Stage")] private valueControl _Stage;
    [SerializeField, SetComponent("panel/Turn")] private valueControl _Turn;
    [SerializeField, SetComponent("panel/Turn/day{0}", 2)] private GameObject[] _Day;
    [SerializeField, SetComponent("panel/Turn/week{0}", 6)] private GameObject[] _week;
    [SerializeField, SetComponent("panel/Clear")] private valueControl _Clear;
    [SerializeField, SetComponent("panel/Def")] private valueControl _Def;
    /// <summary>
    /// Four resource widgets, filled in order from values[6] through values[9].
    /// </summary>
    [SerializeField, SetComponent("panel/resource{0}", 4)] private valueControl[] _resource;
    [SerializeField, SetComponent("panel/law")] private valueControl _law;
    [SerializeField, SetComponent("panel/chaos")] private valueControl _chaos;
    [SerializeField, SetComponent("panel/ruin")] private valueControl _ruin;
    [SerializeField, SetComponent("panel/missionText")] private valueControl _missionText;
    [SerializeField, SetComponent("panel")] private GameObject _panel;

    /// <summary>
    /// Set to the slot number on every DataDraw call.
    /// </summary>
    private int m_number;
    [SerializeField] private Image _r18mode;
    [SerializeField] private Image _masks;

    public void Hide() {

    }


    public void DataDraw(int n, GameDatas.SaveLoadAttach md, bool nw) {

        m_number = n;
        // Slot 0 is labelled "Quick Save" on a single line here.
        TextIndex.text = (m_number != 0) ? string.Format("No. {0}", m_number) : "Quick Save";

        if (md == null) {
            // データなし
            TextDate.text = "----/--/-- --:--:--";
            TextTime.text = "-:--:--";
            TextMemo.text = string.Empty;
            TextTitle.color = Color.gray;
            TextTitle.text = TextResource.Get("system_saveload", "nosave");
            SnapImage.color = Color.black;
            SnapImage.sprite = null;
            _panel.SetActive(false);
        } else {
            // データあり
            TextDate.text = string.Format("{0}", md.datas.saveTime);

            System.TimeSpan time = new System.TimeSpan(md.datas.playTime);
            // playTime is taken as ticks, and days are folded into hours: 90 minutes shows as
            // "1:30:00", and 1 day 2 h as "26:00:00".
            TextTime.text = string.Format("{0}:{1:00}:{2:00}", (time.Days * 24 + time.Hours), time.Minutes, time.Seconds);
            TextTitle.color = Color.white;

            TextTitle.text = string.Format("{0}", md.datas.name);

            // Each entry must hold the boxed type cast here, or the cast throws
            // InvalidCastException. Entry 0 is shown one higher.
            _Stage.value1 = ((int)md.datas.values[0]) + 1;
            _Turn.value1 = ((int)md.datas.values[1]);
            foreach (var j in _week) {
                j.SetActive(false);
            }
            // values[15] must lie in 0 to 5 to index the six _week objects; all are hidden first
            // so only one stays visible.
            _week[((int)md.datas.values[15])].SetActive(true);
            _Day[0].SetActive((bool)md.datas.values[2]);
            _Day[1].SetActive(!(bool)md.datas.values[2]);
            _Clear.value1 = ((int)md.datas.values[3]);
            _Def.text = (string)md.datas.values[4];
            // The star is repeated once per count: 3 gives "★★★", and zero or a negative count
            // adds none.
            for (int i = 0; i<(int)md.datas.values[5]; i++) {
                _Def.text += "★";
            }
            _resource[0].value1 = ((int)md.datas.values[6]);
            _resource[1].value1 = ((int)md.datas.values[7]);
            _resource[2].value1 = ((int)md.datas.values[8]);
            _resource[3].value1 = ((int)md.datas.values[9]);
            // Entries 10 to 12 feed law, chaos and ruin; entry 13 is the mission text and entry 14
            // the memo.
            _law.value1 = ((int)md.datas.values[10]);
            _chaos.value1 = ((int)md.datas.values[11]);
            _ruin.value1 = ((int)md.datas.values[12]);
            _missionText.text = (string)md.datas.values[13];
            TextMemo.text = (string)md.datas.values[14];
            _r18mode.enabled = false;
            // Hidden by default; shown only when entry 17 exists and equals 0.
            if (md.datas.values[17] != null){
                _r18mode.enabled = (int)md.datas.values[17] == 0;
            }
            _masks.enabled = false;
            if (md.datas.values[16] != null){
                // values[16] is one-based: 1 loads MasksImage[0], while 0 or a missing entry keeps
                // the mask hidden.
                var n2 = (int)md.datas.values[16];
                if (n2 > 0){
                    _masks.enabled = true;
                    _masks.sprite = Resources.Load<Sprite>(ExValue.MasksImage[n2-1]);
                }
            }

            if (md.image != null && md.image.Length != 0) {
                // The stored bytes are decoded into a new texture through LoadImage. A 320x180
                // region of it becomes the sprite, pivoted at the bottom-left; with no bytes the
                // snapshot is cleared to black.
                Texture2D t2d = new Texture2D(320, 180);
                t2d.LoadImage(md.image);
                SnapImage.sprite = Sprite.Create(t2d, new Rect(0, 0, 320, 180), Vector2.zero);
                SnapImage.color = Color.white;
            } else {
                SnapImage.sprite = null;
                SnapImage.color = Color.black;

            }
            // The detail panel is shown only on the filled branch.
            _panel.SetActive(true);
        }
    }

}

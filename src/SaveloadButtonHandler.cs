/*
 * Fills one save slot button from a SaveLoadAttach record. DataDraw either resets the button to
 * its empty look through DataDrawInit, or writes the slot label, save time, play time, title,
 * stage, turn, clear and difficulty widgets, the optional overlay images and a snapshot sprite
 * decoded from the stored image bytes. The delete button, when one is assigned, is shown only for
 * slots that hold data.
 */
using UnityEngine;
using UnityEngine.Events;
using CoreSystem;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

//*********************************************************************************
// 保存データボタンのハンドラ
//*********************************************************************************
public class SaveloadButtonHandler : ComponentsBase
{

    [SerializeField, SetComponent("TextIndex")] private valueControl _TextIndex;
    [SerializeField, SetComponent("TextTitle")] private valueControl _TextTitle;
    [SerializeField, SetComponent("panel/TextDate")] private valueControl _TextDate;
    [SerializeField, SetComponent("panel/TextTime")] private valueControl _TextTime;
    [SerializeField, SetComponent("NewImage")] private Image _NewImage;
    [SerializeField, SetComponent("Image")] private Image _SnapImage;
    [SerializeField, SetComponent("DeleteButton")] private GameObject _DeleteButton;
    [SerializeField, SetComponent("panel/Stage")] private valueControl _Stage;
    [SerializeField, SetComponent("panel/Turn")] private valueControl _Turn;
    /// <summary>
    /// Exactly one of the two _Day objects is active, chosen by the boolean at values[2]. The six
    /// _week objects are all hidden, then the one at index values[15] is shown.
    /// </summary>
    [SerializeField, SetComponent("panel/Turn/day{0}", 2)] private GameObject[] _Day;
    [SerializeField, SetComponent("panel/Turn/week{0}", 6)] private GameObject[] _week;
    [SerializeField, SetComponent("panel/Clear")] private valueControl _Clear;
    [SerializeField, SetComponent("panel/Def")] private valueControl _Def;
    [SerializeField, CheckComponent("panel")] private GameObject _panel;
    /// <summary>
    /// These two images are assigned in the inspector rather than found by child path like the
    /// fields above.
    /// </summary>
    [SerializeField] private Image _r18mode;
    [SerializeField] private Image _masks;

    /// <summary>
    /// Set to the slot number on every DataDraw call.
    /// </summary>
    private int m_number;

    public void Hide()
    {
    }


    /// <summary>
    /// データの初期描画
    /// </summary>
    /// <param name="n">登録番号</param>
    public void DataDrawInit(int n)
    {
        // Slot 0 is labelled as quick save on two lines; any other number shows as "No. n".
        _TextIndex.text = (n != 0) ? string.Format("No. {0}", n) : "Quick\nSave";
        _TextTitle.color = Color.gray;
        _TextTitle.text = TextResource.Get("system_saveload", "nosave");
        _NewImage.enabled = false;
        _SnapImage.color = Color.black;
        _SnapImage.sprite = null;
    }


    /// <summary>
    /// データの表示
    /// </summary>
    /// <param name="n">登録番号</param>
    /// <param name="md">データ</param>
    /// <param name="nw">新しいか</param>
    /// <param name="t">ドロー形式</param>
    public void DataDraw(int n, GameDatas.SaveLoadAttach md, bool nw, SaveLoadControl.ModeType t)
    {
        // Becomes true only on the filled branch, so the delete button is shown only for slots
        // that hold data.
        bool d = false;

        m_number = n;

        if (md == null)
        {
            // An empty slot gets the placeholder look and has its detail panel hidden.
            DataDrawInit(m_number);
            _panel.SetActive(false);
        }
        else
        {
            _TextIndex.text = (m_number != 0) ? string.Format("No. {0}", m_number) : "Quick\nSave";
            _TextDate.text = string.Format("{0}", md.datas.saveTime);
            System.TimeSpan time = new System.TimeSpan(md.datas.playTime);
            // playTime is taken as ticks, and the hour field folds days in: 1 day, 2 h, 5 min, 7 s
            // is shown as "26:05:07".
            _TextTime.text = string.Format("{0}:{1:00}:{2:00}", (time.Days * 24 + time.Hours), time.Minutes, time.Seconds);
            _TextTitle.color = Color.white;
            _TextTitle.text = string.Format("{0}", md.datas.name);
            _NewImage.enabled = nw;

            // Each values entry must hold the boxed type cast here, or the cast throws
            // InvalidCastException. Entry 0 is shown one higher: a stored 0 displays as 1.
            _Stage.value1 = ((int)md.datas.values[0]) + 1;
            _Turn.value1 = ((int)md.datas.values[1]);
            foreach (var j in _week)
            {
                j.SetActive(false);
            }
            // values[15] must lie in 0 to 5 to index the six _week objects.
            _week[((int)md.datas.values[15])].SetActive(true);
            _Day[0].SetActive((bool)md.datas.values[2]);
            _Day[1].SetActive(!(bool)md.datas.values[2]);
            _Clear.value1 = ((int)md.datas.values[3]);
            _Def.text = (string)md.datas.values[4];
            // A positive count at values[5] is appended once as a number: 3 gives "★3".
            if ((int)md.datas.values[5] > 0)
            {
                _Def.text += string.Format("★{0}", (int)md.datas.values[5]);
            }
            // Hidden by default; shown only when entry 17 exists and equals 0.
            _r18mode.enabled = false;
            if (md.datas.values[17] != null){
                _r18mode.enabled = (int)md.datas.values[17] == 0;
            }

            _masks.enabled = false;
            if (md.datas.values[16] != null){
                var n2 = (int)md.datas.values[16];
                // values[16] is one-based: 1 loads MasksImage[0], while 0 or a missing entry
                // leaves the mask hidden.
                if (n2 > 0){
                    _masks.enabled = true;
                    _masks.sprite = Resources.Load<Sprite>(ExValue.MasksImage[n2-1]);
                }
            }

            if (md.image != null && md.image.Length != 0){
                // The stored bytes are decoded into a new texture through LoadImage. A 320x180
                // region of it becomes the sprite, with its pivot at the bottom-left corner.
                Texture2D t2d = new Texture2D(320, 180);
                t2d.LoadImage(md.image);
                _SnapImage.sprite = Sprite.Create(t2d, new Rect(0, 0, 320, 180), Vector2.zero);
                _SnapImage.color = Color.white;
            }else{
                _SnapImage.sprite = null;
                _SnapImage.color = Color.black;
            }

            d = true;
            _panel.SetActive(true);
        }

        // The delete button is optional on this prefab, so it is toggled only when assigned.
        if (null != _DeleteButton)
        {
            _DeleteButton.SetActive(d);
        }
    }
}

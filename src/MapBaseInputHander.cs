/*
 * Keeps a screen-space label over one map base. Set fills the name, flag, headquarters mark,
 * commander icons and total troop strength from the base data and enemy divisions. Update calls
 * OnUpdatePositionInput every frame to move, size and fade the label from the base's projected
 * position and the main camera's height. Positioning does nothing until Set has stored the
 * MainMapBase it depends on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class MapBaseInputHander : ComponentsBase
{

    /// <summary>
    /// 名前
    /// </summary>
    [SerializeField, SetComponent("Image/Text")]
    private Text m_Text;

    /// <summary>
    /// 本拠地かどうか
    /// </summary>
    [SerializeField, SetComponent("Image/Head")]
    private GameObject _Head;

    /// <summary>
    /// 指揮官
    /// </summary>
    [SerializeField, SetComponent("icons/ic{0}",10)]
    private Image[] m_Ic;

    /// <summary>
    /// 旗
    /// </summary>
    [SerializeField, SetComponent("Image/Flag")]
    private Image _Flag;

    /// <summary>
    /// 兵力
    /// </summary>
    [SerializeField, SetComponent("Image/HpText")]
    private CoreSystem.valueControl _HpText;

    /// <summary>
    /// 赤バー
    /// </summary>
    [SerializeField, SetComponent("Image/red")]
    private Image _red;

    [SerializeField]
    private int _index;
 
    private MainMapBase _mainMapBase;

    private void Start() {
    }

    private void Update()
    {
        OnUpdatePositionInput();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="m"></param>
    /// <param name="mp"></param>
    public void Set(MainMapBase m,DataSet.MapBaseDataSet mp) {
        
        _index = mp.id;
        _mainMapBase = m;
        m_Text.text = mp.name;
        _Head.SetActive(mp.head);
        _Flag.sprite= BinaryLoad.LoadSpriteMultiple("ui_icon_flags",ExValue.flagImage[mp.dominion]);
        int sumHp = 0;
        for(int i = 0; i < 10; i++)
        {
            // Each of the ten corps entries is looked up by index among enemy divisions only, so
            // mp.corps needs at least ten entries. An unmatched entry hides its icon.
            DataSet.DivisionData dvdD = _userData .Divisions.enemy .Find(a => { return a.index == mp.corps[i]; });
            if (dvdD != null)
            {
                m_Ic[i].sprite = BinaryLoad.LoadSpriteMultiple ("ics", dvdD.GetLeaderImage() );
                foreach (var unit in dvdD.unit)
                    if (unit != null) sumHp += unit.hp.now;
            }
            // sumHp accumulates across all ten slots, so the text left after the loop shows the
            // total hp of every unit found. A total of 0 hides it.
            if (sumHp == 0) _HpText.gameObject.SetActive(false);
            else { _HpText.gameObject.SetActive(true); _HpText.value1 = sumHp; }

            m_Ic[i].gameObject.SetActive(dvdD != null);
        }
        //攻撃できるかどうか
        if (mp.IsDominionPlayerToEnamy())
        {
            _red.enabled = true;
            // Bases that pass IsDominionPlayerToEnamy get a red bar that fades to transparent over
            // one second in an endless loop. Otherwise the tween is killed and the bar hidden.
            _red.DOFade(0, 1f).SetEase(Ease.Linear).SetLoops(-1);
        }
        else
        {
            _red.DOKill();
            _red.enabled = false;
        }
    }


    /// <summary>
    /// ポインターの位置を返す
    /// </summary>
    /// <returns></returns>
    public Vector3 GetPointerPosiotion()
    {
        return _mainMapBase.transform .position ;
    }

    /// <summary>
    /// ポインタ位置をXZ座標で返す
    /// </summary>
    /// <returns></returns>
    public Vector2 GetPointerPosiotion2()
    {
        Vector3 v = _mainMapBase.transform.position;
        return new Vector2(v.x, v.z);
    }

    private Vector3 _updateVector = Vector3.zero;


    /// <summary>
    /// 常時呼ばれる
    /// </summary>
    public void OnUpdatePositionInput()
    {
        if (_mainMapBase != null)
        {
            Vector3 r = _mainMapBase.GetScreenPosition(_index);
            //Screen座標から実画面変換
            r.x = Screen.width  * (r.x /1280.0f);
            r.y = Screen.height *  (r.y / 720.0f);

            transform.position = r;

            // Depth z maps to a size factor of 0 at 300 and 1 at 75, clamped to at least 0.2. For
            // example, z 187.5 gives 0.5 and a 75x100 label.
            float sumAngle = Mathf.InverseLerp(300, 75, r.z);
            sumAngle= Mathf.Clamp(sumAngle, 0.2f, 1.0f);
            GetComponent<RectTransform>().sizeDelta = new Vector3(150 * sumAngle, 200 * sumAngle);

            CanvasGroup st = GetComponent<CanvasGroup>();
            float sts = Camera.main.transform.position.y;
            // Below a camera height of 150 the label fades in between 100 and 120. From 150 up it
            // fades out between 300 and 400, so a height of 350 gives alpha 0.5.
            if (sts < 150) st.alpha = Mathf.InverseLerp(100, 120, sts);
            else st.alpha = Mathf.InverseLerp(400, 300, sts);

                
        }
    }
}

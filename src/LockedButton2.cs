using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// 出撃区域ボタン状態
/// 
/// </summary>
[DisallowMultipleComponent]
[RequireComponent(typeof(Button))]
[RequireComponent(typeof(CanvasGroup))]
public class LockedButton2 : MonoBehaviour
{
    /// <summary>
    /// 無効化表示
    /// </summary>
    public bool islocked;
    /// <summary>
    /// 色彩制限表示
    /// </summary>
    public bool iscolored;

    /// <summary>
    /// ボタンの対象
    /// </summary>
    [SerializeField]
    private Button _ButtonTarget;
    /// <summary>
    /// ロックされていれば、表示するやつ彩度落とす用
    /// </summary>
    [SerializeField]
    private GameObject _LockedImage;
    /// <summary>
    /// テキスト
    /// </summary>
    [SerializeField]
    private Text _label;

    /// <summary>
    /// Exposes the serialized target button for callers.
    /// </summary>
    public Button ButtonTarget { get { return _ButtonTarget; } }

    public string label
    {
        get { return this._label.text; }
        set { this._label.text = value; }
    }

    public bool buttonEnabled
    {
        // As with LockedButton, true means locked rather than enabled.
        get { return this.islocked; }
        set
        {
            SetButton(value);
        }
    }

    public bool activeSelf
    {
        // This is the object's own active flag, not whether it is active in the hierarchy.
        get { return this.gameObject.activeSelf; }
    }


    // Use this for initialization
    void Start()
    {
        // Applies the inspector value so the lock image and the button match it from the start.
        SetButton(islocked);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// ボタンを押せるようにします
    /// </summary>
    /// <param name="b"></param>
    public void SetButton(bool b)
    {
        islocked = b;
        if (_LockedImage != null)
        {
            _LockedImage.SetActive(islocked);
        }
        // The button is toggled whenever a target button is assigned.
        if (this._ButtonTarget != null)
        {
            this._ButtonTarget.enabled = !islocked;
        }
    }
    /// <summary>
    /// 彩度調整
    /// 
    /// これオーバーライド処理なので情報反転
    /// </summary>
    /// <param name="b"></param>
    public void SetColorLock(bool b)
    {
        this.iscolored = b;
        if( this._ButtonTarget != null)
        {
            if (b)
            {
                // Half alpha dims the button. The CanvasGroup is read from the target button, not
                // from this object, so the target needs one as well.
                this._ButtonTarget.GetComponent<CanvasGroup>().alpha = 0.5f;
            }
            else
            {
                this._ButtonTarget.GetComponent<CanvasGroup>().alpha = 1.0f;
            }
        }

    }

    public void SetActive(bool b)
    {
        this.gameObject.SetActive(b);
    }
}

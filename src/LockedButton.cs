using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 
/// 出撃区域ボタン状態
/// 
/// </summary>
[DisallowMultipleComponent]
public class LockedButton : MonoBehaviour {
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
	/// サイドバーの色を塗りつぶす用
	/// </summary>
	[SerializeField]
	private GameObject _LockedColor;
	/// <summary>
	/// テキスト
	/// </summary>
	[SerializeField]
	private Text _text;

    public string text {
        get { return this._text.text; }
        set { this._text.text = value; }
    }
	public bool interactable {
		// Returns the lock flag, so true means the button cannot be pressed. Assigning true locks
		// it.
		get { return this.islocked; }
		set
        {
            SetButton(value);	
        }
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
            // The lock image is shown exactly while the button is locked.
            _LockedImage.SetActive(islocked);
        }
        if (_ButtonTarget != null)
        {
            // Only the Button component is disabled, which blocks clicks. The object stays
            // visible.
            _ButtonTarget.enabled = !islocked;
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
        iscolored = b;
        if ( _LockedColor != null )
        {
            // The color overlay follows the flag directly. A missing reference is skipped without
            // error.
            _LockedColor.SetActive(iscolored);
        }
    }

    public void SetActive(bool b)
    {
        this.gameObject.SetActive(b);
    }
}

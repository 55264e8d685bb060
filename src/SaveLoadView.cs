/*
 * Runs the save and load screen. Scenario cues reach OnExecCue, which opens or closes the screen,
 * sets the title, button label and icon for the mode chosen earlier through SetInit, and animates
 * the panel in or out. Eleven list buttons show slot 0 plus the ten slots of the current page in
 * GameDatas, and OnPageMove redraws them through DrawUpdate. SetExecButtom and SetInfoPanel
 * respond to a chosen slot. Update keeps the play-time text running while the panel is active, and
 * a screenshot can be taken before the panel appears and is exposed through shot.
 */
using CoreSystem;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// セーブ・ロードビュー
/// </summary>
public class SaveLoadView : ViewBase
{
	[SerializeField]
	[SetComponent("this")]
	private SaveLoadControl m_saveLoadControl;
	[SerializeField]
	private SaveloadInfoHandler m_saveloadInfoHandler;


	//	 スナップ写真を撮る時のフラグ
	private bool m_snapEnable;
	/// <summary>
	/// Element 0 is the slot-0 row and elements 1 to 10 are the page rows; DrawUpdate and OnExecCue
	/// index up to 10, so eleven entries are required.
	/// </summary>
	[SerializeField]
	[SetComponent("Panel/ListPanel/saveload_{0}", 11)]
	private GameObject[] m_pageButtons;

	/// <summary>
	/// セーブ・ロードページの配列
	/// </summary>
	public GameObject[] pageButtons
	{
		get
		{
			return m_pageButtons;
		}
	}

	/// <summary>
	/// Null until snapScreen has run; after that it holds the most recent capture, replaced on each
	/// call.
	/// </summary>
	public Texture2D shot
	{
		get
		{
			return m_shot;
		}
	}

	[SerializeField]
	[SetComponent("Panel")]
	private GameObject m_Panel;
    // 総プレイ時間のテキスト
    [SerializeField]
    [SetComponent("Panel/ButtonPanel/NowPlayTimes")]
    private Text m_playTimeText;

	[SerializeField]
	[SetComponent("Panel/ButtonPanel/TitleTextImage/TitleText")]
	private GameObject m_titleText;

	[SerializeField]
	[SetComponent("Panel/ButtonPanel/LoadImage")]
	private GameObject m_LoadImage;

	[SerializeField]
	[SetComponent("Panel/ButtonPanel/SaveImage")]
	private GameObject m_SaveImage;

	[SerializeField]
	[SetComponent("Panel/ButtonPanel/Tab")]
	private ToggleGroup m_pageButton;

    // 実行とかの有効について
    [SerializeField]
    [SetComponent("Panel/ButtonPanel/ButtonExec")]
    private GameObject m_ExecButtom;
    [SerializeField]
    [SetComponent("Panel/ButtonPanel/ButtonDel")]
    private GameObject m_DelButtom;

    // スナップ用の写真
    private Texture2D m_shot;

	// セーブなのかロードなのか
	private SaveLoadControl.ModeType m_mode;

	[SerializeField]
	[SetComponent("Panel/ListPanel/selectedAw")]
	private GameObject m_selectedAw;

    // セーブデータ
    private GameDatas.SaveLoadAttach[] dataList
    {
        // Each read goes back to GameDatas.Instance, so nothing is cached here; the index is the
        // slot number and null marks an empty slot.
        get { return GameDatas.Instance.savedataList; }
    }

    public override void ResetControlComponents() 
	{
		SetControlComponents();
	}

	public override void SetControlComponents()
	{
	}

	// Use this for initialization
	void Awake()
	{
		// Starts hidden so the first "open" cue begins from an inactive panel.
		this.isShow = false;
		m_Panel.SetActive(false);
	}
	
	// Use this for initialization
	void Start()
	{
		// Clears every tab so that only the one OnPageMove later switches on ends up selected.
		Toggle[] toggles = m_pageButton.GetComponentsInChildren<Toggle>();
		foreach (Toggle t in toggles)
		{
			t.isOn = false;
		}
	}

	// Update is called once per frame
	void Update()
	{

        // The play time is only recomputed while the panel is visible.
        if (m_Panel.gameObject.activeSelf)
        {
            // 今のプレイ時間
            long nowTicks = System.DateTime.Now.Ticks
            - GameDatas.Instance.startPlayTimes.Ticks
            + GameDatas.Instance.gamePlayTimes;
            // Elapsed time is the current session (now minus startPlayTimes) plus the stored
            // gamePlayTimes total, all in ticks.
            System.TimeSpan span = new System.TimeSpan(nowTicks);

            // Days*24+Hours gives total hours, so 1 day 2 h 3 min 4 s shows as 26:03:04 rather
            // than wrapping at 24 hours.
            m_playTimeText.text = string.Format(
                "{0}:{1:00}:{2:00}",
                span.Days * 24 + span.Hours, span.Minutes, span.Seconds
            );
        }
    }

    /// <summary>
    /// 実行などの操作が
    /// </summary>
    /// <param name="i"></param>
    public void SetExecButtom(int i, int n)
    {
        // When i is 0, execute is enabled only in Load mode with data in slot n, so Save never
        // enables it there; for any other i, Save always enables it and Load needs data.
        bool isExec = false;
        bool isDel = false;
        /// セーブかロードで処理があるボタンが違う
        if (i == 0)
        {
            if (m_mode == SaveLoadControl.ModeType.Load && dataList[n] != null)
            {
                isExec = true;
            }
        }
        else
        {
            if (m_mode == SaveLoadControl.ModeType.Load && dataList[n] != null)
            {
                isExec = true;
            }
            else if (m_mode == SaveLoadControl.ModeType.Save)
            {
                isExec = true;
            }
        }

        // del/execの表示について
        if (dataList[n] != null)
        {
            // Delete follows only whether slot n holds data, whatever the mode or row.
            isDel = true;
        }



        // Each button is disabled and also stops catching raycasts, so a disabled button cannot
        // take pointer clicks.
        if (m_ExecButtom != null)
        {
            m_ExecButtom.GetComponent<Button>().interactable = isExec;
            m_ExecButtom.GetComponent<Image>().raycastTarget = isExec;
        }

        // 削除する物があったら
            if (m_DelButtom != null)
            {
                m_DelButtom.GetComponent<Button>().interactable = isDel;
                m_DelButtom.GetComponent<Image>().raycastTarget = isDel;
            }

    }

    // 情報のセット用
    public void SetInfoPanel(int n)
    {
        // -1 means no selection and draws an empty info panel for index 0.
        if (n == -1)
        {
            m_saveloadInfoHandler.DataDraw(0, null, false);
        }
        else
        {
            m_saveloadInfoHandler.DataDraw(n, dataList[n], false);
        }
    }
        
    /// <summary>
    /// セーブ・ロード画面の表示フラグを変更
    /// </summary>
    /// <param name="b">表示するかしないか</param>
    public void SetPanelActive(bool b)
	{
		m_Panel.SetActive(b);
	}

	public void SetSnapEnable(bool b)
	{
		m_snapEnable = b;
	}

	public void SnapScreenCall()
	{
		// Captures whatever is on screen at the end of this frame, independently of the panel's
		// state.
		StartCoroutine(snapScreen());
	}

    // 表示するときのモーション
    IEnumerator ShowMotion()
    {
        // フラグの着火
        this.isShow = true;

        // スナップ写真を撮る
        if (m_snapEnable)
        {
            // The capture runs before the panel is activated, so the screenshot does not include
            // the panel.
            yield return StartCoroutine(snapScreen());
        }
        m_Panel.SetActive(true);

        RectTransform r = m_Panel.GetComponent<RectTransform>();
        // The panel starts 100 units left and fully transparent, then slides to 0 over 0.4 s while
        // fading in over 0.2 s.
        r.anchoredPosition = new Vector2(-100, 0);
        r.localScale = Vector3.one;
        this.canvasGroup.alpha = 0;

        // 特殊効果
        r.DOAnchorPosX(0, 0.4f).SetEase(Ease.OutCubic);
        this.canvasGroup.DOFade(1, 0.2f).SetEase(Ease.Linear);

        // Waits for the slide to finish before restoring the saved page and ending the cue.
        yield return new WaitForSeconds(0.4f);
        // ページ移動
        OnPageMove(GameDatas.Instance.systemData.currentUserPage);

        EndSynchronized();

        yield return null;

    }

    // 隠すときのモーション
    IEnumerator HideMotion()
    {
        // フラグの着火オフ
        this.isShow = false;

        // キャンバスのピクセルを戻す
        GetComponent<Canvas>().pixelPerfect = false;
        RectTransform r = m_Panel.GetComponent<RectTransform>();
        // Slides right by 100 over 0.2 s while fading out; the 0.3 s wait lets both tweens
        // complete.
        r.anchoredPosition = new Vector2(0, 0);

        // キャンバスグループの特殊効果
        r.DOAnchorPosX(100, 0.2f).SetEase(Ease.InCubic);
        canvasGroup.DOFade(0, 0.2f).SetEase(Ease.Linear);


        yield return new WaitForSeconds(0.3f);
        // Parks the panel off screen at -1280 before deactivating it; ShowMotion resets the
        // position on the next open.
        m_Panel.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1280, 0);
        m_Panel.SetActive(false);
        EndSynchronized();

        yield return null;

    }

    // システムデータを保存する
    IEnumerator SaveSystemDatas()
    {

        // Saves synchronously and ends the coroutine at once.
        GameDatas.Instance.saveSystemDatas();
        yield break;

    }



    // 選択したページによって表示するものを変える
    public void OnPageMove(int n)
    {
        // 現在開いているページ
        GameDatas.Instance.systemData.currentUserPage = n;

        // n indexes the Toggle children of the tab group, hidden ones too (the panel is still hidden when
        // the screen first opens), so it must be below their count.
        m_pageButton.GetComponentsInChildren<Toggle>(true)[n].isOn = true;

        // DrawUpdate reads currentUserPage, so the assignment above must come first.
        DrawUpdate();
    }

	// セーブ画面用の処理
	public IEnumerator snapScreen()
	{
		// ReadPixels reads the rendered frame, so it waits until rendering for this frame has
		// finished.
		yield return new WaitForEndOfFrame();

		// スクリーンショットの画像を取得する
		m_shot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		// 現在のスクリーンの表示内容を受け取る
		m_shot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        // 縮小する
        TextureScale.Point(m_shot, 320, 180);
	}

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="t"></param>
	public void SetInit(SaveLoadControl.ModeType t)
	{
		// セーブかロードかの処理
		m_mode = t;
	}

	/// <summary>
	/// シナリオからの実行用
	/// </summary>
	/// <param name="tag"></param>
	public override void OnExecCue(string[] tag)
	{
		// Only "open" and "close" are handled, and other tags are ignored; tag must contain at
		// least one element.
		switch (tag[0])
		{
			// 開くとき
			case "open":
				// データウィンドウの更新
				DrawUpdate();
                m_saveloadInfoHandler.DataDraw(0, null, false);

                // The execute button's label is looked up again on each open, and its text depends
                // on the mode.
                Text text = m_ExecButtom.transform.Find("Text").GetComponent<Text>();

				// タイトル画面の文言をすり合わせる
				switch (m_mode)
				{
					// セーブの時
					case SaveLoadControl.ModeType.Save:

						// タイトル
						m_titleText.GetComponent<Text>().text = 
							TextResource.Get("system_saveload", "savetitle_title", false);
					    if(text != null)
					    {
                            // 実行ボタンのテキスト
                            text.text = TextResource.Get("system_saveload", "savetitle_label", false);
                        }

                        // カーソルの移動の順番
                        NavigationSetters.VerticalSetter(m_pageButtons, m_pageButtons[10], m_pageButtons[0]);

                        // ロードのアイコンを非表示
                        m_LoadImage.SetActive(false);
						m_SaveImage.SetActive(true);
						break;

					// ロードの時、オート
					case SaveLoadControl.ModeType.Load:

						m_titleText.GetComponent<Text>().text =
							TextResource.Get("system_saveload", "loadtitle_title", false);
                        if (text != null)
                        {
                            text.text =
                                TextResource.Get("system_saveload", "loadtitle_label", false);
                        }

                        // カーソルの移動の順番
                        NavigationSetters.VerticalSetter(m_pageButtons, m_pageButtons[10], m_pageButtons[0]);

                        // セーブのアイコンを非表示
                        m_LoadImage.SetActive(true);
						m_SaveImage.SetActive(false);
						break;
				}

                // m_mode must already be set through SetInit, otherwise the texts and icons for
                // the previous mode remain.
                StartCoroutine(ShowMotion());
				break;
			

			// 閉じるとき
			case "close":
                
                StartCoroutine(HideMotion());
                break;
		}
	}	

	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="obj"></param>
	public override void SetInitialize(object obj)
	{

	}

    // 表示自体の更新
    public override void DrawUpdate()
    {
        // オートセーブは0番
        SaveloadButtonHandler t = m_pageButtons[0].GetComponent<SaveloadButtonHandler>();
        // Slot 0 is drawn on every page and is never flagged as the newest save.
        if (dataList[0] != null)
        {
            t.DataDraw(0, dataList[0], false, m_mode);
        }
        else
        {
            t.DataDraw(0, null, false, m_mode);
        }

        // それ以外の表示
        for (int i = 1; i < 11; i++)
        {
            // 現在の項目
            int n = GameDatas.Instance.systemData.currentUserPage * 10 + i;
            // Row i shows slot page*10+i, so page 2 shows slots 21 to 30; dataList must have more
            // entries than the last slot of the page.
            t = m_pageButtons[i].GetComponent<SaveloadButtonHandler>();
            if (dataList[n] != null)
            {
                // The newest-save flag is passed only when this slot holds data and matches
                // newUserNo.
                t.DataDraw(n, dataList[n], (GameDatas.Instance.systemData.newUserNo == n), m_mode);
            }
            else
            {
                t.DataDraw(n, null, false, m_mode);
            }

        }


    }



}

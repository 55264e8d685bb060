/*
 * Paged message box: pages of textViewControlData are queued, and showTextData shows the first.
 * Each click, or Space, Return or joystick button 0 released while the box is active, shows the
 * next page. When the queue is empty, a click hides the box and runs the stored callback once.
 * Each page sets up to three images and an optional sound along with its text. textViewControlData
 * holds one page with exactly three image slots.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class textViewControl : ComponentsBase, UnityEngine.EventSystems.IPointerClickHandler {
	[SerializeField]
	private GameObject[]	m_textView_Image = new GameObject[3];
	private List<textViewControlData>		aData;
	private textViewControlData				cData;
	[SerializeField]
	private Text			m_textView_backText;
	private UnityAction		callback;
	private bool			isViewDrawTexts;

	// Use this for initialization
	void Awake () {
		m_textView_backText.text = string.Empty;
		this.aData = new List<textViewControlData>();
		// Starts hidden; it appears only when setViewDataExec has a page to show.
		this.gameObject.SetActive(false);
	}
	// Use this for deinitializing
	void OnDestroy () {
	}
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		if (this.gameObject.activeSelf) {
			if (Input.GetKeyUp(KeyCode.Space) ||
				Input.GetKeyUp(KeyCode.Return) ||
				Input.GetKeyUp(KeyCode.JoystickButton0))
			{
				// Sends a synthetic pointer click to this object so key presses take the same
				// onClick path as a mouse click.
				ExecuteEvents.Execute<IPointerClickHandler>(this.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
			}
		}
	}
	// Update is called once per frame
	void FixedUpdate () {
	}
	public override void ResetControlComponents()
	{
		// Every reference is nulled so each is handed to CheckComponents or CheckGameObjects as
		// null.
		m_textView_backText = null;
		m_textView_Image[0] = null;
		m_textView_Image[1] = null;
		m_textView_Image[2] = null;

		SetControlComponents();
	}
	public override void SetControlComponents()
	{
		m_textView_backText = CheckComponents(m_textView_backText, "textView_backPanel/textView_backText");
		m_textView_Image[0] = CheckGameObjects(m_textView_Image[0], "textView_Image1");
		m_textView_Image[1] = CheckGameObjects(m_textView_Image[1], "textView_Image2");
		m_textView_Image[2] = CheckGameObjects(m_textView_Image[2], "textView_Image3");
	}
	public void clearViewData()
	{
		this.aData.Clear();
		this.isViewDrawTexts = false;
		this.gameObject.SetActive(false);
	}
	public void setViewData(textViewControlData d)
	{
		this.aData.Add(d);
	}
	public void setViewDataFile(string fn, string id)
	{
		var	dec = new textViewCsvDecoder();
		dec.setDecode(this.aData, fn, id);
	}
	public void showTextData(UnityAction ac)
	{
		// If the queue is empty, setViewDataExec returns without activating the box, and the
		// callback stays stored.
		this.callback = ac;
		this.isViewDrawTexts = true;
		this.setViewDataExec();
	}
	private void setViewDataExec()
	{
		if (this.aData.Count > 0) {
			// Pages are consumed first in, first out.
			this.cData = this.aData[0];
			this.aData.RemoveAt(0);
		} else {
			this.cData = null;
		}
		if (this.cData == null) {
			return;
		}
		var	sp = this.cData.text.Split(';');
		var	s = string.Empty;
		for(var i = 0; i < sp.Length; i++) {
			// Each piece gets a newline, so "a;b;" splits into a, b and an empty piece and becomes
			// "a\nb\n\n".
			s += sp[i] + '\n';
		}

		this.m_textView_backText.text = string.Empty;
		for(var i = 0; i < 3; i++) {
			var	img = this.m_textView_Image[i].GetComponent<Image>();
			var	rect = this.m_textView_Image[i].GetComponent<RectTransform>();
			var	data = this.cData.image[i];
			// Each slot is hidden first and enabled only when its sprite loads, so an empty path
			// or a failed load leaves it hidden.
			img.enabled = false;
			if (!string.IsNullOrEmpty(data.image)) {
				img.sprite = BinaryLoad.LoadSprite(data.image, 0.5f, 0.5f);
				img.SetNativeSize();
				// Without posover the image keeps the position, scale and rotation it already had
				// from an earlier page.
				if (data.posover) {
					rect.anchoredPosition = new Vector3(data.pos.x, data.pos.y, 0);
					rect.localScale = new Vector3(data.scale.x, data.scale.y, 0);
					rect.localEulerAngles = new Vector3(0, 0, data.rot);
				}
				if ( img.sprite != null ) {
					img.enabled = true;
				}
			}
		}
		// サウンド
		if (this.soundManager != null && !string.IsNullOrEmpty(this.cData.sound)) {
			this.soundManager.PlaySound("txt", this.cData.sound);
		}

		// テキスト
		m_textView_backText.text = s;
		this.gameObject.SetActive(true);
	}
	/// <summary>
	/// 会話を進める
	/// </summary>
	public void onClick()
	{
		if (this.soundManager != null) {
			this.soundManager.StopSound();
		}
		if (this.aData.Count > 0) {
			this.setViewDataExec();
		} else {
			this.hideTextData();
		}
	}
	/// <summary>
	/// テキスト表示を終える
	/// </summary>
	public void hideTextData()
	{
		// The callback is cleared after being invoked so it runs only once.
		if (this.callback != null) {
			this.callback();
		}
		this.callback = null;
		this.isViewDrawTexts = false;
		this.gameObject.SetActive(false);
	}
	public void OnPointerClick(PointerEventData eventData)
	{
		this.onClick ();
	}
}

/// <summary>
/// テキストビューCSVデータ
/// </summary>
public class textViewControlData {
	public string	text;
	public string	name;
	public string	sound;
	public textViewControlDataImage[]	image;

	/// <summary>
	/// 画像データ
	/// </summary>
	public class textViewControlDataImage {
		public string image;
		public Vector3 pos;
		public Vector3 scale;
		public float rot;
		public bool posover;
		public textViewControlDataImage()
		{
			image = string.Empty;
			pos = Vector3.zero;
			// Scale defaults to one so a slot with posover but an untouched scale draws at native
			// size.
			scale = Vector3.one;
			rot = 0;
			posover = false;
		}
		public textViewControlDataImage(textViewControlDataImage d)
		{
			image = d.image;
			pos = d.pos;
			scale = d.scale;
			rot = d.rot;
			posover = d.posover;
		}
	}
	public textViewControlData()
	{
		image = new textViewControlDataImage[3];
		image[0] = new textViewControlDataImage();
		image[1] = new textViewControlDataImage();
		image[2] = new textViewControlDataImage();
		text = string.Empty;
		name = string.Empty;
		sound = string.Empty;
	}
	/// <summary>
	/// Copies each image slot into a new object, so changing the copy's slots leaves d untouched.
	/// </summary>
	public textViewControlData(textViewControlData d)
	{
		image = new textViewControlDataImage[3];
		image[0] = new textViewControlDataImage(d.image[0]);
		image[1] = new textViewControlDataImage(d.image[1]);
		image[2] = new textViewControlDataImage(d.image[2]);
		text = d.text;
		name = d.name;
		sound = d.sound;
	}
}

/*
 * Boot warning splash that runs as a modal. Start loads a region-specific CSV into the warning
 * title and body. OnOpen fades in from black, grows the logo, swaps it for the warning and later
 * asks CoreModalControl to restore the modal. OnClose then kills the sequence, and HideMotion
 * fades back to black before returning to the title. The isShow flag makes OnPointerClick ask for
 * the restore only while the splash is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class SplashControl2 : ControlBase {

	[SerializeField]
	private Image		m_Image;

	[SerializeField]
	private Image		m_Logo;

	[SerializeField]
	private Image		m_Warning;

	[SerializeField]
	private Text		Warning_title;

	[SerializeField]
	private Text		Warning_text;

	private Sequence seq;

	public override void ResetControlComponents()
	{
		SetControlComponents ();
	}

	public override void SetControlComponents ()
	{
	}

	// Use this for initialization
	void Start () {
		var file = string.Empty;
		// Any mode other than "us" or "cn" falls back to the Japanese file.
		if ( CoreSystem.TextResource.mode == "us")
		{
			file = "boot_attention_us";
		}
		else
		if (CoreSystem.TextResource.mode == "cn")
		{
			file = "boot_attention_cn";
		}
		else
		{
			file = "boot_attention_jp";
		}

		BinaryLoad.LoadCsv (file, (string[] dat) => {
			Warning_title.text = dat[0];
			// The second CSV field holds the body text, with ';' marking each line break.
			Warning_text.text = dat[1].Replace(";", "\n");
		});
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnPointerClick()
	{
		if (isShow) {
			CoreModalControl.Instance.restorModal ( this.gameObject );
		}
	}


	// モーダルを開く(DO)
	public override void OnOpen()
	{
		isShow = true;
		m_Image.color = new Color (0, 0, 0, 1);
		m_Logo.color = new Color (1, 1, 1, 1);
		// The logo starts at 80% scale and grows to full size over 2 s, while the black overlay
		// clears in 1 s.
		m_Logo.rectTransform.localScale = new Vector3 (0.8f, 0.8f, 1.0f);
		m_Warning.color = new Color (1, 1, 1, 0);

		seq = DOTween.Sequence ();
		seq.Append (m_Image.DOFade (0.0f, 1.0f).SetEase (Ease.Linear));
		seq.Join ( m_Logo.rectTransform.DOScale (1.0f, 2.0f).SetEase (Ease.OutQuart));
		seq.AppendInterval ( 3.0f );
		seq.Append (m_Warning.DOFade(1.0f, 0.1f).SetDelay( 0.5f ).SetEase( Ease.Linear ) );
		seq.Append (m_Logo.DOFade(0.0f, 0.5f).SetDelay( 0.5f ).SetEase( Ease.Linear ) );
		seq.AppendInterval (4.0f);
		// Traced timeline: the intro ends at 2 s and the hold at 5 s. The warning fades in from
		// 5.5 to 5.6 s and the logo is gone by 6.6 s, so the restore request comes at 10.6 s.
		seq.AppendCallback (OnPointerClick);
		seq.Play ();
		CoreModalControl.Instance.setLock (true, firstSelected);
		this.EndModelEvent ();
	}

	// モーダルを閉じる(DO)
	public override void OnClose()
	{
		isShow = false;
		seq.Kill (false);
		StartCoroutine ( this.HideMotion () );
		this.EndModelEvent ();
	}

	private IEnumerator HideMotion()
	{
		isShow = false;

		CoreModalControl.Instance.setLock (false);
		CoreModalControl.Instance.ResetFocus ();
		seq.Kill (false);

		m_Image.DOFade (1.0f, 0.5f).SetEase (Ease.Linear);
		yield return new WaitForSeconds (0.5f);

		RootManagers.RootManager.OnReturnTitle ();

		yield return null;

	}

	// キー入力制御更新(DO)
	public override void OnKeyUpdate()
	{
	}

	// キャンセルボタンが押された場合の処理(DO)
	public override void OnRightClick()
	{
	}

	public override void OnClick()
	{
	}

	public override void OnAddModal()
	{
		CoreModalControl.Instance.activeModal (this.gameObject);
	}



}

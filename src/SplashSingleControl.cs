/*
 * Single-image modal splash. OnOpen fades a black overlay away, holds for m_intervalTime and then
 * asks CoreModalControl to restore the modal. OnClose kills the sequence, and HideMotion fades
 * back to black for 0.5 s before leaving, either by loading the scene named in m_startTitle or by
 * returning to the title.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using RootManagers;
using UnityEngine.SceneManagement;

public class SplashSingleControl : ControlBase {

	[SerializeField]
	private Image		m_Image;

	[SerializeField]
	private Image		m_MainImage;

	/// <summary>
	/// This is the hold after the 1 s fade-in; a value of 0 requests the restore right after the
	/// fade.
	/// </summary>
	[SerializeField]
	private float		m_intervalTime;

	[SerializeField]
	private string		m_startTitle = string.Empty;

	private Sequence seq;

	public override void ResetControlComponents()
	{
		SetControlComponents ();
	}

	public override void SetControlComponents ()
	{
	}

	// Use this for initialization
	void Awake () {
		m_Image.enabled = true;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnPointerClick()
	{
		// Guarded by isShow, so the callback or a click that arrives after closing has started
		// does nothing.
		if (isShow) {
			CoreModalControl.Instance.restorModal ( this.gameObject );
		}
	}


	// モーダルを開く(DO)
	public override void OnOpen()
	{
		isShow = true;
		m_Image.color = new Color (0, 0, 0, 1);

		seq = DOTween.Sequence ();
		seq.Append (m_Image.DOFade (0.0f, 1.0f).SetEase (Ease.Linear));
		seq.AppendInterval (m_intervalTime);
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

		// A non-empty scene name takes precedence over returning to the title.
		if ( !string.IsNullOrEmpty ( m_startTitle )) {
			SceneManager.LoadScene (m_startTitle);
		}
		else {
			RootManagers.RootManager.OnReturnTitle ();
		}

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

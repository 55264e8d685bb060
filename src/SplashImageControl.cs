/*
 * Modal splash that starts with a stack of opaque images, optionally with BGM, and fades them away
 * one at a time before requesting that the modal be restored. OnClose then runs HideMotion, which
 * stops the BGM, fades the first image back in and goes to the root node.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using RootManagers;

public class SplashImageControl : ControlBase {

	[SerializeField]
	private Image[]		m_Image;

	[SerializeField]
	private AudioClip	m_bgm;

	[SerializeField]
	private float		m_fadein = 1.0f;
	[SerializeField]
	private float		m_timeOut = 5.0f;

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
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnPointerClick()
	{
		// isShow stops the sequence callback or a repeated click from asking for a restore once
		// closing has begun.
		if (isShow) {
			CoreModalControl.Instance.restorModal ( this.gameObject );
		}
	}


	// モーダルを開く(DO)
	public override void OnOpen()
	{
		isShow = true;

		if (m_bgm != null) {
			CoreSystem.SoundManager5.Instance.PlayBgm (m_bgm);
		}

		foreach (var image in m_Image) {
			image.color = new Color (1, 1, 1, 1);
		}

		seq = DOTween.Sequence ();
		seq.Append (m_Image[0].DOFade (0.0f, 1.0f).SetEase (Ease.Linear));
		// Each later image waits m_timeOut before it fades. With three images and the defaults,
		// the restore request comes at 1 + 5 + 1 + 5 + 1 = 13 s.
		for (var idx = 1; idx < m_Image.Length; idx++)
		{
			seq.AppendInterval (m_timeOut);
			seq.Append (m_Image[idx].DOFade (0.0f, 1.0f).SetEase (Ease.Linear));
		}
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

		if (m_bgm != null) {
			CoreSystem.SoundManager5.Instance.StopBgmFadeCut (0.5f);
		}

		CoreModalControl.Instance.setLock (false);
		CoreModalControl.Instance.ResetFocus ();
		seq.Kill (false);

		// Only the first image is faded back to opaque during the 0.5 s wait.
		m_Image[0].DOFade (1.0f, 0.5f).SetEase (Ease.Linear);
		yield return new WaitForSeconds (0.5f);

		RootManagers.RootManager.GoRootNode ();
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

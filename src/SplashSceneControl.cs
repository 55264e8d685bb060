/*
 * Modal splash whose image, sound and hold time come from static fields set through SetData before
 * it opens. OnOpen loads a mode-specific texture, falling back to the plain name, fades a black
 * overlay away, holds for duration and then requests a restore. OnClose kills the sequence, and
 * HideMotion fades back to black, fades out the BGM and goes to the root node.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using RootManagers;

public class SplashSceneControl : ControlBase {

	[SerializeField,SetComponent("Image")]
	private Image		m_Image;
	[SerializeField,SetComponent("MainImage")]
	private Image		m_MainImage;

	/// <summary>
	/// These fields are static, so values set through SetData carry over to every instance and to
	/// later openings until they are changed.
	/// </summary>
	public static float		duration  = 3.0f;
	public static string	imageFile = string.Empty;
	public static string	soundFile = string.Empty;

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
		// The overlay is enabled on Awake so that it is active for the first fade.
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
		if (isShow) {
			CoreModalControl.Instance.restorModal ( this.gameObject );
		}
	}


	// モーダルを開く(DO)
	public override void OnOpen()
	{
		isShow = true;

		if (string.IsNullOrEmpty (imageFile) == false) {
			// The mode-suffixed name is tried first; for example, with mode "us", "logo" becomes
			// "logo_us". The bare name is tried only if that load returns null.
			var tex = BinaryLoad.LoadResources<Texture2D> (imageFile + "_" + CoreSystem.TextResource.mode);
			if (tex == null) {
				tex = BinaryLoad.LoadResources<Texture2D> (imageFile);
			}
			// The sprite covers the whole texture, with its pivot at the bottom-left corner.
			m_MainImage.sprite = Sprite.Create(tex, new Rect(0,0,tex.width, tex.height), Vector2.zero);
		}

		m_Image.color = new Color (0, 0, 0, 1);

		seq = DOTween.Sequence ();
		seq.Append (m_Image.DOFade (0.0f, 1.0f).SetEase (Ease.Linear));
		// With the default 3 s hold, the restore request comes 4 s after opening.
		seq.AppendInterval (duration);
		seq.AppendCallback (OnPointerClick);
		seq.Play ();

		if ( string.IsNullOrEmpty( soundFile ) == false )
		{
			CoreSystem.SoundManager5.Instance.PlaySystem(soundFile);
		}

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
		CoreSystem.SoundManager5.Instance.StopBgmFadeCut (0.5f);

		yield return new WaitForSeconds (0.5f);

		RootManagers.RootManager.GoRootNode ();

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

	public void SetData( string nm, string sn, float tm )
	{
		imageFile = nm;
		soundFile = sn;
		duration = tm;
	}

}

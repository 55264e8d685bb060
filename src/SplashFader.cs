/*
 * Plays a configurable chain of splash images, each fading in, holding and fading out, then goes
 * to the root node through RootManager.GoRootNode. Start makes each image transparent, shrinking
 * those in zoom modes, and Show builds the sequence. An optional trailing wait and the clickWait
 * flag decide whether the end step runs by itself. A click kills the chain and fades the black
 * panel in, and the same end step runs when that fade completes.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class SplashFader : ComponentsBase, IPointerClickHandler {

	public enum FadeMode
	{
		Fade,
		ZInFade,
		ZInOutFade,
	}

	[System.Serializable]
	public class SplashFaderData{
		public Image		Images;
		public float 		FadeTimeIn;
		public float 		ImageInterval;
		public float 		FadeTimeOut;
		public FadeMode		fadeMode;

		/// <summary>
		/// These defaults give each image a 3 s slot: 1 s in, 1 s hold and 1 s out.
		/// </summary>
		public SplashFaderData()
		{
			FadeTimeIn    = 1.0f;
			ImageInterval = 1.0f;
			FadeTimeOut   = 1.0f;
			fadeMode      = FadeMode.Fade;
		}

		public void StartReset()
		{
			Images.color = new Color (1.0f, 1.0f, 1.0f, 0.0f );
			switch (fadeMode) 
			{
				case FadeMode.ZInFade:
				case FadeMode.ZInOutFade:
					// Zoom modes start at 80% so that Show can scale them up to 1.0 while they
					// fade in.
					Images.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f );
					break;
			}
		}
	}

	[SerializeField]
	private Image		m_Panel;
	/// <summary>
	/// Entries play back to back in array order.
	/// </summary>
	public SplashFaderData[] ImageDatas = new SplashFaderData[1];
	public float		clickTimeout = 0.0f;
	public bool			clickWait = false;
	public AudioClip	AudioDatas = null;

	private Sequence seq;

	public override void ResetControlComponents()
	{
		m_Panel = null;
		SetControlComponents ();
	}

	public override void SetControlComponents ()
	{
		m_Panel = CheckComponents<Image> (m_Panel, "Panel");
	}

	// Use this for initialization
	void Start () {
		m_Panel.color = new Color (0, 0, 0, 0);

		foreach (var images in ImageDatas) 
		{
			images.StartReset ();
		}

		Show ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Show()
	{
		isShow = true;
		seq = DOTween.Sequence ();

		foreach (var images in ImageDatas)
		{
			switch (images.fadeMode) 
			{
				case FadeMode.Fade:
					seq.Append (images.Images.DOFade (1.0f, images.FadeTimeIn).SetEase (Ease.Linear));
					seq.AppendInterval (images.ImageInterval);
					seq.Append (images.Images.DOFade (0.0f, images.FadeTimeOut).SetEase (Ease.Linear));
					break;
				
				case FadeMode.ZInFade:
					seq.Append (images.Images.DOFade (1.0f, images.FadeTimeIn).SetEase (Ease.Linear));
					seq.Join (images.Images.transform.DOScale (1.0f, images.FadeTimeIn).SetEase (Ease.OutQuad));
					seq.AppendInterval (images.ImageInterval);
					seq.Append (images.Images.DOFade (0.0f, images.FadeTimeOut).SetEase (Ease.Linear));
					break;

				case FadeMode.ZInOutFade:
					seq.Append (images.Images.DOFade (1.0f, images.FadeTimeIn).SetEase (Ease.Linear));
					seq.Join (images.Images.transform.DOScale (1.0f, images.FadeTimeIn).SetEase (Ease.OutQuad));
					seq.AppendInterval (images.ImageInterval);
					seq.Append (images.Images.DOFade (0.0f, images.FadeTimeOut).SetEase (Ease.Linear));
					// ZInOutFade also grows the image to 120% while it fades out.
					seq.Join (images.Images.transform.DOScale (1.2f, images.FadeTimeOut).SetEase (Ease.InQuad));
					break;
			}
		}

		if ( clickTimeout > 0.0f )
		{
			// This adds a wait after the last image; for example, 2 s makes a single default image
			// finish at 5 s instead of 3 s.
			seq.AppendInterval (clickTimeout);
		}

		// With clickWait set, no end step is appended, so the splash stays until it is clicked.
		if ( !clickWait ) 
		{
			seq.AppendCallback (ShowEnd);
		}

		if ( AudioDatas != null )
		{
			soundManager.PlaySystem( string.Empty, AudioDatas, 0.0f );
		}
	}

	protected void ShowEnd()
	{
		isShow = false;
		RootManagers.RootManager.GoRootNode ();
	}

	public void OnPointerClick( PointerEventData eventData )
	{
		seq.Kill (false);
		// The panel turns black over 0.5 s after a 0.3 s delay, so the end step runs about 0.8 s
		// after the click.
		m_Panel.DOFade (1.0f, 0.5f).SetDelay (0.3f).SetEase (Ease.Linear).OnComplete (ShowEnd);
	}

}

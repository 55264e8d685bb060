/*
 * Plays the open and close animations for a panel when cues arrive: OnExecCue starts ShowMotion
 * for "open" and CloseMotion for "close". Each motion calls EndSynchronized at its end, lowering
 * the call count that the cue runner raised when it passed the tag on, so a following "wait" cue
 * only proceeds after the motion finishes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

/// <summary>
/// V ログビューコントローラ
/// </summary>
public class ViewInfoView : ViewStandardBase {

	// Use this for initialization
	void Start () {
	}


	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Opens the motion.
	/// </summary>
	/// <returns>The motion.</returns>
	IEnumerator ShowMotion() {

		isShow = true;
		_Target.SetActive( true );
		_Target.SetAnchoredPositionZero();
		_Target.FadeIn(0.3f);


		// The first two items start 100 units left and the third 100 right, then slide back to
		// their stored start positions; the 0.3-second wait matches the tween length.
		_Datas[0].SetAnchoredPosition(-100f, 0f);
		_Datas[1].SetAnchoredPosition(-100f, 0f);
		_Datas[2].SetAnchoredPosition( 100f, 0f);

		_Datas[0].rectTransform.DOAnchorPosX(_Datas[0].startPos.x, 0.3f).SetEase(Ease.OutQuint);
		_Datas[1].rectTransform.DOAnchorPosX(_Datas[1].startPos.x, 0.3f).SetEase(Ease.OutQuint);
		_Datas[2].rectTransform.DOAnchorPosX(_Datas[2].startPos.x, 0.3f).SetEase(Ease.OutQuint);

		yield return new WaitForSeconds(0.3f);

		EndSynchronized();
	}
	
	/// <summary>
	/// Closes the motion.
	/// </summary>
	/// <returns>The motion.</returns>
	IEnumerator CloseMotion() {

		isShow = false;

		// Mirrors the opening slide, moving outward while fading over 0.2 seconds; the panel's
		// position is reset after the wait so the next open starts from its stored place.
		_Datas[0].rectTransform.DOAnchorPosX(_Datas[0].startPos.x-100f, 0.2f).SetEase(Ease.InQuint);
		_Datas[1].rectTransform.DOAnchorPosX(_Datas[1].startPos.x-100f, 0.2f).SetEase(Ease.InQuint);
		_Datas[2].rectTransform.DOAnchorPosX(_Datas[2].startPos.x+100f, 0.2f).SetEase(Ease.InQuint);

		_Target.FadeOut(0.2f);

		yield return new WaitForSeconds(0.2f);

		_Target.SetActive( false );

		_Target.ResetAnchoredPosition();

		EndSynchronized();
	}

	public override void OnExecCue(string[] tag)
	{
		switch( tag[0] )
		{
		case "open" :
			StartCoroutine (ShowMotion ());
			break;
		case "close" :
			StartCoroutine (CloseMotion ());
			break;
		default :
			break;
		}
	}

	public override void SetInitialize(System.Object obj)
	{
	}

	public override void DrawUpdate()
	{
	}
}

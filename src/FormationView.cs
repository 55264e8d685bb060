/*
 * Animates the formation screen for the cue system. On "open" the four panels slide in from side
 * offsets while the front cover fades out. On "close" the cover fades back in. After its wait,
 * each coroutine calls EndSynchronized so the cue sequence can go on.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class FormationView : ViewStandardBase
{

	IEnumerator ShowMotion ()
	{
		isShow = true;
		SetAnchoredPositionZero();
		// Panels 0 and 1 start 100 units to the left and panels 2 and 3 start 100 units to the
		// right, then all slide to x 0 over 0.3 seconds.
		_Datas[0].SetAnchoredPosition(-100f, 0f);
		_Datas[1].SetAnchoredPosition(-100f, 0f);
		_Datas[2].SetAnchoredPosition(100f, 0f);
		_Datas[3].SetAnchoredPosition(100f, 0f);
		DOAnchorPosXViewObject( 0.3f, 0f );
		_Front.DOFade (0f, 0.2f).SetEase(Ease.Linear);
		yield return new WaitForSeconds(0.3f);
		EndSynchronized ();
	}

	IEnumerator CloseMotion ()
	{
		isShow = false;
		_Front.DOFade (1f, 0.2f).SetEase (Ease.Linear);
		yield return new WaitForSeconds(0.2f);
		
		EndSynchronized ();
	}
	
	public override void OnExecCue (string[] tag)
	{
		switch ( tag [0]) {
		case "open":
			StartCoroutine ( ShowMotion() );
			break;
		case "close":
			StartCoroutine ( CloseMotion() );
			break;
		default:
			break;
		}
	}

	public override void SetInitialize (object obj)
	{
	}


	public override void DrawUpdate ()
	{
	}
}

/*
 * Animates the treatment panel for the "open" and "close" cue tags; any other tag is ignored. Both
 * coroutines call EndSynchronized after their delay, which lets the cue chain continue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class TreatmentView : ViewStandardBase
{
	IEnumerator ShowMotion()
	{
		isShow = true;
		SetAnchoredPositionZero();
		// The first two panels start 100 to the left and the next two 100 to the right, then all
		// slide to X 0 over 0.3 seconds while the front fades out.
		_Datas[0].SetAnchoredPosition(-100f, 0f);
		_Datas[1].SetAnchoredPosition(-100f, 0f);
		_Datas[2].SetAnchoredPosition(+100f, 0f);
		_Datas[3].SetAnchoredPosition(+100f, 0f);
		DOAnchorPosXViewObject(0.3f, 0f);
		_Front.DOFade(0f, 0.2f).SetEase(Ease.InCubic);
		yield return new WaitForSeconds(0.3f);
		EndSynchronized();
	}

	IEnumerator CloseMotion()
	{
		isShow = false;
		_Front.DOFade(1f, 0.2f).SetEase(Ease.InCubic);
		yield return new WaitForSeconds(0.2f);
		EndSynchronized();
	}

	public override void OnExecCue(string[] tag)
	{
		switch (tag[0])
		{
			case "open":
				StartCoroutine(ShowMotion());
				break;
			case "close":
				StartCoroutine(CloseMotion());
				break;
		}
	}

	public override void SetInitialize(object obj)
	{
	}

	public override void DrawUpdate ()
	{
	}
}

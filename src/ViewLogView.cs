/*
 * Plays the open and close animation of a log panel in response to cue tags. "open" fades the
 * stage in and slides the first data element to its stored start Y. "close" slides it 465 units
 * below that Y and fades the stage out. Each coroutine calls EndSynchronized after a fixed wait.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 各種ログ ViewLogView
/// </summary>
public class ViewLogView : ViewStandardBase
{
	private void Start()
	{

	}

	private void Update()
	{

	}

	//==========================================================================
	//出現モーション
	private IEnumerator ShowMotion()
	{
		isShow = true;
		_Target.SetActive(true);
		_Target.SetAnchoredPositionZero();

		// The 0.5 s fade outlasts the 0.3 s wait below, so it is still running when
		// EndSynchronized is called.
		_Target.FadeIn(0.5f);

		_Datas[0].SetAnchoredPosition(0, 465);
		_Datas[0].rectTransform.DOAnchorPosY(_Datas[0].startPos.y, 0.3f).SetEase(Ease.OutQuint);

		yield return new WaitForSeconds(0.3f);

		EndSynchronized();
		yield break;
	}
	//退場モーション
	private IEnumerator CloseMotion()
	{
		isShow = false;
		_Datas[0].rectTransform.DOAnchorPosY(_Datas[0].startPos.y - 465, 0.2f).SetEase(Ease.InQuint);

		_Target.FadeOut(0.2f);


		yield return new WaitForSeconds(0.2f);
		// Deactivation and the reset to startPos wait until the 0.2 s tweens have played out; the
		// reset undoes the zeroing done on open.
		_Target.SetActive(false);
		_Target.ResetAnchoredPosition();

		EndSynchronized();
		yield break;
	}
	//==========================================================================

	// 命令受け取り
	public override void OnExecCue(string[] tag)
	{
		// Only tag[0] is read; tags other than "open" and "close" do nothing.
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
	//==========================================================================
	public override void SetInitialize(System.Object obj)
	{
	}
	//==========================================================================
	public override void DrawUpdate()
	{
	}
	//==========================================================================
}

/*
 * Plays the result panel's open and close animations when the controller's cues arrive. Opening
 * fades the front mask out, waits until the controller sets isStart, then slides the main panel to
 * y 0. Closing slides the panel to y 720, fades the mask back in and stops the BGM. Both motions
 * hold isShow true while running and end with EndSynchronized.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using UIMod;

public class MissionClearView : ViewStandardBase {

	#region SerializeField region

	/// <summary>メインパネル</summary>
	[SerializeField] GameObject _mainPanel;

	#endregion

	#region private methos

	/// <summary>
	/// 結果の作成が終わったらフラグをオンにして表示を開始
	/// </summary>
	[HideInInspector]
	public bool isStart = false;

	void Aweke()
	{
		
	}
	// Use this for initialization
	void Start()
	{

	}

	IEnumerator ShowMotion()
	{

		isShow = true;

		//黒マスクを最初は隠す
		_Front.DOFade(0, 0.5f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);

		while (isStart == false)
		{
			yield return 0;
		}

		yield return new WaitForSeconds(0.5f * Settings.Instance.Common.AnimationSpeed);
		_mainPanel.GetComponent<RectTransform>().DOAnchorPosY(0, 1.5f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutExpo);

		// EndSynchronized runs 1.0 × AnimationSpeed after the 1.5 × slide starts, so at speed 1 it
		// fires 1.0 s into a 1.5 s tween.
		yield return new WaitForSeconds(1.0f * Settings.Instance.Common.AnimationSpeed);
		//終了処理
		isShow = false;

		EndSynchronized();
	}

	IEnumerator CloseMotion()
	{

		isShow = true;

		_mainPanel.GetComponent<RectTransform>().DOAnchorPosY(720, 1.0f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.InExpo);
		yield return new WaitForSeconds(1.0f * Settings.Instance.Common.AnimationSpeed);
		_Front.DOFade(1, 0.3f * Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
		yield return new WaitForSeconds(0.5f * Settings.Instance.Common.AnimationSpeed);

		SoundManager5.Instance.StopBgm();

		isShow = false;
		EndSynchronized();
	}

	#endregion


	public override void OnExecCue(string[] tag)
	{
		// Only the first tag is read; unknown tags are ignored.
		switch (tag[0])
		{
			case "open":      // イベントを開店
				StartCoroutine(ShowMotion());
				break;
			case "close":      // イベントを閉店
				StartCoroutine(CloseMotion());
				break;
			default:
				break;
		}
	}


	#region override

	public override void SetInitialize(object obj) {}

	public override void DrawUpdate() {  }

	#endregion
}

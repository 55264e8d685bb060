/*
 * Drives the open and close animations of the map selector panel, which run as cues through
 * OnExecCue. Opening saves the look target's local position into the game data. It then slides the
 * player and enemy panels in from 100 units to either side while fading them and the command panel
 * in, and strengthens the main camera's vignette. Closing reverses this and tweens the look target
 * back to the saved position, so an open cue is expected before a close cue. Every duration is
 * multiplied by the shared AnimationSpeed setting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;



using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;

public class MapSelectorView : ViewBase {
	
	[SerializeField]
	[SetComponent("Panel")]
	RectTransform m_Panel;
	
	[SerializeField]
	[SetComponent("Panel/InfoUnitMini")]
	RectTransform m_Info;
	[SerializeField]
	[SetComponent("Panel/Enemy")]
	RectTransform m_Enemy;
	[SerializeField]
	[SetComponent("Panel/Player")]
	RectTransform m_Player;
	
	[SerializeField]
	[SetComponent("Panel/Command")]
	RectTransform m_Command;
	
	[SerializeField]
	[SetComponent("Panel/BaseInfo")]
	RectTransform m_BaseInfo;



	/// <summary>
	/// Found by name in Start; its position is saved when the panel opens and restored when it
	/// closes.
	/// </summary>
	public GameObject LookTarget;
	
	/// <summary>
	/// Looks up the component on Camera.main at each access, so the blur and intensity tweens query
	/// it on every tweened frame rather than using a cached reference.
	/// </summary>
	public VignetteAndChromaticAberration Vaca{
		get{
			return Camera.main.GetComponent<VignetteAndChromaticAberration>();
		}
	}
	/// <summary>
	/// This getter and setter pair lets DOTween.To animate the vignette blur as a plain float.
	/// </summary>
	public float blurCorner{
		get { return Vaca.blur;}
		set { Vaca.blur = value;}
	}
	public float intensity{
		get { return Vaca.intensity; }
		set{ Vaca.intensity = value; }
	}
	
	void Start () {
		m_Panel.gameObject.SetActive(false);
		m_Info.gameObject.SetActive (false);
		
		LookTarget = GameObject.Find ("lookObject");
	}
	void Update () {
	}
	
	IEnumerator ShowMotion(){
		isShow = true;
		_userData.gameData.SetMapViewPosision (LookTarget.transform.localPosition);
		
		m_Panel.gameObject.SetActive(true);
		m_Info.gameObject.SetActive(false);
		
		
		// The panel's authored anchored position is kept in storPosition so that CloseMotion can
		// put it back after the panel is centred at zero here.
		storPosition = m_Panel.anchoredPosition;
		m_Panel.anchoredPosition = Vector2.zero;
		// Player and enemy start 100 units right and left of their resting x and fully
		// transparent; the tweens below bring both to x 0.
		m_Player.anchoredPosition = new Vector2 (100, 0);
		m_Player.GetComponent<CanvasGroup>().alpha = 0;
		m_Enemy.anchoredPosition = new Vector2 (-100, 0);
		m_Enemy.GetComponent<CanvasGroup>().alpha = 0;
		m_Command.GetComponent<CanvasGroup>().alpha = 0;
		m_Info.GetComponent<CanvasGroup>().alpha = 1;
		blurCorner = 0.3f;
		intensity = 0.1f;
		var Vaca = Camera.main.GetComponent<VignetteAndChromaticAberration>();
		
		// A brief pause before the tweens start, for example 0.1 seconds at AnimationSpeed 1 or
		// 0.2 seconds at 2.
		yield return new WaitForSeconds(0.1f * UIMod.Settings.Instance.Common.AnimationSpeed);
		
		// Blur goes from 0.3 to 0.6 and intensity from 0.1 to 0.3 over 0.5 × AnimationSpeed
		// seconds; the fades take only 0.3 × AnimationSpeed, so they finish first.
		DOTween.To(()=> blurCorner, x=> blurCorner = x, 0.6f,0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
		DOTween.To(()=> intensity, x=> intensity = x, 0.3f,0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
		
		
		m_Player.DOAnchorPosX (0, 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.OutQuint);
		m_Player.GetComponent<CanvasGroup>().DOFade(1, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);

		m_Enemy.DOAnchorPosX (0, 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.OutQuint);
		m_Enemy.GetComponent<CanvasGroup>().DOFade(1, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);
		
		m_Command.GetComponent<CanvasGroup>().DOFade(1, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);
		
		
		// Waiting the full 0.5 × AnimationSpeed lets the longest tweens finish before
		// EndSynchronized is called.
		yield return new WaitForSeconds(0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
		
		
		EndSynchronized ();
	}

	IEnumerator CloseMotion(){
		isShow = false;
		// Positions and vignette values are snapped to their fully open state first, so the close
		// tweens run from a known start.
		m_Player.anchoredPosition = Vector2.zero;
		m_Enemy.anchoredPosition = Vector2.zero;
		
		blurCorner = 0.6f;
		intensity = 0.3f;

		DOTween.To(()=> blurCorner, x=> blurCorner = x, 0.3f, 0.2f * UIMod.Settings.Instance.Common.AnimationSpeed);
		DOTween.To(()=> intensity, x=> intensity = x, 0.1f,0.2f * UIMod.Settings.Instance.Common.AnimationSpeed);
		
		m_Player.DOAnchorPosX (100, 0.2f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);
		m_Player.GetComponent<CanvasGroup>().DOFade(0, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);
		
		m_Enemy.DOAnchorPosX (-100, 0.2f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);
		m_Enemy.GetComponent<CanvasGroup>().DOFade(0, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);
		
		m_Info.GetComponent<CanvasGroup>().DOFade(0, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);

		m_Command.GetComponent<CanvasGroup>().DOFade(0, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase (Ease.Linear);
		
		// Returns the look target to the position saved by ShowMotion and rotates it to 65 degrees
		// about x over 0.3 × AnimationSpeed seconds.
		LookTarget.transform.DOLocalMove(_userData.gameData.GetMapViewPosision(), 0.3f* UIMod.Settings.Instance.Common.AnimationSpeed)
			.SetEase (Ease.OutCubic);
		LookTarget.transform.DOLocalRotate(new Vector3(65,0,0), 0.3f* UIMod.Settings.Instance.Common.AnimationSpeed, RotateMode.Fast)
			.SetEase (Ease.OutCubic);
		yield return new WaitForSeconds(0.3f * UIMod.Settings.Instance.Common.AnimationSpeed);

		// The panel is restored and hidden only after the 0.3-scaled tweens, the longest here,
		// have had time to finish.
		m_Panel.anchoredPosition = storPosition;
		m_Panel.gameObject.SetActive(false);
		m_Info.gameObject.SetActive(false);
		EndSynchronized ();
	}
	
	
	/// <summary>
	/// Only the first tag is read; tags other than "open" and "close" start nothing, and
	/// EndSynchronized is not called for them.
	/// </summary>
	public override void OnExecCue(string[] tag){
		switch(tag[0]){
		case "open": StartCoroutine(ShowMotion()); break;
		case "close":StartCoroutine (CloseMotion()); break;
		}
	}
	public override void  SetInitialize(object obj){}
	public override void  DrawUpdate(){
		
	}
}

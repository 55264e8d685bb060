/*
 * View for the event battle screen that runs cue tags from its control as coroutines. "open" pulls
 * the main camera from z=1 to 0 while fading the front image out. "close" pushes the camera to
 * z=0.5 while fading the front image back in, and "closemenu" only marks the view hidden. Each
 * motion calls EndSynchronized after its wait so the cue queue can advance. All durations scale
 * with the AnimationSpeed setting.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

public class EventBattleView : ViewBase
{

	[SerializeField, SetComponent("./backSprite")]
	private SpriteRenderer _backSprite;

	[SerializeField]
	private MapMenuHandler m_menuPanel;

	[SerializeField]
	private Image _Front;

	public override void ResetControlComponents()
	{
		this.SetControlComponents();
	}

	public override void SetControlComponents()
	{
	}

	private void Awake()
	{
	}

	private void Start()
	{

	}

	private void Update()
	{

	}



	private IEnumerator ShowMotion()
	{
		this.isShow = true;

		Camera.main.transform.localPosition = new Vector3(0, 0, 1f);
		Camera.main.transform.DOLocalMove(new Vector3(0, 0, 0), 1.0f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutQuint);

		_Front.DOFade(0, 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
		yield return new WaitForSeconds(1.0f * UIMod.Settings.Instance.Common.AnimationSpeed);
		this.EndSynchronized();
		yield break;
	}

	private IEnumerator CloseMotion()
	{

		isShow = false;

		Camera.main.transform.DOLocalMove(new Vector3(0, 0, 0.5f), 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.InQuint);

		// The fade waits 0.2 and lasts 0.3 speed units, so it ends together with the 0.5 camera
		// move and the wait.
		_Front.DOFade(1f, 0.3f * UIMod.Settings.Instance.Common.AnimationSpeed).SetDelay(0.2f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
		yield return new WaitForSeconds(0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
		this.EndSynchronized();
		yield break;
	}


	private IEnumerator CloseMenuMotion()
	{
		isShow = false;
		this.EndSynchronized();
		yield break;
	}

	public override void OnExecCue(string[] tag)
	{
		// Only the first tag is read; any other tag starts no coroutine.
		string text = tag[0];
		switch (text)
		{
			case "open":
				base.StartCoroutine(this.ShowMotion());
				break;
			case "close":
				base.StartCoroutine(this.CloseMotion());
				break;
			case "closemenu":
				base.StartCoroutine(this.CloseMenuMotion());
				break;
		}
	}

	public override void SetInitialize(object obj)
	{
	}

	public override void DrawUpdate()
	{
	}

	public Vector3 SetCameraPotion(Vector3 v, float p)
	{
		// An offset of 100 at p=0 shrinks to 0 at p=1; at p=0.5, (0,0,10) becomes (0,0,-40).
		float d = Mathf.Lerp(100f, 0f, p);

		v.z = v.z - d;

		return new Vector3(v.x, v.y, v.z);
	}

	public Vector3 SetAnglePar(float p)
	{
		// The X angle runs from 50 at p=0 to 55 at p=1.
		return new Vector3(Mathf.Lerp(50f, 55f, p), 0f, 0f);
	}

	public void SetBackImage(string s)
	{
		// Loads from advBgs with a centred pivot and 100 pixels per unit.
		this._backSprite.sprite = BinaryLoad.LoadSprite("advBgs/" + s, 0.5f, 0.5f, BinaryLoad.LoadType.Auto, 100f);
	}
}

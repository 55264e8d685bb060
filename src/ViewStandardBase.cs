/*
 * Base view that wraps a "Stage" target, an optional "Back" image and a set of data objects, and
 * supplies shared fade, slide and position helpers. SetControlComponents builds _Datas from
 * _Objects. The show coroutines zero the target's position after saving it, and the close
 * coroutines restore it before deactivating. Each one finishes with EndSynchronized once its tween
 * time has passed.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 標準ビュー基本クラス
/// </summary>
public class ViewStandardBase : ViewBase
{
	[SerializeField]
	[SetComponent("Stage")]
	protected ViewObjectData _Target;

	/// <summary>
	/// Written by SetTargetPositionZero and read back by RestorTargetPosition; it holds a valid
	/// value only after a show has run.
	/// </summary>
	protected Vector2 _storTargetPosition;

	[SerializeField]
	protected GameObject[] _Objects;

	[SerializeField]
	protected ViewObjectDatas[] _Datas;

	/// <summary>
	/// 表示対象オブジェクト：
	/// </summary>
	[SerializeField]
	[SetComponent("Back")]
	protected Image _Back;

	[SerializeField]
	[SetComponent("Front")]
	protected Image _Front;
	//=========================================================================
	public override void ResetControlComponents()
	{
		SetControlComponents();
	}

	public override void SetControlComponents()
	{
		// _Datas is rebuilt from _Objects, so any earlier wrappers are dropped.
		_Datas = GetInstance(_Objects);
	}

	//=========================================================================
	//配列管理のクラス作る
	public ViewObjectDatas[] GetInstance(GameObject[] obj)
	{
		// Returns null rather than an empty array when there is nothing to wrap, so callers that
		// loop over _Datas need at least one object.
		if (obj == null || obj.Length <= 0)
			return null;

		var instance = new ViewObjectDatas[obj.Length];
		for (int i = 0; i < obj.Length; i++)
			instance[i] = new ViewObjectDatas(obj[i]);
		return instance;
	}
	//GameObjectから変換
	public ViewObjectDatas GetInstance(GameObject obj)
	{
		return new ViewObjectDatas(obj);
	}

	//MonoBehaviourから変換
	public ViewObjectDatas GetInstance(MonoBehaviour obj)
	{
		return new ViewObjectDatas(obj.gameObject);
	}
	//=========================================================================

	// 命令受け取り
	public override void OnExecCue(string[] tag)
	{
	}
	//=========================================================================
	public override void SetInitialize(System.Object obj)
	{
	}
	//=========================================================================
	public override void DrawUpdate()
	{
	}

	//=========================================================================
	/// <summary>
	/// ビューオブジェクト系の透過度を変更する
	/// </summary>
	/// <param name="n"></param>
	public void SetAlphaViewObject(float n)
	{
		// Null entries are skipped; the loop does not allow _Datas itself to be null.
		foreach (var v in _Datas)
		{
			if (v == null)
				continue;

			v.canvasGroup.alpha = n;
		}

	}
	/// <summary>
	/// ビューオブジェクト系をフェードインさせる
	/// </summary>
	/// <param name="tm"></param>
	/// <param name="dy"></param>
	public void FadeInViewObject(float tm, float dy)
	{
		foreach (var v in _Datas)
		{
			if (v == null)
				continue;
			v.canvasGroup.alpha = 0;
			// The alpha is forced to 0 first, so the fade starts from transparent even if the
			// object was visible; every element shares the same delay dy.
			v.canvasGroup.DOFade(1, tm).SetDelay(dy).SetEase(Ease.Linear);
		}
	}
	/// <summary>
	/// ビューオブジェクト系をフェードアウトさせる
	/// </summary>
	/// <param name="tm"></param>
	/// <param name="dy"></param>
	public void FadeOutViewObject(float tm, float dy)
	{
		foreach (var v in _Datas)
		{
			if (v == null)
				continue;

			v.canvasGroup.alpha = 1;
			v.canvasGroup.DOFade(0, tm).SetDelay(dy).SetEase(Ease.Linear);
		}

	}
	/// <summary>
	/// ビューオブジェクト系をポジション調整させる
	/// </summary>
	/// <param name="tm"></param>
	/// <param name="dy"></param>
	public void DOAnchorPosXViewObject(float tm, float dy)
	{
		foreach (var v in _Datas)
		{
			if (v == null)
				continue;
			
			//ポジション調整
			v.rectTransform.DOAnchorPosX(v.startPos.x, tm).SetDelay(dy).SetEase(Ease.OutQuint);

		}
	}

	/// <summary>
	/// ビューオブジェクト系をポジション調整させる
	/// </summary>
	/// <param name="tm"></param>
	/// <param name="dy"></param>
	public void DOAnchorPosXViewObject(float xx, float tm, float dy)
	{
		foreach (var v in _Datas)
		{
			if (v == null)
				continue;
			//ポジション調整
			v.rectTransform.DOAnchorPosX(xx, tm).SetDelay(dy).SetEase(Ease.OutQuint);
		}
	}
	/// <summary>
	/// ビューオブジェクト系をポジション調整させる
	/// </summary>
	/// <param name="tm"></param>
	/// <param name="dy"></param>
	public void DOAnchorPosYViewObject(float tm, float dy)
	{
		foreach (var v in _Datas)
		{
			if (v == null)
				continue;
			//ポジション調整
			v.rectTransform.DOAnchorPosY(v.startPos.y, tm).SetDelay(dy).SetEase(Ease.OutQuint);

		}
	}

	/// <summary>
	/// ビューオブジェクト系をポジション調整させる
	/// </summary>
	/// <param name="tm"></param>
	/// <param name="dy"></param>
	public void DOAnchorPosYViewObject(float xx, float tm, float dy)
	{
		foreach (var v in _Datas)
		{
			if (v == null)
				continue;
			//ポジション調整
			v.rectTransform.DOAnchorPosY(xx, tm).SetDelay(dy).SetEase(Ease.OutQuint);
		}
	}
	//===============================================================
	/// <summary>
	/// Active状態
	/// </summary>
	/// <param name="b"></param>
	public void SetActive(bool b)
	{
		// Toggles only the stage target; _Back and the data objects are left as they are.
		_Target.SetActive(b);
	}
	/// <summary>
	/// 元のポジションに戻す
	/// </summary>
	public void RestorTargetPosition()
	{
		//移動先
		_Target.rectTransform.anchoredPosition = _storTargetPosition;
		//移動先２
		if (_Back != null)
		{
			// _Back shares the target's saved position, so both return together.
			_Back.rectTransform.anchoredPosition = _storTargetPosition;
		}
	}
	/// <summary>
	/// ポジションを保存して0に移動
	/// </summary>
	public void SetTargetPositionZero()
	{
		//一旦保存
		_storTargetPosition = _Target.rectTransform.anchoredPosition;

		//移動
		_Target.rectTransform.anchoredPosition = Vector2.zero;

		//同期する
		if (_Back != null)
			_Back.rectTransform.anchoredPosition = Vector2.zero;

	}
	//===============================================================

	protected IEnumerator ShowStageMotionStandard()
	{
		isShow = true;
		_Target.SetActive(true);
		// The position is saved here and restored in the close coroutine; calling show twice
		// without a close saves the zero position.
		SetTargetPositionZero();
		_Target.FadeIn(0.3f);

		// The wait matches the 0.3 s fade, so EndSynchronized fires when the stage is fully
		// visible.
		yield return new WaitForSeconds(0.3f);

		EndSynchronized();
		yield break;
	}

	protected IEnumerator CloseStageMotionStandard()
	{
		isShow = false;
		_Target.FadeOut(0.2f);
		yield return new WaitForSeconds(0.2f);
		// The restore happens after the fade so the move back is not seen.
		RestorTargetPosition();
		_Target.SetActive(false);

		EndSynchronized();
		yield break;
	}

	//===============================================================
	//===============================================================
	protected IEnumerator ShowSlideMotionStandard()
	{
		isShow = true;
		_Target.SetActive(true);
		SetTargetPositionZero();

		// The stage starts 100 units left of the origin and slides to 0; the close coroutine
		// slides it to +100, so it enters from the left and exits to the right.
		_Target.SetAnchoredPositionBase(-100f, 0);
		_Target.SetAlpha(0);
		_Target.rectTransform.DOAnchorPosX(0, 0.3f).SetEase(Ease.OutQuint);
		_Target.canvasGroup.DOFade(1, 0.3f).SetEase(Ease.Linear);

		if (_Back != null)
		{
			// Any earlier tint on _Back is replaced with transparent white before it fades in.
			_Back.color = new Color(1,1,1,0);
			_Back.DOFade(1, 0.3f).SetEase(Ease.Linear);
		}


		yield return new WaitForSeconds(0.3f);

		EndSynchronized();
		yield break;
	}

	protected IEnumerator CloseSlideMotionStandard()
	{
		isShow = false;
		_Target.rectTransform.DOAnchorPosX(100f, 0.2f).SetEase(Ease.InQuint);
		_Target.canvasGroup.DOFade(0, 0.2f).SetEase(Ease.Linear);
		if (_Back != null)
		{
			_Back.DOFade(0, 0.2f).SetEase(Ease.Linear);
		}

		yield return new WaitForSeconds(0.2f);
		// This runs after the 0.2 s tweens have finished, which puts the stage back from x = 100
		// to its saved position.
		RestorTargetPosition();
		_Target.SetActive(false);

		EndSynchronized();
		yield break;
	}
}

using CoreSystem;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 矩形キャラクター ViewObject移動・退場時君ようスクリプト
/// 読ませるようのプレハブみたいな
/// </summary>
[AddComponentMenu("Core/ViewObjectData")]  //ユーザーコンポーネントを登録
[RequireComponent(typeof(CanvasGroup))]
[DisallowMultipleComponent]
public class ViewObjectData : MonoBehaviour
{
	/// <summary>
	/// オリジナルの座標
	/// </summary>
	public Vector2 startPos;
	/// <summary>
	/// オブジェクト本体
	/// </summary>
	public RectTransform rectTransform;

	public CanvasGroup canvasGroup;

	//=========================================================================
	public Vector2 anchoredPosition
	{
		get { return rectTransform.anchoredPosition; }
		set { rectTransform.anchoredPosition = value; }
	}
	public Vector3 localScale
	{
		get { return rectTransform.localScale; }
		set { rectTransform.localScale = value; }
	}
	public Vector3 localEulerAngles
	{
		get { return rectTransform.localEulerAngles; }
		set { rectTransform.localEulerAngles = value; }
	}
	public float alpha
	{
		get { return canvasGroup.alpha; }
		set { canvasGroup.alpha = value; }
	}
	//=========================================================================
	//=========================================================================
	// pos座標に値をプラスしたい時に
	public Vector2 GetPostion(float x, float y)
	{
		// Y is subtracted, so a positive y moves down: startPos (10, 50) with (5, 20) gives (15,
		// 30).
		return new Vector2(startPos.x + x, startPos.y - y);

	}
	//=========================================================================
	/// <summary>
	/// 指定した場所に移動(X)
	/// </summary>
	/// <param name="n"></param>
	public void SetAnchoredPositionX(float n)
	{
		Vector2 pos = rectTransform.anchoredPosition;
		pos.x = n;
		rectTransform.anchoredPosition = pos;
	}
	/// <summary>
	/// 指定した場所に移動(Y)
	/// </summary>
	/// <param name="n"></param>
	public void SetAnchoredPositionY(float n)
	{
		Vector2 pos = rectTransform.anchoredPosition;
		pos.y = n;
		rectTransform.anchoredPosition = pos;
	}
	/// <summary>
	/// 指定した場所に移動(xY)
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	public void SetAnchoredPositionBase(float x, float y)
	{
		rectTransform.anchoredPosition = new Vector2(x, y);

	}
	/// <summary>
	/// 指定した場所に移動(オリジナル基準)
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	public void SetAnchoredPosition(float x, float y)
	{
		// Offsets are relative to startPos, not to the current position.
		rectTransform.anchoredPosition = GetPostion(x, y);

	}
	//--------------------------------------
	/// <summary>
	/// 最初の座標に戻す
	/// </summary>
	public void ResetAnchoredPosition()
	{
		rectTransform.anchoredPosition = startPos;
	}
	/// <summary>
	/// 座標を0にする
	/// </summary>
	public void SetAnchoredPositionZero()
	{
		rectTransform.anchoredPosition = Vector2.zero;
	}
	//=========================================================================
	/// <summary>
	/// アルファ値を設定
	/// </summary>
	/// <param name="n"></param>
	public void SetAlpha(float n)
	{
		canvasGroup.alpha = n;
	}
	/// <summary>
	/// このゲームオブジェクトの表示・非表示を決める
	/// </summary>
	/// <param name="b"></param>
	public void SetActive(bool b)
	{
		gameObject.SetActive(b);
	}
	//=========================================================================
	/// <summary>
	/// DOFadeで透明から現す(都合上移動前方に使用なら表示)
	/// </summary>
	/// <param name="tm"></param>
	public void FrontFadeIn(float tm)
	{
		FrontFadeIn(tm, 0);
	}
	/// <summary>
	/// DOFadeで透明から現す(都合上移動前方に使用なら表示)
	/// </summary>
	/// <param name="tm"></param>
	/// <param name="dy">出現までの時間</param>
	public void FrontFadeIn(float tm, float dy)
	{
		// Despite the name, this shows the object fully opaque at zero and fades it to
		// transparent, then puts it back at startPos and hides it when the fade completes.
		SetAnchoredPositionZero();
		alpha = 1;
		SetActive(true);

		// The delay dy holds the object visible and opaque before the fade begins.
		canvasGroup.DOFade(0, tm).SetDelay(dy).SetEase(Ease.Linear).OnComplete(() =>
		{
			ResetAnchoredPosition();
			SetActive(false);

		});
	}



	/// <summary>
	/// DOFadeで透明から現す
	/// </summary>
	/// <param name="tm"></param>
	public void FadeIn(float tm)
	{
		// Alpha is forced to 0 first so the fade always runs from fully transparent, whatever the
		// current alpha.
		alpha = 0;
		canvasGroup.DOFade(1, tm).SetEase(Ease.Linear);
	}
	//=========================================================================
	/// <summary>
	/// DOFadeで透明から消す(都合上移動前方に使用なら消える)
	/// </summary>
	/// <param name="tm"></param>
	public void FrontFadeOut(float tm)
	{
		FrontFadeOut(tm, 0);
	}
	/// <summary>
	/// DOFadeで透明から消す(都合上移動前方に使用なら消える)
	/// </summary>
	/// <param name="tm"></param>
	/// <param name="dy">消えるまでの時間</param>
	public void FrontFadeOut(float tm, float dy)
	{
		// Despite the name, this fades from transparent to opaque and leaves the object active;
		// nothing hides it afterwards.
		SetAnchoredPositionZero();
		alpha = 0;
		SetActive(true);

		canvasGroup.DOFade(1, tm).SetDelay(dy).SetEase(Ease.Linear);

	}
	/// <summary>
	/// DOFadeで透明から消す
	/// </summary>
	/// <param name="tm"></param>
	public void FadeOut(float tm)
	{
		// Alpha is forced to 1 first so the fade always runs from fully opaque.
		alpha = 1;
		canvasGroup.DOFade(0, tm).SetEase(Ease.Linear);
	}

	//=========================================================================
}

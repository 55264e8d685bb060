/*
 * Wraps one UI GameObject with its RectTransform and CanvasGroup, recording its anchored position
 * at construction as the base for offset moves, resets and alpha fades. Only the GameObject
 * constructor fills the components the other members use, and the fades run through DOTween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


[System.Serializable]
public class ViewObjectDatas
{
    public GameObject gameObject;
    public Vector2 startPos;
    public RectTransform rectTransform;
    public CanvasGroup canvasGroup;

    public ViewObjectDatas()
    {
        gameObject = null;
        rectTransform = null;
        canvasGroup = null;
    }

    public ViewObjectDatas(GameObject g)
    {
        gameObject = g;
        if (gameObject != null)
        {
            rectTransform = g.GetComponent<RectTransform>();
            canvasGroup = g.GetComponent<CanvasGroup>();
            // Reading this throws if the object has no RectTransform; the stored start is what
            // ResetAnchoredPosition and offset moves refer to.
            startPos = rectTransform.anchoredPosition;

            if (canvasGroup == null)
            {
                // Ensures SetAlpha and the fades always have a CanvasGroup to drive.
                canvasGroup = g.AddComponent<CanvasGroup>();
            }
        }
    }
    public Vector2 GetPostion(float x, float y)
    {
        // Y is subtracted, so positive y moves down: start (100, 50) with x 10, y 20 gives (110,
        // 30).
        return new Vector2(startPos.x + x, startPos.y - y);
    }

    public void SetAnchoredPositionX(float n)
    {
        Vector2 v = rectTransform.anchoredPosition;
        v.x = n;
        rectTransform.anchoredPosition = v;
    }

    public void SetAnchoredPositionY(float n)
    {
        Vector2 v = rectTransform.anchoredPosition;
        v.y = n;
        rectTransform.anchoredPosition = v;
    }

    public void SetAnchoredPositionBase(float x, float y)
    {
        rectTransform.anchoredPosition = new Vector2(x, y);
    }

    public void SetAnchoredPosition(float x, float y)
    {
        rectTransform.anchoredPosition = GetPostion(x, y);
    }

    public void ResetAnchoredPosition()
    {
        rectTransform.anchoredPosition = startPos;
    }

    public void SetAnchoredPositionZero()
    {
        rectTransform.anchoredPosition = Vector2.zero;
    }

    public void SetAlpha(float n)
    {
        canvasGroup.alpha = n;
    }

    public void SetActive(bool b)
    {
        gameObject.SetActive(b);
    }

    public void FadeIn(float tm)
    {
        // Starts fully transparent so the linear tween covers 0 to 1 over tm seconds.
        canvasGroup.alpha = 0f ;
        canvasGroup.DOFade(1f ,tm).SetEase(Ease.Linear);
    }

    public void FadeOut(float tm)
    {
        canvasGroup.alpha = 1f;
        canvasGroup.DOFade(0f, tm).SetEase(Ease.Linear);
    }
}

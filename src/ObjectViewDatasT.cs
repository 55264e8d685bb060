/*
 * Typed view record: Set takes a GameObject and caches its RectTransform, its component T and a
 * CanvasGroup, adding one if missing, and records the starting anchored position.
 */
using UnityEngine;

[System.Serializable]
public class ObjectViewDatasT<T> : ViewObjectDatas where T : MonoBehaviour
{
    public T obj;

    public ObjectViewDatasT() : base()
    {
        gameObject = null;
        rectTransform = null;
        canvasGroup = null;
        obj = null;
    }

    /// <summary>
    /// ゲームオブジェクトからビューの管理構造を初期化(new)
    /// </summary>
    /// <param name="g">ゲームオブジェクト</param>
    public void Set(GameObject g)
    {
        gameObject = g;
        if (gameObject != null)
        {
            rectTransform = g.GetComponent<RectTransform>();
            obj = g.GetComponent<T>();
            canvasGroup = g.GetComponent<CanvasGroup>();
            // Adding the group here means canvasGroup is non-null whenever gameObject is.
            if (canvasGroup == null)
            {
                canvasGroup = g.AddComponent<CanvasGroup>();
            }
            // The object must have a RectTransform, or this line throws on a null rectTransform.
            startPos = rectTransform.anchoredPosition;
        }
    }
}

/*
 * Attached to each pooled list item; when the event system selects the item, it hands its
 * RectTransform to the owner given to Set, which scrolls it into view.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ObjectRectActiveReciever : MonoBehaviour, ISelectHandler
{
    private IObjectRectActiveReciever _objectRectActiveReciever;

    private RectTransform _rectTransform;


    public void Set(IObjectRectActiveReciever o)
    {
        _objectRectActiveReciever = o;
        _rectTransform = GetComponent<RectTransform>();
    }


    public void OnSelect(BaseEventData eventData)
    {
        _objectRectActiveReciever.SetScreenFoucas(_rectTransform);
    }


}

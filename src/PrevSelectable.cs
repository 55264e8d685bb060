/*
 * A Selectable that, once selected, raises ThrowEvent from a coroutine at the end of that frame,
 * after rendering, so listeners run after the selection itself has finished.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[AddComponentMenu("Core/ThrowSelectable")]
[DisallowMultipleComponent]
public class PrevSelectable : Selectable
{
	public static Selectable PrevSelect;
    public UnityEvent ThrowEvent;

	public override void OnSelect (BaseEventData eventData)
    {
	   base.OnSelect(eventData);
       StartCoroutine(ThrowEventInvoke());
    }
    
    public IEnumerator ThrowEventInvoke()
    {
        yield return new WaitForEndOfFrame();
        this.ThrowEvent.Invoke();
    }
}

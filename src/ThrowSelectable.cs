/*
 * Selectable that, each time it gains selection, waits until the end of that frame and then
 * invokes ThrowEvent, so listeners run after the current frame's selection handling.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

[AddComponentMenu("Core/ThrowSelectable")]
[DisallowMultipleComponent]
public class ThrowSelectable : UnityEngine.UI.Selectable {
    public UnityEvent ThrowEvent;

    public override void OnSelect( BaseEventData eventData ) {
        base.OnSelect(eventData);
        StartCoroutine( ThrowEventInvoke() );
    }

    //フレーム終了後にイベントを投げる
    public IEnumerator ThrowEventInvoke() {
        yield return new WaitForEndOfFrame();
        ThrowEvent.Invoke();
    }
}

/*
 * Forwards selection: when this object is selected and selectDirection is not none, it waits until
 * the end of the frame and then selects the neighbour that its Selectable's navigation names for
 * that direction.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

[AddComponentMenu("Core/ThrowSelectableEvent")]
[DisallowMultipleComponent]
public class ThrowSelectableEvent : MonoBehaviour, ISelectHandler {
    /// <summary>
    /// none turns forwarding off; each other value picks one navigation neighbour.
    /// </summary>
    public enum SelectDirect {
        none = 0,
        up = 1,
        down = 2,
        left = 3,
        right = 4,
    }

    public SelectDirect selectDirection;

    public void OnSelect( BaseEventData eventData ) {
        if ( selectDirection != SelectDirect.none ) {
            StartCoroutine( ThrowEventInvoke() );
        }
    }

    //フレーム終了後に指定方向へ選択を移す
    private IEnumerator ThrowEventInvoke() {
        yield return new WaitForEndOfFrame();
        // Read at forwarding time; without a Selectable on the object nothing is selected.
        var selectable = GetComponent<UnityEngine.UI.Selectable>();
        if ( selectable != null ) {
            switch ( selectDirection ) {
            case SelectDirect.up:    selectable.navigation.selectOnUp.Select();    break;
            case SelectDirect.down:  selectable.navigation.selectOnDown.Select();  break;
            case SelectDirect.left:  selectable.navigation.selectOnLeft.Select();  break;
            case SelectDirect.right: selectable.navigation.selectOnRight.Select(); break;
            }
        }
    }
}

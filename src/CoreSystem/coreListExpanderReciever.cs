/*
 * Attached by coreListExpander to each pooled item, it holds the owning list, the data index the
 * item shows (-1 for none) and the scroll direction to apply when the item is chosen. Set must run
 * first: until then OnSelect does nothing, and afterwards it hands the item's Selectable to the
 * list's SetSelect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace CoreSystem{
    [AddComponentMenu("Core/Expander/coreListExpanderReciever")]
    [DisallowMultipleComponent]
    public class coreListExpanderReciever : MonoBehaviour, ISelectHandler {
            private coreListExpander _reciever;
            public coreListExpander.SelectDirect selectDirection;
            private RectTransform _rectTransform;
            public int listIndex=-1;
            public void Set(coreListExpander o){
                _reciever =o;
                _rectTransform = GetComponent<RectTransform>();
            }
            public void OnSelect(BaseEventData eventData){
                if(_reciever!=null){
                    Selectable aa = GetComponent<Selectable>();
                    _reciever.SetSelect(aa);
                }
            }
            /// <summary>
            /// Maps selectDirection to the matching navigation neighbour; none and fit return s
            /// itself, and a null s gives null.
            /// </summary>
            private Selectable GetSelectDirection(Selectable s){
                if(s==null)return null;
                switch(selectDirection){
                    case coreListExpander.SelectDirect.up:
                        return s.navigation.selectOnUp;
                    case coreListExpander.SelectDirect.down:
                        return s.navigation.selectOnDown;
                    case coreListExpander.SelectDirect.left:
                        return s.navigation.selectOnLeft;
                    case coreListExpander.SelectDirect.right:
                        return s.navigation.selectOnRight;
                    default:
                        return s;
                }
            }
            /// <summary>
            /// Waits until the end of the frame, then asks the list to scroll in selectDirection.
            /// </summary>
            private IEnumerator ThrowEventInvoke(Selectable sc)
            {
                yield return new WaitForEndOfFrame();
                _reciever.SetDataUpperEvent(selectDirection);
            }    
        }
}

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreEventSelectExpander")]
	[DisallowMultipleComponent]
	public class coreEventSelectExpander : Selectable {
		
		[SerializeField]
		private UnityEvent m_OnSelect;
		
		#region Built-in Event Methods
		// Update is called once per frame
		void Update() {
		}
		#endregion
		
		/*
		 * Function  : OnSelect
		 * Arguments : eventData - BaseEventData as of callback
		 */
        public override void OnSelect(BaseEventData eventData) {
			// The base OnSelect is not called, so Selectable's own selection handling is skipped,
			// and handlers receive no event data.
			m_OnSelect.Invoke();
        }
	}
}

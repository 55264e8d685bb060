using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreEventEnterExpander")]
	[DisallowMultipleComponent]
	public class coreEventEnterExpander : MonoBehaviour,IPointerEnterHandler {
		public int buttonIndex;
		[SerializeField]
		private coreButtonEvent m_OnEnter;
		#region Built-in Event Methods
		// Update is called once per frame
		void Update() {
		}
		#endregion
		/*
		 * Function  : OnPointerEnter
		 * Arguments : eventData - PointerEventData as of callback
		 */
		public void OnPointerEnter(PointerEventData eventData) {
			// Fires each time the pointer enters this element; no event is raised when the pointer
			// leaves.
			m_OnEnter.Invoke(new coreButtonEventData(gameObject, null, eventData, buttonIndex));
		}
	}
}

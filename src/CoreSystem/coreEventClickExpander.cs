using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreEventClickExpander")]
	[DisallowMultipleComponent]
	public class coreEventClickExpander : MonoBehaviour, IPointerClickHandler {
		public int buttonIndex;

		[SerializeField]
		private coreButtonEvent m_OnClick;

		#region Built-in Event Methods
		// Update is called once per frame
		void Update() {
		
		}
		#endregion
		/*
		 * Function  : OnPointerClick
		 * Arguments : eventData - PointerEventData as of callback
		 */
		public void OnPointerClick(PointerEventData eventData) {
			// Passes this GameObject, the pointer data and buttonIndex to every handler set in the
			// editor, once per reported click.
			m_OnClick.Invoke(new coreButtonEventData(gameObject, null, eventData, buttonIndex));
		}
	}
}

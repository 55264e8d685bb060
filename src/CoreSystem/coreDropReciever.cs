/*
 * Handles a left-button drop. It marks a drop in progress on the linked coreDropMasterReciever,
 * then invokes m_OnDrop with the master's dragged object, this receiver and buttonIndex. Finally
 * it has the master put the dragged object back.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreDropReciever")]
	[DisallowMultipleComponent]
	public class coreDropReciever : MonoBehaviour, IDropHandler {
		[SerializeField]
		private	coreDropMasterReciever		_parent;
		public	int							buttonIndex = -1;

		[SerializeField]
		private coreButtonEvent				m_OnDrop = new coreButtonEvent();

		public void					AddEndDrag( UnityAction<coreButtonEventData> ev) {
			m_OnDrop.AddListener( ev);
		}
		public void					RemoveEndDrag( UnityAction<coreButtonEventData> ev) {
			m_OnDrop.RemoveListener( ev);
		}
		public void					SetEndDrag( UnityAction<coreButtonEventData> ev) {
			m_OnDrop.RemoveAllListeners();
			m_OnDrop.AddListener( ev);
		}
		public void					SetEndDrag( coreButtonEvent ev) {
			m_OnDrop = ev;
		}

		public void			OnDrop( PointerEventData eventData) {
			if ( eventData.button == PointerEventData.InputButton.Left) {
				if ( _parent != null) {
					// Setting IsDroping keeps the master's Update from resetting the drag on its
					// own while the drop listeners run.
					_parent.IsDroping = true;
				}

				m_OnDrop.Invoke( new coreButtonEventData( ( _parent != null) ? _parent.DrugTarget : null,  this.gameObject, eventData, buttonIndex));

				if ( _parent != null) {
					_parent.ResetDrag();
				}
			}
		}
	}
}

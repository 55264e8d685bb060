/*
 * Carries drag, drop and button data to listeners through a serializable UnityEvent. Every
 * constructor calls Clear first, so any field a constructor does not set stays null, and
 * buttonIndex stays -1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace CoreSystem {
	[System.Serializable]
	public class coreButtonEvent : UnityEvent<coreButtonEventData> {
	}

	public class coreButtonEventData {
		public GameObject				selectTarget;
		public GameObject				selectTargetDrop;
		public int						buttonIndex = -1;
		public PointerEventData			eventData;

		public coreButtonEventData() {
			Clear();
		}

		public coreButtonEventData( GameObject target) {
			Clear();
			selectTarget = target;
		}

		public coreButtonEventData( GameObject target, int o) {
			Clear();
			selectTarget = target;
			buttonIndex = o;
		}

		/// <summary>
		/// A null expander leaves the cleared defaults: selectTarget null and buttonIndex -1.
		/// </summary>
		public coreButtonEventData( coreExpanderEventBase target) {
			Clear();
			if ( target != null) {
				selectTarget = target.gameObject;
				buttonIndex = target.buttonIndex;
			}
		}

		public coreButtonEventData( GameObject target, GameObject droptarget, PointerEventData ev, int o) {
			Clear();
			selectTarget = target;
			selectTargetDrop = droptarget;
			eventData = ev;
			buttonIndex = o;
		}

		public void Clear() {
			selectTarget = null;
			selectTargetDrop = null;
			eventData = null;
			buttonIndex = -1;
		}
	}
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreDropMasterReciever")]
	[DisallowMultipleComponent]
	public class coreDropMasterReciever : MonoBehaviour, IDropHandler {
		public	GameObject					DrugTarget;
		public	bool						IsDroping;

		public	bool				activeSelf {
			get {
				return this.gameObject.activeSelf;
			}
		}

		/// <summary>
		/// Start this instance.
		/// </summary>
		void Start() {
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		void Update() {
			// Ends a drag that was released anywhere other than a receiver. It runs only once no
			// mouse or touch is held and no drop is in progress.
			if (Input.GetMouseButton( 0) == false) {
				if ( CoreModalControl.IsTouch == false) {
					if ( DrugTarget != null) {
						if( IsDroping == false) {
							ResetDrag();
						}
					}
				}
			}
		}

		/// <summary>
		/// On the drop.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void			OnDrop( PointerEventData eventData) {
		}

		public void			OnPointerEnter( PointerEventData eventData) {
		}

		/// <summary>
		/// Resets the drag.
		/// </summary>
		public void			ResetDrag() {
			// Deactivating the object is what marks the end of the drag; while it is inactive this
			// does nothing.
			if ( this.gameObject.activeSelf) {
				if ( DrugTarget != null) {
					DrugTarget.GetComponent<coreDrugExpander>().ResetPosision();
				}
				DrugTarget = null;
				IsDroping = false;
				this.gameObject.SetActive( false);
			}
		}

		public void			SetActive( bool b) {
			this.gameObject.SetActive(b);
		}

		/// <summary>
		/// Sets the drug target.
		/// </summary>
		/// <param name="obj">Object.</param>
		public void			SetDrugTarget( GameObject obj) {
			// Clears the drop flag so the next release without a drop still resets.
			IsDroping = false;
			DrugTarget = obj;
		}
	}
}

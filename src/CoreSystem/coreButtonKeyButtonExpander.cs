/*
 * Each frame, while its own button is the EventSystem's selected object, it reads the raw Vertical
 * and Horizontal axes. It then clicks the GameObject assigned to that direction through
 * CoreModalControl.ExecuteEventClick. A lock flag makes each push fire once, until the input
 * returns inside the dead zone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreButtonKeyButtonExpander")]
	[RequireComponent(typeof( Button))]
	[DisallowMultipleComponent]
	public class coreButtonKeyButtonExpander : coreButtonExpander {
		[SerializeField]
		protected	GameObject			m_ParentControl;

		[SerializeField]
		protected	GameObject			m_OnUpKey;
		[SerializeField]
		protected	GameObject			m_OnDownKey;
		[SerializeField]
		protected	GameObject			m_OnRightKey;
		[SerializeField]
		protected	GameObject			m_OnLeftKey;

		private		float				KeyDeadZone = 0.1f;
		public		bool				isKeyEnable = true;
		private		bool				m_KeyLock = false;

		protected	override void		Start() {
		}

		private	void					Update() {
			if ( isKeyEnable)
				OnKeyCheck();
		}

		public void					OnKeyCheck() {
			if ( EventSystem.current.currentSelectedGameObject != gameObject) {
				return;
			}

			// Vertical is checked before horizontal, so a diagonal push clicks only the up or down
			// target.
			if ( Input.GetAxisRaw( "Vertical") > KeyDeadZone) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					CoreModalControl.ExecuteEventClick( m_OnUpKey);
				}
			} else if ( Input.GetAxisRaw( "Vertical") < - KeyDeadZone) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					CoreModalControl.ExecuteEventClick( m_OnDownKey);
				}
			} else if ( Input.GetAxisRaw("Horizontal" ) > KeyDeadZone) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					CoreModalControl.ExecuteEventClick( m_OnRightKey);
				}
			} else if ( Input.GetAxisRaw( "Horizontal") < - KeyDeadZone) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					CoreModalControl.ExecuteEventClick( m_OnLeftKey);
				}
			} else {
				// The lock clears only when both axes sit within ±0.1, which re-arms the next
				// click.
				m_KeyLock = false;
			}
		}
	}
}

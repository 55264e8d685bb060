/*
 * While this button is the EventSystem's selected object, it turns the directional axes and four
 * named input buttons into UnityEvents. Update polls every frame while isKeyEnable is true. One
 * shared lock flag fires a single event per press and stays set until every checked input is
 * released.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreButtonKeyExpander")]
	[RequireComponent(typeof( Button))]
	[DisallowMultipleComponent]
	public class coreButtonKeyExpander : coreButtonExpander {
		[SerializeField]
		protected	GameObject			m_ParentControl;

		[SerializeField]
		protected	UnityEvent			m_OnUpKey;
		[SerializeField]
		protected	UnityEvent			m_OnDownKey;
		[SerializeField]
		protected	UnityEvent			m_OnLeftKey;
		[SerializeField]
		protected	UnityEvent			m_OnRightKey;
		[SerializeField]
		protected	UnityEvent			m_OnHomeKey;
		[SerializeField]
		protected	UnityEvent			m_OnResetKey;
		[SerializeField]
		protected	UnityEvent			m_OnLKey;
		[SerializeField]
		protected	UnityEvent			m_OnRKey;

		private		float				KeyDeadZone = 0.1f;
		public		bool				isKeyEnable = true;
		private		bool				m_KeyLock = false;

		/// <summary>
		/// This empty override stops coreButtonExpander's Start from running here, since it never
		/// calls base.Start.
		/// </summary>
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

			// Inputs are tested in a fixed order: up, down, left, right, HomeMode, ResetMode,
			// LeftButton, RightButton. Only the first active one counts, so holding two inputs
			// reports the earlier one.
			if ( Input.GetAxisRaw( "Vertical") > KeyDeadZone) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					m_OnUpKey.Invoke();
				}
			} else if ( Input.GetAxisRaw( "Vertical") < - KeyDeadZone) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					m_OnDownKey.Invoke();
				}
			} else if ( Input.GetAxisRaw("Horizontal" ) < - KeyDeadZone) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					m_OnLeftKey.Invoke();
				}
			} else if ( Input.GetAxisRaw( "Horizontal") > KeyDeadZone) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					m_OnRightKey.Invoke();
				}
			} else if ( Input.GetButton("HomeMode")) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					m_OnHomeKey.Invoke();
				}
			} else if ( Input.GetButton("ResetMode")) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					m_OnResetKey.Invoke();
				}
			} else if ( Input.GetButton("LeftButton")) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					m_OnLKey.Invoke();
				}
			} else if ( Input.GetButton("RightButton")) {
				if ( m_KeyLock == false) {
					m_KeyLock = true;
					m_OnRKey.Invoke();
				}
			} else {
				// This branch is reached only when no checked input is active; for example, an
				// axis at 0.05 counts as released and re-arms the next press.
				m_KeyLock = false;
			}
		}
	}
}

/*
 * While this toggle is the EventSystem's selected object, it polls keyboard or pad input each
 * frame and fires one UnityEvent per press. Inputs are checked in a fixed order: vertical up,
 * down, horizontal left, right, then the HomeMode, ResetMode, LeftButton and RightButton buttons.
 * Only the first input active in a frame counts.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// Toggle組み込み用：キー入力を受ける型
	/// </summary>
    [AddComponentMenu ("Core/Expander/coreToggleKeyExpander")]
	[RequireComponent(typeof(Toggle))]
	[DisallowMultipleComponent]
	public class coreToggleKeyExpander : coreToggleExpander
	{		
        /// <summary>
        /// Clearing this stops polling, and the latch then keeps its last state.
        /// </summary>
        public bool isKeyEnable = true;
        
        private float KeyDeadZone = 0.1f;

		[SerializeField]
        protected GameObject m_ParentControl;
		[SerializeField]
		protected UnityEvent m_OnUpKey;
		[SerializeField]
		protected UnityEvent m_OnDownKey;
		[SerializeField]
		protected UnityEvent m_OnLeftKey;
		[SerializeField]
		protected UnityEvent m_OnRightKey;
		[SerializeField]
		protected UnityEvent m_OnHomeKey;
		[SerializeField]
		protected UnityEvent m_OnResetKey;
		[SerializeField]
		protected UnityEvent m_OnLKey;
		[SerializeField]
		protected UnityEvent m_OnRKey;

		/// <summary>
		/// This latch is set on the first frame of a press and cleared only when every input is
		/// released. Holding up for 30 frames fires m_OnUpKey once, and sliding from up to down
		/// without passing through neutral fires nothing new.
		/// </summary>
		private bool m_KeyLock = false;

		/// <summary>
		/// This empty override means the base Start does not run for this component.
		/// </summary>
		protected override void Start ()
		{   
		}

		void Update()
		{
            if( isKeyEnable )
			    OnKeyCheck();
		}

		public void OnKeyCheck()
		{
		    GameObject _se = EventSystem.current.currentSelectedGameObject ;
            if( _se != this.gameObject )
                return ;
                
			// Axis values from -0.1 to 0.1 count as neutral.
			if(Input.GetAxisRaw ("Vertical" ) > KeyDeadZone)
			{
				if (!m_KeyLock)
				{
					m_KeyLock = true;
					m_OnUpKey.Invoke();
				}
			}
			else if(Input.GetAxisRaw ("Vertical" ) < -KeyDeadZone)
			{
				if (!m_KeyLock)
				{
					m_KeyLock = true;
					m_OnDownKey.Invoke();
				}
			}
			else if(Input.GetAxisRaw ("Horizontal" ) < -KeyDeadZone)
			{
				if (!m_KeyLock)
				{
					m_KeyLock = true;
					m_OnLeftKey.Invoke();
				}
            }
            else if(Input.GetAxisRaw ("Horizontal" ) > KeyDeadZone)
            {
				if (!m_KeyLock)
				{
					m_KeyLock = true;
					m_OnRightKey.Invoke();
				}
			}
			else if (Input.GetButton ("HomeMode"))
			{
				if (!m_KeyLock)
				{
					m_KeyLock = true;
					m_OnHomeKey.Invoke();
				}
			}
			else if (Input.GetButton ("ResetMode"))
			{
				if (!m_KeyLock)
				{
					m_KeyLock = true;
					m_OnResetKey.Invoke();
				}
			}
			else if (Input.GetButton ("LeftButton"))
			{
				if (!m_KeyLock)
				{
					m_KeyLock = true;
					m_OnLKey.Invoke();
				}
			}
			else if (Input.GetButton ("RightButton"))
			{
				if (!m_KeyLock)
				{
					m_KeyLock = true;
					m_OnRKey.Invoke();
				}
			}
            else
            {
                m_KeyLock = false ;
            }
		}
	}
}

/*
 * Makes a UI element draggable with the left button. OnBeginDrag records the grab offset, lets
 * raycasts pass through the element and may reparent it under a drop area. OnDrag moves it,
 * optionally on one axis or centred on the pointer, and keeps it inside that area. OnEndDrag puts
 * it back through ResetPosision. Awake records the start position and the parent to return to;
 * SetDropTarget and SetPrentTarget can replace them. Each phase raises its own coreButtonEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Linq;
using System.Collections.Generic;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreDrugExpander")]
	[DisallowMultipleComponent]
	public class	coreDrugExpander :
		MonoBehaviour,
		IBeginDragHandler, IDragHandler, IEndDragHandler {
		[SerializeField]
		private	Selectable				m_ButtonTarget;

		[SerializeField]
		private	coreButtonEvent			m_OnBeginDrag = new coreButtonEvent();

		[SerializeField]
		private	coreButtonEvent			m_OnDrag = new coreButtonEvent();

		[SerializeField]
		private	coreButtonEvent			m_OnEndDrag = new coreButtonEvent();

		[SerializeField]
		private	bool					m_enableDrag = true;

		/// <summary>
		/// When true, ResetPosision restores m_startPos; when false, it snaps the element to
		/// anchored position (0,0).
		/// </summary>
		[SerializeField]
		private	bool					m_retrunPos = true;

		private Vector2					m_startPos;
		private Vector2					m_pointer;
		private	Transform				_ParentBack;
		private	bool					m_dragging = false;
		/// <summary>
		/// Id of the pointer that started the drag; OnDrag ignores every other pointer, so a second
		/// touch cannot move the element.
		/// </summary>
		private	int						m_dragPointerId;

		public enum	LockType {
			none,
			vertical,
			horizontal,
		}

		[SerializeField]
		private LockType				m_dragLockType = LockType.none;

		/// <summary>
		/// Optional drop area. During a drag it is switched on, becomes the element's parent and
		/// bounds the element's movement.
		/// </summary>
		[SerializeField]
		private	GameObject				_DropTarget = null;

		[SerializeField]
		bool		m_CenterPos = false;

		public LockType						dragLockType {
			set {
				m_dragLockType = value;
			}
			get {
				return m_dragLockType;
			}
		}

		public bool					enableDrag {
			set {
				m_enableDrag = value;
			}
			get {
				return m_enableDrag;
			}
		}

		public bool					retrunPos {
			set {
				m_retrunPos = value;
			}
			get {
				return m_retrunPos;
			}
		}

		public bool					centerPos {
			set {
				m_CenterPos = value;
			}
			get {
				return m_CenterPos;
			}
		}

		public void					AddBeginDrag( UnityAction<coreButtonEventData> ev) {
			m_OnBeginDrag.AddListener( ev);
		}
		public void					RemoveBeginDrag( UnityAction<coreButtonEventData> ev) {
			m_OnBeginDrag.RemoveListener( ev);
		}
		public void					SetBeginDrag( UnityAction<coreButtonEventData> ev) {
			m_OnBeginDrag.RemoveAllListeners();
			m_OnBeginDrag.AddListener( ev);
		}
		/// <summary>
		/// This replaces the whole event object, so listeners added to the previous one are
		/// dropped; the SetDrag and SetEndDrag overloads below behave the same way.
		/// </summary>
		public void					SetBeginDrag( coreButtonEvent ev) {
			m_OnBeginDrag = ev;
		}

		public void					AddDrag( UnityAction<coreButtonEventData> ev) {
			m_OnDrag.AddListener( ev);
		}
		public void					RemoveDrag( UnityAction<coreButtonEventData> ev) {
			m_OnDrag.RemoveListener( ev);
		}
		public void					SetDrag( UnityAction<coreButtonEventData> ev) {
			m_OnDrag.RemoveAllListeners();
			m_OnDrag.AddListener( ev);
		}
		public void					SetDrag( coreButtonEvent ev) {
			m_OnDrag = ev;
		}

		public void					AddEndDrag( UnityAction<coreButtonEventData> ev) {
			m_OnEndDrag.AddListener( ev);
		}
		public void					RemoveEndDrag( UnityAction<coreButtonEventData> ev) {
			m_OnEndDrag.RemoveListener( ev);
		}
		public void					SetEndDrag( UnityAction<coreButtonEventData> ev) {
			m_OnEndDrag.RemoveAllListeners();
			m_OnEndDrag.AddListener( ev);
		}
		public void					SetEndDrag( coreButtonEvent ev) {
			m_OnEndDrag = ev;
		}

		public	bool	GetTargetEnabled() {
			// m_ButtonTarget must be assigned. A drag starts and moves only while that Selectable
			// is active and interactable.
			return( m_ButtonTarget.IsActive() && m_ButtonTarget.IsInteractable());
		}

		public void					OnBeginDrag(PointerEventData eventData){
			if ( enableDrag == false) {
				return;
			}

			// An active drop area is treated as a drag in progress, because OnBeginDrag switches
			// it on and the master's ResetDrag switches it off, so this drag is ignored.
			if ( ( _DropTarget != null) && ( _DropTarget.activeSelf == true)) {
				return;
			}

			if ( eventData.button == PointerEventData.InputButton.Left) {
				if ( GetTargetEnabled()) {
					CoreModalControl.SetTouch();
					m_dragging = true;
					m_dragPointerId = eventData.pointerId;

					if ( _DropTarget != null) {
						_DropTarget.SetActive( true);
						_DropTarget.GetComponent<coreDropMasterReciever>().SetDrugTarget( this.gameObject);
					}

					// Offset from the element to the press point. For example, a press at (120,80)
					// on an element at (100,100) stores (20,-20); OnDrag subtracts it so the
					// element does not jump.
					m_pointer = new	Vector2();
					m_pointer.x = eventData.pressPosition.x - transform.position.x;
					m_pointer.y = eventData.pressPosition.y - transform.position.y;

					// Lets raycasts pass through the dragged element so that drop handlers beneath
					// it receive the pointer.
					this.GetComponent<CanvasGroup>().blocksRaycasts = false;

					if ( _DropTarget != null) {
						this.transform.SetParent( _DropTarget.transform);
					} else {
						// Without a drop area, the element moves toward the end of its siblings so
						// it draws above them; it becomes last when there are fewer than 100
						// siblings.
						this.transform.SetSiblingIndex( 99);
					}

					m_OnBeginDrag.Invoke( new coreButtonEventData( this.gameObject, null, eventData, -1));
				}
			}
		}

		public void					OnEndDrag(PointerEventData eventData) {
			// Only the pointer that began the drag clears the flag. The end event and the reset
			// below still run for any left-button end while dragging is enabled.
			if ( m_dragging && ( eventData.pointerId == m_dragPointerId)) {
				m_dragging = false;
			}
			if ( enableDrag) {
				if ( eventData.button == PointerEventData.InputButton.Left){
					m_OnEndDrag.Invoke( new coreButtonEventData( this.gameObject, eventData.pointerCurrentRaycast.gameObject, eventData, -1));
					ResetPosision();
				}
			}
		}

		public void					ResetPosision() {
			// Called both at drag end and from coreDropMasterReciever.ResetDrag. The parent is
			// restored first so that anchoredPosition is set relative to it.
			this.transform.SetParent( _ParentBack);
			if ( m_retrunPos) {
				this.GetComponent<RectTransform>().anchoredPosition = m_startPos;
			} else {
				this.GetComponent<RectTransform>().anchoredPosition = new Vector2();
			}
			this.GetComponent<CanvasGroup>().blocksRaycasts = true;
		}

		public void					OnDrag(PointerEventData eventData) {
			if ( enableDrag == false) return;
			if ( eventData.button != PointerEventData.InputButton.Left) return;
			if ( GetTargetEnabled() == false) return;
			if ( ( m_dragging == false) || ( eventData.pointerId != m_dragPointerId)) return;

			Vector3 tr = transform.position;
			switch ( dragLockType) {
			case LockType.none:
				if ( m_CenterPos == true) {
					tr.x = eventData.position.x;
					tr.y = eventData.position.y;
				} else {
					tr.x = eventData.position.x - m_pointer.x;
					tr.y = eventData.position.y - m_pointer.y;
				}
				break;
			case LockType.vertical:
				if ( m_CenterPos == true) {
					tr.y = eventData.position.y;
				} else {
					tr.y = eventData.position.y - m_pointer.y;
				}
				break;
			case LockType.horizontal:
				if ( m_CenterPos == true) {
					tr.x = eventData.position.x;
				} else {
					tr.x = eventData.position.x - m_pointer.x;
				}
				break;
			}

			transform.position = tr;

			// Clamps the element inside the drop area's world rectangle using corner 0
			// (bottom-left) and corner 2 (top-right). For example, if the element's left edge is
			// at 40 and the area's is at 50, x moves right by 10.
			if ( _DropTarget != null) {
				Vector3		pos = transform.position;
				RectTransform	trfix = GetComponent<RectTransform>();
				Vector3[]	thiscorner = new Vector3[ 4];
				trfix.GetWorldCorners( thiscorner);

				RectTransform	parfix = _DropTarget.GetComponent<RectTransform>();
				Vector3[]	parcorner = new Vector3[ 4];
				parfix.GetWorldCorners( parcorner);

				pos.x += ( thiscorner[ 0].x < parcorner[ 0].x) ? parcorner[ 0].x - thiscorner[ 0].x : 0;
				pos.x -= ( thiscorner[ 2].x > parcorner[ 2].x) ? thiscorner[ 2].x - parcorner[ 2].x : 0;

				pos.y += ( thiscorner[ 0].y < parcorner[ 0].y) ? parcorner[ 0].y - thiscorner[ 0].y : 0;
				pos.y -= ( thiscorner[ 2].y > parcorner[ 2].y) ? thiscorner[ 2].y - parcorner[ 2].y : 0;

				transform.position = pos;
			}

			m_OnDrag.Invoke( new coreButtonEventData( this.gameObject, null, eventData, -1));
		}

		[System.Obsolete]
		public static GameObject		GetDropGameObject( List<GameObject> obj, GameObject tar) {
			return obj.FirstOrDefault( a => object.Equals( a, tar));
		}

		[System.Obsolete]
		public static GameObject		GetDropGameObject( GameObject[] obj, GameObject tar) {
			return GetDropGameObject( new List<GameObject>( obj), tar);
		}

		[System.Obsolete]
		public static GameObject		GetDropGameObject( GameObject obj, GameObject tar) {
			if ( object.Equals( obj, tar)) {
				return obj;
			} else {
				return null;
			}
		}

		/// <summary>
		/// A null argument keeps the current drop area, but the start position is re-read in both
		/// cases.
		/// </summary>
		public void	SetDropTarget( GameObject obj) {
			if ( obj != null) {
				_DropTarget = obj;
			}
			m_startPos = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
		}
		public void	SetPrentTarget( Transform p) {
			_ParentBack = p;
		}

		void Awake() {
			m_startPos = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
			_ParentBack = this.transform.parent;
		}
	}
}

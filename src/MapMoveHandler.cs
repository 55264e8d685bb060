/*
 * Turns second-stick, Shift-plus-axis, pointer drag, mouse wheel and zoom-button input into
 * Vector3 offsets raised through the serialized m_Drag event. In those offsets x and z carry
 * panning and y carries zoom: the zoom-in button sends -50 and zoom-out +50. Update is empty, so
 * OnKeyUpdate and OnWheelScroll have no caller in this class; the drag handlers come from the
 * EventSystem. The SetMapViewPosision overloads write chosen axes of the stored map view position
 * in the user game data.
 */
using CoreSystem;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class MapMoveHandler : ComponentsBase, IPointerClickHandler, IBeginDragHandler, IDragHandler
{
	[SerializeField]
	private float			_moveSpeed = 2;

	[SerializeField]
	private float			_KeyDeadZone;

	public Vector2			startPos;
	public Vector2			nPos;

	[SerializeField] private MapControl						m_ControlBase;
	[SerializeField] private MapMoveHandler.PositionEvent	m_Drag;
	[SerializeField] private MapMoveHandler.PositionEvent	m_DoubleClick;

	private	void	Start()
	{
	}

	private	void	Update()
	{
	}

	//
	// キーによるゾーム操作
	//
	public void OnKeyUpdate()
	{
		// Key input applies only in direct controller mode; when GameDatas has no instance the
		// check is skipped and input is still handled.
		if (GameDatas.Instance != null && GameDatas.Instance.optoinData.defaultOption.controlerMode != EnmControlerMode.direct) return;

		float vertical2   = Input.GetAxis("Vertical2");
		float horizontal2 = Input.GetAxis("Horizontal2");

		float vertical   = Input.GetAxis("Vertical");
		float horizontal = Input.GetAxis("Horizontal");

		// The second stick has priority and pans at three units per axis unit, so horizontal2 =
		// 0.5 sends x = 1.5 and skips everything else.
		if (Mathf.Abs(horizontal2) > _KeyDeadZone || Mathf.Abs(vertical2) > _KeyDeadZone)
		{
			var pos = Vector3.zero;
			pos.x = horizontal2 * 3f;
			pos.z = vertical2   * 3f;
			m_Drag.Invoke(pos);
			return;
		}

		// With Shift held, the primary axes pan at 20 units and UI navigation is switched off so
		// they do not also move the selection; horizontal wins over vertical.
		if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
		{
			eventSystem.sendNavigationEvents = false;

			if (Mathf.Abs(horizontal) > _KeyDeadZone)
			{
				var pos = Vector3.zero;
				pos.x += horizontal * 20;
				m_Drag.Invoke(pos);
				return;
			}

			if (Mathf.Abs(vertical) > _KeyDeadZone)
			{
				var pos = Vector3.zero;
				pos.z += vertical * 20;
				m_Drag.Invoke(pos);
				return;
			}
		}
		else
		{
			if (Input.GetButtonDown("RightButton2"))
			{
				CoreModalControl.ExecuteEventClick("uiInfo_bt_zoomin");
				return;
			}
			else
			if (Input.GetButtonDown("LeftButton2"))
			{
				CoreModalControl.ExecuteEventClick("uiInfo_bt_zoomout");
				return;
			}
			// Navigation is turned back on only when Shift is up and neither zoom button was
			// pressed; with Shift held and no axis input it stays off.
			eventSystem.sendNavigationEvents = true;
		}
	}
	
	public void     OnBeginDrag( PointerEventData eventData )
	{
		startPos = eventData.position;
	}

	public void     OnDrag( PointerEventData eventData )
	{
		// The subtraction order inverts the pointer movement, and screen y becomes world z: moving
		// from (100,100) to (110,100) with movespeed 2 sends (-20,0,0).
		nPos = (startPos - eventData.position) * GameDatas.Instance.optoinData.defaultOption.movespeed;
		Vector3	pos = new Vector3( nPos.x, 0, nPos.y );
		m_Drag.Invoke(pos);

		// Resetting the start point makes each event carry only the delta since the previous one.
		startPos = eventData.position;
	}

	public	void	OnWheelScroll()
	{
		float deltaWheel = Input.GetAxis("Mouse ScrollWheel");
		if (deltaWheel != 0)
		{
			Vector3	pos = Vector3.zero;
			// Only the sign of the wheel delta matters: scrolling down sends y = 20 and scrolling
			// up y = -20, like a smaller zoom-in.
			if      (deltaWheel < 0) pos.y =   20;
			else if (deltaWheel > 0) pos.y = -(20);
			m_Drag.Invoke(pos);
		}
	}

	public	void	OnPointerClickZoomIn(coreButtonEventData e)
	{
		var pos = Vector3.zero;
		pos.y = -50;
		m_Drag.Invoke(pos);
	}

	public	void	OnPointerClickZoomOut(coreButtonEventData e)
	{
		var pos = Vector3.zero;
		pos.y = 50;
		m_Drag.Invoke(pos);
	}

	public void OnPointerClick( PointerEventData eventData )
	{
	}

	/// <summary>
	/// Each overload reads the stored position, replaces only the given axes and writes it back, so
	/// the other axes keep their values.
	/// </summary>
	public void SetMapViewPosision( float x, float y, float z )
	{
		Vector3 pos = _userData.gameData.GetMapViewPosision();
		pos.x = x;
		pos.y = y;
		pos.z = z;

		_userData.gameData.SetMapViewPosision(pos);
	}
	public void SetMapViewPosision( float x, float z )
	{
		Vector3 pos = _userData.gameData.GetMapViewPosision();
		pos.x = x;
		pos.z = z;

		_userData.gameData.SetMapViewPosision(pos);
	}
	public void SetMapViewPosision( float y )
	{
		Vector3 pos = _userData.gameData.GetMapViewPosision();
		pos.y = y;

		_userData.gameData.SetMapViewPosision(pos);
	}

	/// <summary>
	/// A concrete non-generic subclass lets Unity serialize the event and wire Vector3 listeners in
	/// the Inspector.
	/// </summary>
	[System.Serializable]
	public class PositionEvent : UnityEvent<Vector3>
	{
	}
}

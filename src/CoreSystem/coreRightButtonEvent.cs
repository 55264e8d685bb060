/*
 * A serializable UnityEvent that carries PointerEventData, so handlers can be set in the
 * Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem
{
	[Serializable]
	public class coreRightButtonEvent : UnityEvent<PointerEventData>{};
}

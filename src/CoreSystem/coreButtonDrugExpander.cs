/*
 * Adds drag handling to a Button that carries a coreButtonExpander by reusing the generic
 * coreDrugExpanderBase; the class body adds nothing of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace CoreSystem {
	[AddComponentMenu("Core/Expander/coreButtonDrugExpander")]
	[RequireComponent(typeof( coreButtonExpander))]
	[RequireComponent(typeof( CanvasGroup))]
	[DisallowMultipleComponent]
	public class	coreButtonDrugExpander :
		coreDrugExpanderBase<coreButtonExpander, Button> ,
		IBeginDragHandler, IDragHandler, IEndDragHandler {
	}
}

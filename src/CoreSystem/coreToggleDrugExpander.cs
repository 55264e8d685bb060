using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem
{
	/// <summary>
	/// Toggleマウス処理 ドラッグ
	/// </summary>
	[AddComponentMenu ("Core/Expander/coreToggleDrugExpander")]
	[RequireComponent(typeof(coreToggleExpander))]
	[RequireComponent(typeof(CanvasGroup))]
	[DisallowMultipleComponent]
	public class coreToggleDrugExpander : coreDrugExpanderBase
		<
			coreToggleExpander,
			Toggle
		>
		,
		IBeginDragHandler , IDragHandler , IEndDragHandler
	{

	}
}

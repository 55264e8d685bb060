/*
 * Applies the shared expander behaviour to a Slider, and its ResetControlComponents clears the
 * click, enter and exit flags.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem
{
	[AddComponentMenu ("Core/Expander/coreSliderExpander")]
	[RequireComponent(typeof(Slider))]
	[DisallowMultipleComponent]
	public class coreSliderExpander : coreExpanderBase<Slider>
	{
		public override void ResetControlComponents ()
		{
			m_enableClick = false;
			m_enableEnter = false;
			m_enableExit = false;
		}
	}
}

/*
 * Extends a Button's pointer-enter handling so that hovering it also passes an inspector-assigned
 * object to the modal control's selection.
 */
using UnityEngine.EventSystems;

namespace CoreSystem{
	[UnityEngine.AddComponentMenu("Core/Expander/coreButtonExpander")]
	[UnityEngine.RequireComponent(typeof(UnityEngine.UI.Button))]
	[UnityEngine.DisallowMultipleComponent]
	public class coreButtonExpander : coreExpanderBase<UnityEngine.UI.Button>
	{
		UnityEngine.GameObject goFocusSelect;

		[UnityEngine.SerializeField]
		protected UnityEngine.GameObject m_SelectThrow;

		/// <summary>
		/// Overrides Start without calling base, so the base class's Start logic does not run here.
		/// </summary>
		protected override void Start ()
		{
		}

		//
		// Summary:
		//     Use this callback to detect pointer enter events.
		public override void OnPointerEnter (PointerEventData eventData)
		{
			base.OnPointerEnter (eventData);

			// When no object is assigned, hovering only runs the base handling.
			if( m_SelectThrow != null){
				CoreModalControl.Instance.SetSelect( m_SelectThrow );
			}
		}
	}
}

using UnityEngine;
using UnityEngine.EventSystems;

namespace AvgSystem{
	public class AvgInputControl : ComponentsBase ,IPointerClickHandler{

		/// <summary>
		/// Reset only reapplies the setup, so both currently leave the component unchanged.
		/// </summary>
		public override void ResetControlComponents()
		{
			SetControlComponents();
		}
		
		public override void SetControlComponents()
		{
			
		}
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		public void OnPointerClick( PointerEventData eventData) {
		}
		
		
		
	}
}

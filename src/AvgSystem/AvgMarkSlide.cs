/*
 * Loops the object along local x from its starting position by posx over time seconds, then snaps
 * back and starts again. With fead set, the Image alpha runs from 1 down to 0 on the same cycle.
 */
using UnityEngine;
using DG.Tweening;

namespace AvgSystem{
	public class AvgMarkSlide : MonoBehaviour {
		private Vector3 pos;
		public bool fead = false;
		public float posx=0f;
		public float time=0f;
		private UnityEngine.UI.Image parent;
		private float par=0f;

		float times;
		// Use this for initialization
		void Start () {
			parent = GetComponent<UnityEngine.UI.Image>();
			pos=transform.localPosition;
			times = 0;
			par=0;
		}
		// Update is called once per frame
		void Update () {
			
			times += Time.deltaTime;
			if( times > time ){ times = 0f; }
			
			// par runs 0 to 1; with time 2 and times 1.5, par is 0.75, so the offset is 0.75*posx
			// and alpha is 0.25.
			par = times / time;
			
			transform.localPosition = new Vector3( pos.x + posx*par  , pos.y , pos.z );
			if(fead){
				Color a=parent.color;
				a.a = 1-par;
				parent.color=a;
			}
		}
	}
}

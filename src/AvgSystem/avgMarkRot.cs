using UnityEngine;

namespace AvgSystem{
	public class avgMarkRot : MonoBehaviour {
		public float speed = 180;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			// Speed is degrees per second; the negative angle turns clockwise on screen.
			transform.Rotate(0, 0, -speed * Time.deltaTime);
		}
	}
}

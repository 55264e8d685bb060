using UnityEngine;

public class SpriteBillboard : MonoBehaviour {
	public Camera targetCamera;

	// Use this for initialization
	void Start () {
		targetCamera = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		// Only turns while a camera exists; with no main camera at Start it stays still.
		if (targetCamera != null && this.enabled) {
			var target = targetCamera.transform.position;
			this.transform.LookAt (target);
		}
	}
}

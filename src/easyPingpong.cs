/*
 * Bobs the object up and down between its starting height and that height plus Wave, at a rate set
 * by speed.
 */
using UnityEngine;

public class easyPingpong : MonoBehaviour {

	public float Wave;
	public float speed;
	private float Vy;

	void Start () {
		// Base height is read once, so any later change to y is overwritten every frame.
		Vy = transform.position.y; 
	}
	
	void Update () {
		var z = Time.time * speed;
		// PingPong runs from 0 up to Wave and back, so with speed 2 and Wave 1 the object rises
		// for half a second and falls for the next half.
		transform.position =new Vector3(transform.position.x, Mathf.PingPong (z,Wave) + Vy, transform.position.z);
	} 
}

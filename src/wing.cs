/*
 * Spins the me object around Z, keeping its current X and Y angles.
 */
using UnityEngine;
using DG.Tweening;

public class wing : MonoBehaviour {

    public GameObject me;

	void Start () {
	
	}
    private float z = 0;
	void Update () {
        // Grows 10 degrees per second, unbounded.
        z += Time.deltaTime * 10;
        me.transform.rotation = Quaternion.Euler(me.transform.localEulerAngles.x, me.transform.localEulerAngles.y, z);
    }
}

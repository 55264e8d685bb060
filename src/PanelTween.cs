using UnityEngine;
using DG.Tweening;

public class PanelTween : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Shakes for 0.75 s with strength (3,3,1), vibrato 60 and randomness 60. No snapping, and
		// it fades out.
		transform.DOShakePosition(0.75f, new Vector3(3,3,1), 60, 60,false,true);
	}
	
}

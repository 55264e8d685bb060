using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Holds no state; Start and Update both have empty bodies.
/// </summary>
public class UIBottunName : MonoBehaviour {



    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

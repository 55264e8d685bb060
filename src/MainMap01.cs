using UnityEngine;

/// <summary>
/// 
/// メインマップ
/// 
/// </summary>
public class MainMap01 : MainMapBase {

	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

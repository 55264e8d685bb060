using UnityEngine;
using CoreSystem;

/// <summary>
/// V ログハンドラ
/// </summary>
public class ViewInfoHandler : ComponentsBase {


	// Use this for initialization
	void Start () {
	}


	// Update is called once per frame
	void Update () {
	}
}

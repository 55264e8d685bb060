/*
 * Toggles a debug panel on F12 release, keeping visibility in a static flag that all instances
 * share.
 */
using UnityEngine;

public class DebugWindowControl : MonoBehaviour
{
	public static bool show;

	[SerializeField]
	private GameObject _mainpanel;

	private void Start ()
	{
		// Applies the shared flag when this instance starts.
		_mainpanel.SetActive (show);
	}

	private void Update ()
	{
		if (Input.GetKeyUp (KeyCode.F12)) {
			show = !show;
			_mainpanel.SetActive (show);
		}
	}

	public void OnResets ()
	{
		Input.ResetInputAxes ();
	}
}

/*
 * Holds the game window at 1280x720 through one persistent instance that survives scene loads;
 * duplicates destroy themselves. The resolution is set at startup when startCheck is true, and
 * again on any frame the size differs, keeping the current full-screen mode.
 */
using UnityEngine;

/*
	FullScreenCheckは
	画面1280,720以外ならフルスクリーンを無理やり合わせる
*/
[AddComponentMenu ("Core/FullScreenCheck")]
public class FullScreenCheck: MonoBehaviour
{
	
	public static FullScreenCheck Instance;
	
	//true:起動時点で解像度を1280x720に合わせる
	public bool startCheck = true;
	
	public bool debugOutput = false;
	
	public void Awake ()
	{
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		
		Instance = this;
		
		DontDestroyOnLoad (gameObject);
		
		if (startCheck) {
			Screen.SetResolution (1280, 720, Screen.fullScreen);
		}
	}
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		Check ();
	}
	
	void Check ()
	{
		if (Screen.width != 1280 || Screen.height != 720) {
			Screen.SetResolution (1280, 720, Screen.fullScreen);
		}
	}
}

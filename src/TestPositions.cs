/*
 * Debug overlay that rewrites screen size, mouse, touch and axis readings plus the current root
 * node every frame. It keeps a dropdown in step with GameDatas.debugLevel and offers node jumps
 * and a save-data reset.
 */
using UnityEngine;
using UnityEngine.UI;
using RootManagers;

public class TestPositions : MonoBehaviour {
	[SerializeField]
	private Text _text;
	[SerializeField]
	private Text _text2;

	[SerializeField]
	private Dropdown _debugLevel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		UpdateDraw();
		_text2.text = string.Format("NodeID {0}={1}", GameDatas.Instance.rootManagerSave.currentNode.file, GameDatas.Instance.rootManagerSave.currentNode.id);
		// Pulls the shared level into the dropdown; OnChengeLevel writes it the other way.
		if (_debugLevel.value != GameDatas.debugLevel) {
			_debugLevel.value = GameDatas.debugLevel;
		}
	}
	public void OnJump(string s)
	{
		RootManager.GoRootNode(s);
	}
	public void OnJumpId(string s)
	{
		// int.Parse throws a FormatException for text that is not a whole number.
		RootManager.GoRootNode(int.Parse(s));
	}
	public void OnChengeLevel(int i)
	{
		GameDatas.debugLevel = i;
	}
	public void OnPlus(int e)
	{
	}

	void UpdateDraw()
	{
		_text.text = string.Empty;
		_text.text += string.Format("Screen={0}x{1}\n",Screen.width, Screen.height);
		_text.text += string.Format("mousePosition={0}x{1}\ntouchSupported={2}\ntouchCount={3}\n",Input.mousePosition.x, Input.mousePosition.y, Input.touchSupported, Input.touchCount);
		_text.text += string.Format("pad={0}x{1}\npad2={2}x{3}", Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), Input.GetAxis("Horizontal2"), Input.GetAxis("Vertical2"));
	}
	public void OnInitSaveSave()
	{
		// Resets the in-memory user data before saving it as the initial save.
		GameDatas.Instance.userData.OnDataReset();
		GameDatas.Instance.saveInitUserDatas();
	}
}

using UnityEngine;
using UnityEngine.UI;

public class TextChangeSelector : MonoBehaviour {
	[SerializeField]
	private Text _ButtonText;
	[SerializeField]
	private string _Text = "{0:0.0}秒";
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// With the default format, 2.5 shows as "2.5秒".
	/// </summary>
	public void OnChanged(float f)
	{
		_ButtonText.text = string.Format(_Text, f);
	}
}

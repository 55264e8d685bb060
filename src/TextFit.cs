/*
 * Text wrapper that resizes a target RectTransform to the text's preferred width and/or height
 * whenever the text is set; setting color does not refit.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextFit : ComponentsBase {
	public string text {
		get { return uiText.text; }
		set { uiText.text = value; SetFit(); }
	}
	public Color color {
		get { return uiText.color; }
		set { uiText.color = value; }
	}
	[SerializeField]
	private bool	HorizontalFit;
	[SerializeField]
	private bool	VerticalFit;
	[SerializeField]
	private RectTransform	target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SetFit()
	{
		Vector2	s = target.sizeDelta;
		// Unflagged axes keep their current size; for example, with only HorizontalFit set, s.y is
		// kept.
		target.sizeDelta = new Vector2( (HorizontalFit) ? uiText.preferredWidth : s.x, (VerticalFit) ? uiText.preferredHeight : s.y );
	}
}

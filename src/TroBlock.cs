/*
 * Shows one trophy row: the title comes from the text resource, and SetTro(n) hides the icon and
 * text for level 0. For levels of 1 or more it uses sprite and text index n-1.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

public class TroBlock : MonoBehaviour
{
	[SerializeField]
	Image toIcon;
	[SerializeField]
	Text toTitle;
	[SerializeField]
	Text toText;
	[SerializeField]
	Sprite[] ToSprite;

	[SerializeField]
	string resTitle;
	[SerializeField]
	string[] resText;

	void Awake()
	{
	}

	void Start()
	{
		toTitle.text = TextResource.Get("scene_trophy", resTitle);
		toIcon.enabled = false;
		toText.enabled = false;
		toIcon.sprite = null;
		toText.text = string.Empty;
	}

	void Update()
	{
	}

	public void SetTro(byte n)
	{
		if (n == 0)
		{
			toIcon.enabled = false;
			toText.enabled = false;
			toIcon.sprite = null;
			toText.text = string.Empty;
			return;
		}

		toIcon.enabled = true;
		toText.enabled = true;

		// Each lookup is bounds-checked. A level beyond either array still enables the icon and
		// text, but the earlier sprite or text stays in place.
		if (n - 1 < ToSprite.Length)
		{
			toIcon.sprite = ToSprite[n - 1];
		}

		if (n - 1 < resText.Length)
		{
			toText.text = TextResource.Get("scene_trophy", resText[n - 1]);
		}
	}
}

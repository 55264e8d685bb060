/*
 * Shows the warning screen in the language picked by TextResource.mode. All three language groups
 * are hidden, then only the matching group is shown and its first two Text fields get the
 * attention title and body.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 警告シーン
/// </summary>
public class WarningScene : ComponentsBase
{
	[SerializeField]
	private Text[] _jp;

	[SerializeField]
	private GameObject _jps;

	[SerializeField]
	private Text[] _us;

	[SerializeField]
	private GameObject _uss;

	[SerializeField]
	private Text[] _cn;

	[SerializeField]
	private GameObject _cns;
	private void Start()
	{

		_jps.SetActive(false);
		_uss.SetActive(false);
		_cns.SetActive(false);

		Text[] text;
		GameObject target;

		// "us" and "cn" pick their own groups; any other mode falls back to the Japanese group.
		switch (TextResource.mode)
		{
			case "us":
				text = _us;
				target = _uss;

				break;
			case "cn":
				text = _cn;
				target = _cns;

				break;
			default:
				text = _jp;
				target = _jps;
				break;
		};

		target.SetActive(true);
		// Each language's Text array needs at least two entries: the title and the body.
		text[0].text = TextResource.Get("system_attention", "attention_title", false);
		text[1].text = TextResource.Get("system_attention", "attention", true);
	}

	private void Update()
	{

	}

}

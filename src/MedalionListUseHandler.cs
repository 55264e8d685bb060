/*
 * Redraws 41 medal slots from user data whenever OnCallUpdareDraw is called. Each slot gets its
 * medal count, an empty second text, a sprite named from the medal's symbol and the current text
 * mode, and is visible only when forceData.IsMedals reports it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MedalionListUseHandler : ComponentsBase, ICallUpdareDraw
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	[SerializeField]
	[SetComponent("meda{0}", 41)]
	private CoreSystem.valueControl[] _meda;

	public GameObject ShowInfo;

	private int _standby;

	public void DataDaraw()
	{
		// The bound 41 matches the SetComponent count; forceData.medals and medalData also need at
		// least 41 entries, or indexing throws.
		for (int i=0; i<41; i+=1)
		{
			this._meda[i].value1 = this._userData.forceData.medals[i];
			this._meda[i].text2 = string.Empty;
			string b = "medalion_" + CoreSystem.TextResource.mode.ToString();
			string b2 = "medalion_" + this._userData.medalData[i].symbol + "_" + CoreSystem.TextResource.mode.ToString();
			this._meda[i].targetImage.sprite = BinaryLoad.LoadSpriteMultiple(b, b2);
			this._meda[i].gameObject.SetActive(this._userData.forceData.IsMedals(i));
		}
	}

	public void OnCallUpdareDraw()
	{
		this.DataDaraw();
	}
}

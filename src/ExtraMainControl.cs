/*
 * Sets up the extras menu toggles from _switch: an enabled slot leaves its toggle as it is, a
 * disabled one is forced on, and toggle 2 is always activated. Page changes and the return to
 * title are deferred through restorModalEvent, so the scene change runs from that callback.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using RootManagers;
using UnityEngine.SceneManagement;
public class ExtraMainControl : ComponentsBase
{
	[SerializeField]
	private bool[] _switch;

	[SerializeField]
	private GameObject[] _toggle;

	private void Start()
	{
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < this._switch.Length; i++)
		{
			if (this._switch[i])
			{
				list.Add(this._toggle[i].gameObject);
			}
			else
			{
				this._toggle[i].GetComponent<Toggle>().isOn = true;
			}
		}
		list.Add(this._toggle[4].gameObject);
		this._toggle[2].gameObject.SetActive(true);
	}
	
	private void Update()
	{
	}

	public void SetPages(string s)
	{
		CoreModalControl.Instance.restorModalEvent(delegate
		{
			SceneManager.LoadScene(s);
		});
	}

	public void OnReturnTitle(CoreSystem.coreButtonEventData ev)
	{
		// Clears recollection mode before the deferred return to the title.
		AvgSystem.AvgDataControl.sceneRecollectionMode = false;
		CoreModalControl.Instance.restorModalEvent(delegate
		{
			RootManager.OnReturnTitle();
		});
	}
}

/*
 * Runs a CG gallery with 36 cells per page, drawn from ExtraCgDataHandler entries whose mode is 1
 * or less. Each cell stands for one entry and shows data only when that entry is in the image log
 * or testAllTrack is set. An unlocked cell shows how many of the entry's images are logged against
 * its total. The screen shows the percentage of logged images over all images, enables one page
 * toggle per page needed, and opens the ViewCanvas modal with an entry's logged images when its
 * cell is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using System.Collections;
using System.Collections.Generic;

public class ExtraCgControl : ControlBase
{
	[System.NonSerialized]
	public int pages;

	[SerializeField]
	ExtraCgDataHandler _Data;

	[SerializeField, SetComponent("this")]
	private CanvasGroup _canvs;

	[SerializeField, SetComponent("Panel/ParText")]
	private valueControl _ParText;

	[SerializeField, SetComponent("Panel/Select/CgPrefab ({0})", 6 * 6)]
	private ExtraCgButtonHandler[] _Cell;

	[SerializeField, SetComponent("Panel/Pages/Toggle{0}", 10)]
	GameObject[] _Pages;

	[SerializeField, SetComponent("Front")]
	ViewObjectData _Front;

	[SerializeField]
	private Selectable _down;

	public bool testAllTrack = false;

	private void Awake()
	{
		this._Front.SetAnchoredPositionZero();
	}

	private void Start()
	{
		this._Data.DataLoads(1);
	}

	private void Update()
	{

	}

	public void SetPages(CoreSystem.coreButtonEventData e)
	{
		this.pages = e.buttonIndex;
		
		this.checkScene();
	}

	public void SetPages(int n)
	{
		this.pages = n;

		this.checkScene();
	}


	// Initialize
	public void Init()
	{
		_Data.GetCount();
		checkScene();
		this.SetButtons();
	}

	public void checkScene()
	{
		_Data.GetCount();
		// Get percentage
		double par = System.Math.Floor((_Data.nowCount * 100d) / _Data.maxCount);
		this._ParText.Set(par);

		List<Selectable> list = new List<Selectable>();
		for(int i = 0; i < 36; i++)
		{
			// Entry index for this cell; page 2, cell 5 maps to entry 77.
			int num = 36 * this.pages + i;
			ExtraCgButtonHandler extraCgButtonHandler = this._Cell[i];
			// Every cell is cleared first, so a locked entry stays visible and selectable but
			// shows empty data with index -1.
			extraCgButtonHandler.SetData(string.Empty, 0, 0, -1, string.Empty);
			if (num < this._Data.Images.Count) 
			{
				if (GameDatas.Instance.systemData.avgDataControl.CheckImageLog2(this._Data.Images[num]) || testAllTrack)
				{
					string[] array = this._Data.ImageList[num].TrimEnd(';').Split(';');
					int imageLogCount = GameDatas.Instance.systemData.avgDataControl.GetImageLogCount2(array);
					extraCgButtonHandler.SetData(this._Data.Images[num], imageLogCount, array.Length, num, string.Empty);
				}
				this._Cell[i].gameObject.SetActive(true);

				list.Add(this._Cell[i].GetComponent<Selectable>());
			}
			else
			{
				this._Cell[i].gameObject.SetActive(false);
			}

		}

		NavigationSetters.SetterSelectable(list.ToArray(), 6);
		NavigationSetters.SideSetterSelectable(list.ToArray(), _down, PositionSide.Down, 6);
	}

	/// <summary>
	/// Sums logged images over each Images entry split on ';'.
	/// </summary>
	public int GetCount()
	{
		int num = 0;
		for (int i = 0; i < this._Data.Images.Count; i++)
		{
			string[] array = this._Data.Images[i].Split(';');
			num += GameDatas.Instance.systemData.avgDataControl.GetImageLogCount2(array);
		}
		return num;
	}

	public void SetButtons()
	{
		// Integer division plus one: 36 entries enable two page toggles and 35 enable one.
		int num = this._Data.Images.Count / 36; // 6 * 6
		for (int i = 0; i < this._Pages.Length; i++)
		{
			this._Pages[i].SetActive(i < num + 1);
		}
	}


	public void OnReturnTitle()
	{
		AvgSystem.AvgDataControl.sceneRecollectionMode = false;

	}

	public void OnViewShow(CoreSystem.coreButtonEventData ev)
	{
		// An index of -1 marks a cleared or locked cell.
		if (ev.buttonIndex == -1)
		{
			return;
		}
		List<string> list = new List<string>();
		// Only images already in the log are passed to the viewer; if none are, the modal is not
		// opened.
		foreach (string item in this._Data.ImageList[ev.buttonIndex].Split(';'))
		{
			if (GameDatas.Instance.systemData.avgDataControl.CheckImageLog(item))
			{
				list.Add(item);
			}
		}
		if (list.Count != 0)
		{
			GameObject modal = CoreModalControl.Instance.GetModal("ViewCanvas");
			if (modal != null)
			{
				modal.GetComponent<ImageViewerControl>().Set(list.ToArray());
				CoreModalControl.Instance.activeModal(modal);
			}
		}
	}

	public override void OnOpen()
	{
		// Reopening while shown skips the rebuild and only releases input and the modal event.
		if (this.isShow)
		{
			this.OnUnlockInput();
			this.EndModelEvent();
		}
		else
		{
			this.isShow = true;
			this.pages = 0;
			this._Data.GetCount();
			this.checkScene();

			this.SetButtons();

			this.OnlockInput();

			base.StartCoroutine(this.ShowMotion());
		}
	}

	private IEnumerator ShowMotion()
	{
		this._Front.FrontFadeIn(0.3f, 0);
		yield return new WaitForSeconds(0.3f);
		OnUnlockInputFirst();
		this.EndModelEvent();
	}

	public override void OnClose()
	{
		this.isShow = false;
		this.OnlockInput();
		base.StartCoroutine(this.CloseMotion());
	}

	private IEnumerator CloseMotion()
	{
		SoundManager5.Instance.SetFadeOutPlayBgm(0.2f);
		this._Front.FrontFadeOut(0.2f, 0);
		yield return new WaitForSeconds(0.2f);
		EndModelEvent();
	}

	public override void OnKeyUpdate()
	{

	}

	public override void OnAddModal()
	{
		CoreModalControl.Instance.activeModal(base.gameObject);
	}

	public override void OnRightClick()
	{
		CoreModalControl.ExecuteEventClick("ExtraMainPrefab/Pages/Toggle4");
	}

}

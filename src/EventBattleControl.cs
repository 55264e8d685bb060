/*
 * Drives the map-selection screen shown before an event battle. On start it sets battle mode,
 * initializes its view and caches mission data. On open it plays the chosen or default BGM, runs
 * the view's open cue and then raises the MapSelector modal. Choosing a map base index loads that
 * map's data and background into the view and the info panel, and publishes the data through the
 * static MapSelectorControl.mapBaseData. Closing copies the RawImage texture into
 * MapControl.backImage before the close cue runs, and the win and end buttons run the close cue
 * before switching root node.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CoreSystem;
using RootManagers;

public class EventBattleControl : ControlBaseT<EventBattleView>
{

	[SerializeField, SetComponent("BaseInfo")]
	private MapBaseInfoHandler m_MapBaseInfoHandler;

	[SerializeField, SetComponent("RawImage")]
	private UnityEngine.UI.RawImage _RawImage;

	[SerializeField]
	private string m_LoadMap;


	/// <summary>
	/// Reads the shared user data on every access, so setting selectID through it writes to the
	/// field map held by GameDatas, not to this component.
	/// </summary>
	private DataSet.FieldMapSaveSet selectData
	{
		get
		{
			return GameDatas.Instance.userData.fieldMap;
		}
	}


	private DataSet.MissionDataSet missionData;

	private DataSet.MapBaseDataSet mapBaseData;

	private bool startBattle;

	[SerializeField]
	private AudioClip _soundOpen;

	private void Start()
	{
		this.startBattle = false;

		// A TestMapLOader found in the scene seeds data only when RootManager.isStart is false.
		var end = FindObjectOfType<TestMapLOader>();
		if (end != null && !RootManager.isStart)
		{
			end.SetData();
		}
		MapSelectorControl.battleMode = true;
		InformationCutinControl.isDialog = false;
		this.m_ViewBase.SetInitialize(this);
		this.missionData = GameDatas.Instance.userData.gameData.missionData;
	}

	private void OnEnable()
	{
	}

	public void onMenuDoneCallback()
	{
		startBattle = true;

		UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
	}

	private void Update()
	{
	}

	public override void OnOpen()
	{
		this.OnDrawMemText();
		// A second OnOpen while already shown only releases input and ends the modal event; BGM,
		// the open sound and the open cue run only on the first open.
		if (this.isShow)
		{
			this.OnUnlockInput();
			this.EndModelEvent();
		}
		else
		{
			// Used when the field map has no selectBgm; either name is prefixed with "bgm/" for
			// playback.
			string text = "td13_bgm33"; // File name
			if (!string.IsNullOrEmpty(this._userData.fieldMap.selectBgm))
			{
				text = this._userData.fieldMap.selectBgm;
			}
			SoundManager5.Instance.NewPlayBgm("bgm/" + text);
			SoundManager5.Instance.PlaySystem(this._soundOpen);

			this.isShow = true;
			base.m_ViewBase.ResetCue();
			base.m_ViewBase.AddCue("open");
			base.m_ViewBase.AddCue("wait");
			// After the open and wait cues finish, the modal event is ended before the MapSelector
			// modal is activated.
			base.m_ViewBase.ExecCue(delegate
			{
				this.EndModelEvent();
				CoreModalControl.Instance.activeModal("MapSelector");
			});
		}
	}

	public override void OnClose()
	{
		// Copies the texture currently shown by the RawImage into a new 1280x720 RenderTexture
		// held in a static field, before the close cue hides the screen.
		MapControl.backImage = new RenderTexture(1280, 720, 0, RenderTextureFormat.ARGB32);
		Graphics.Blit(this._RawImage.texture, MapControl.backImage);

		this.isShow = false;
		base.m_ViewBase.ResetCue();
		base.m_ViewBase.AddCue("close");
		base.m_ViewBase.AddCue("wait");
		base.m_ViewBase.ExecCue(delegate
		{
			this.EndModelEvent();
		});
	}

	public override void OnKeyUpdate()
	{

	}

	public override void OnRightClick()
	{
	}

	public override void OnClick()
	{
	}

	public override void OnAddModal()
	{
		// An unset selection of -1 is turned into index 0, so OnTarget gets a real index here.
		if (this.selectData.selectID == -1)
		{
			this.selectData.selectID = 0;
		}
		this.OnTarget(this.selectData.selectID);
		CoreModalControl.Instance.activeModal(base.gameObject);
	}

	public void OnDrawMemText()
	{
		string text = string.Empty;
		// Counts player divisions that have a leader (leader != -1) and are on standby for the
		// base state. For example, 3 such divisions format help04 with 3, while none leaves
		// memoText empty.
		List<DataSet.DivisionData> list = this._userData.Divisions.player.FindAll((DataSet.DivisionData a) => a.leader != -1 && a.GetStandby(DataSet.DataBase.baseStateKind));
		if (list.Count > 0)
		{
			text += string.Format(TextResource.Get("scene_mapselector", "help04", false), list.Count);
		}
		StatusHandler.memoText = text;
	}

	public void OnTarget(int n)
	{
		// An index of -1 means no selection and leaves the view and info panel unchanged.
		if (n != -1)
		{
			this.mapBaseData = this.selectData.GetMapBase(n);
			MapSelectorControl.mapBaseData = this.mapBaseData;
			DataSet.GeographDataSet geographData = this.selectData.GetGeographData(n);
			// Without geograph data, the previous background stays.
			if (geographData != null)
			{
				this.m_ViewBase.SetBackImage(geographData.image[0]);
			}
			this.m_MapBaseInfoHandler.SetData(this.mapBaseData);
			this.m_MapBaseInfoHandler.gameObject.SetActive(true);
		}
	}

	public void OnSetSelect(CoreSystem.coreButtonEventData e)
	{
		CoreModalControl.Instance.activeModal("MapSelector");
	}

	public void OnViewInfo(CoreSystem.coreButtonEventData e)
	{
		CoreModalControl.Instance.activeModal("InfoSub");
	}

	public void OnEasyWinDone(CoreSystem.coreButtonEventData e)
	{
		// Both result buttons play the close cue and switch root node only after it completes.
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("close");
		m_ViewBase.AddCue("wait");
		m_ViewBase.ExecCue(delegate
		{
			RootManager.GoRootNode("win");
		});
	}

	public void OnNextDone(CoreSystem.coreButtonEventData b)
	{
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("close");
		m_ViewBase.AddCue("wait");
		m_ViewBase.ExecCue(delegate {
			RootManager.GoRootNode("end");
		});
	}

}

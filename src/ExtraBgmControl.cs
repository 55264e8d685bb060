/*
 * Runs a music room: a grid of track buttons built from ExtraBgmDataHandler's list. Only tracks
 * found in the player's BGM log can be selected and played, or every track when testAllTrack is
 * set. Three integers hold the state: tracks is the selected index, playTracks the index in
 * playback, and played is 0 for stopped, 1 for playing and 2 for paused. Update copies playback
 * progress onto the slider, stops at the end, and keeps the play and stop toggles in step with
 * played. Opening stops music, reselects track 0 and fades in; closing stops music and fades out.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using System.Collections;
using System.Collections.Generic;

public class ExtraBgmControl : ControlBase
{
	public int sceneMode;

	[SerializeField,SetComponent("Panel")]
	CanvasGroup _canvs;

	[SerializeField]
	ExtraBgmDataHandler _datas;

	[SerializeField]
	GameObject _prefab;

	[SerializeField,SetComponent("Panel/BgmMode/TrackText")]
	Text _TrackText;

	[SerializeField,SetComponent("Panel/BgmMode/PlayTrackText")]
	Text _PlayTrackText;

	[SerializeField, SetComponent("Panel/BgmMode/TrackSlider")]
	Slider _TrackSlider;

	[SerializeField, SetComponent("Panel/BgmMode/Track")]
	GameObject _Track;

	[SerializeField, SetComponent("Panel/BgmMode/Images/Image")]
	Image _Images;

	/// <summary>
	/// Binds up to 80 track buttons; CreateBuff hides those beyond the loaded track count.
	/// </summary>
	[SerializeField, SetComponent("Panel/BgmMode/Track/Trackz ({0})", 10 * 8)]
	GameObject[] _Tracks;

	[SerializeField, SetComponent("Front")]
	ViewObjectData _Front;

	[SerializeField, SetComponent("Panel/BgmMode/Pages/TogglePlay")]
	Toggle _TogglePlay;

	[SerializeField, SetComponent("Panel/BgmMode/Pages/ToggleStop")]
	Toggle _ToggleStop;

	public int tracks = -1;
	public int playTracks = -1;

	[SerializeField]
	private Selectable _down;

	public int played = 0;

	public bool testAllTrack = false;

	private void Awake()
	{
		this._Front.SetAnchoredPositionZero();
	}

	private void Start()
	{
		this._datas.DataLoad();
		this.CreateBuff();
	}

	private void Update()
	{
		if (this.isShow)
		{
			if (this.played == 1)
			{
				this._TrackSlider.value = SoundManager5.Instance.bgm.PlayPar();
				// A value of 1 means the track has finished, which resets everything to stopped.
				if (_TrackSlider.value == 1)
				{
					BgmStop();
				}
			}
		}

		_TogglePlay.isOn = played == 1;
		_ToggleStop.isOn = !(played == 1);
	}


	/// <summary>
	/// Called in Start after DataLoad, since it needs maxCount. Each button gets its index as
	/// buttonIndex and a 1-based label, and navigation is set across all buttons with _down as the
	/// target below.
	/// </summary>
	private void CreateBuff()
	{
		List<Selectable> list = new List<Selectable>();
		for(int i = 0; i < this._Tracks.Length; i++)
		{
			GameObject gameObject = this._Tracks[i];
			gameObject.name = "track" + i.ToString();
			gameObject.GetComponent<coreExpanderEventBase>().buttonIndex = i;
			gameObject.GetComponent<valueControl>().text = (i + 1).ToString();

			list.Add(gameObject.GetComponent<Selectable>());
			gameObject.SetActive(i < this._datas.maxCount);
		}

		NavigationSetters.SetterSelectable(list.ToArray(), 16);
		NavigationSetters.SideSetterSelectable(list.ToArray(), _down, PositionSide.Down, 16);

	}

	public void SelectTrack(CoreSystem.coreButtonEventData e)
	{
		SelectTrack(e.buttonIndex);
	}

	public void SelectTrack(int n)
	{
		// The toggle turns on even for a locked track; tracks then becomes -1, so BgmPlay does
		// nothing.
		_Tracks[n].GetComponent<Toggle>().isOn = true;
		if (GameDatas.Instance.systemData.avgDataControl.CheckBgmLog(this._datas.trakData[n].track) || testAllTrack)
		{
			tracks = n;
			this._TrackText.text = this._datas.trakData[this.tracks].name;

			string path = string.Format("extra/thum_{0}.png", this._datas.trakData[this.tracks].track);
			_Images.sprite = BinaryLoad.Load<Sprite>(path);
		}
		else
		{
			tracks = -1;
		}
	}

	public void BgmPlay()
	{
		if (tracks != -1)
		{
			// Choosing another track while paused drops the pause, and because BgmStop resets the
			// slider to 0, the new track starts from the beginning.
			if (played == 2 && playTracks != tracks)
			{
				BgmStop();
			}
			if (played == 2)
			{
				// Resumes from the slider's current value.
				SoundManager5.Instance.PlayPauseBgm(this._TrackSlider.value);
				played = 1;
			}
			else
			{
				SoundManager5.Instance.PlayBgm("bgm/" + this._datas.trakData[this.tracks].track, this._TrackSlider.value);
				played = 1;
			}

			_PlayTrackText.text = this._datas.trakData[this.tracks].name;

			playTracks = tracks;
		}
		
	}

	public void BgmStop()
	{
		SoundManager5.Instance.StopBgm();
		_TrackSlider.value = 0;
		played = 0;
		playTracks = -1;
		_PlayTrackText.text = string.Empty;
	}

	public void BgmPause()
	{
		SoundManager5.Instance.bgm.Pause();
		played = 2;
	}

	/// <summary>
	/// When stopped, plays the clicked track. When another track is playing or paused, switches to
	/// the clicked one. Clicking the current track again stops it. If the clicked track is locked,
	/// tracks is -1 and differs from playTracks, so any playback stops and nothing starts.
	/// </summary>
	public void BgmPlayStop(CoreSystem.coreButtonEventData e)
	{
		this.SelectTrack(e.buttonIndex);
		if (played == 0)
		{
			BgmPlay();
		}
		else
		{
			if (playTracks != tracks)
			{
				BgmStop();
				BgmPlay();
			}
			else
			{
				BgmStop();
			}
		}
	}

	public void OnSlider(float f)
	{

	}

	/// <summary>
	/// Steps the selection with wrap-around: with 5 tracks, 4 forward becomes 0 and 0 back becomes
	/// 4. It only moves the index, without checking the log or updating text.
	/// </summary>
	public void BgmTrack(bool nx)
	{

		if (nx)
		{
			tracks++;
		}
		else
		{
			tracks--;
		}

		if (tracks < 0)
		{
			tracks = this._datas.maxCount - 1;
		}

		if (tracks >= this._datas.maxCount)
		{
			tracks = 0;
		}
	}

	public override void OnOpen()
	{
		this.isShow = true;
		this.OnlockInput();
		// Unlocks only logged tracks, rechecked on every open.
		for (int i = 0; i < this._datas.maxCount; i++)
		{
			bool flag = GameDatas.Instance.systemData.avgDataControl.CheckBgmLog(this._datas.trakData[i].track) || testAllTrack;
			this._Tracks[i].GetComponent<Selectable>().interactable = flag;
			this._Tracks[i].GetComponent<coreToggleExpander>().enableSelect = flag;
		}
		this.BgmStop();

		this.SelectTrack(0);

		base.StartCoroutine(this.ShowMotion());
	}

	private IEnumerator ShowMotion()
	{
		this._Front.FrontFadeIn(0.3f, 0);
		yield return new WaitForSeconds(0.3f);
		OnUnlockInputFirst();
		EndModelEvent();
	}

	public override void OnClose()
	{
		this.isShow = false;
		this.BgmStop();
		this.OnlockInput();
		base.StartCoroutine(this.CloseMotion());
	}

	private IEnumerator CloseMotion()
	{
		// Fades out the playing BGM over 0.2 seconds alongside the front fade.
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
		// A right click acts as a click on the Toggle4 page button of the extras menu.
		CoreModalControl.ExecuteEventClick("ExtraMainPrefab/Pages/Toggle4");
	}

}

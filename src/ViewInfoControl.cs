using UnityEngine;
using CoreSystem;

/// <summary>
/// Club:戦績確認用
/// </summary>
public class ViewInfoControl : ControlBaseT<ViewInfoView> {


	/// <summary>
	/// The m_ view clear list handler.
	/// </summary>
	[SerializeField] [SetComponent("Panel/clear")]
	private ViewClearListHandler			m_ViewClearListHandler;

	/// <summary>
	/// The m_ view rank handler.
	/// </summary>
	[SerializeField] [SetComponent("Panel/ranking")]
	private ViewRankHandler					m_ViewRankHandler;

	/// <summary>
	/// The m_ mission info handler.
	/// </summary>
	[SerializeField] [SetComponent("Panel/infomini")]
	private MissionInfoHandler				m_MissionInfoHandler;


	[SerializeField]
	private AudioClip _soundCancel;



	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// モーダル
		CoreModalControl.Instance.addModal(gameObject);
		// Runs once after the modal is registered, through the no-argument overload, which passes
		// null.
		m_ViewBase.SetInitialize();
	}

	/// <summary>
	/// Raises the close done event.
	/// </summary>
	/// <param name="b">The button event data.</param>
    public void OnCloseDone(coreButtonEventData b) {
        CoreModalControl.Instance.restorModal(gameObject);
    }

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
	}

	/// <summary>
	/// Raises the open event.
	/// </summary>
	public override void OnOpen() {
		// A second open while shown only restores input and ends the event, with no animation or
		// redraw.
		if (isShow) {
			OnUnlockInput ();
			EndModelEvent ();
			return;
		}

		isShow = true;

		//表示の更新はここでする
		//一旦ここに収めてる。
		m_ViewClearListHandler.DrawList ();
		m_ViewRankHandler.DrawList ();
		m_MissionInfoHandler.DrawList (GameDatas.Instance.userData.gameData.missionData);


		m_ViewBase.ResetCue ();
		m_ViewBase.AddCue ("open");
		// "wait" with no time holds the queue until ShowMotion calls EndSynchronized.
		m_ViewBase.AddCue ("wait");

		// Input is unlocked only after the open motion finishes.
		m_ViewBase.ExecCue (() => {
			OnUnlockInputFirst ();
			EndModelEvent ();
		});

	}

	/// <summary>
	/// Raises the close event.
	/// </summary>
    public override void OnClose() {

		// The cancel sound plays on every close, even when already hidden.
		SoundManager5.Instance.PlaySystem (_soundCancel);

		// Input is locked before the close motion and stays locked; the close callback does not
		// unlock it.
		OnlockInput ();
		isShow = false;

		m_ViewBase.ResetCue ();	
		m_ViewBase.AddCue ("close");
		m_ViewBase.AddCue ("wait");
		m_ViewBase.ExecCue (() => {
			EndModelEvent();
		});
    }

	/// <summary>
	/// Raises the key update event.
	/// </summary>
	public override void OnKeyUpdate() {
	}

	/// <summary>
	/// Raises the right click event.
	/// </summary>
	public override void OnRightClick() 
	{
		CoreModalControl.Instance.restorModal(gameObject);
	}

	/// <summary>
	/// Raises the click event.
	/// </summary>
    public override void OnClick() {
    }



	/// <summary>
	/// Raises the add modal event.
	/// </summary>
	public override void OnAddModal() {
	}



}

/*
 * Test modal that drives its TestView through scripted cue queues: each handler clears the queue
 * with ResetCue, adds cue strings (many match cases in TestView.OnExecCue), then starts them with
 * ExecCue and a completion callback. OnTest2 and OnTest3 activate SubCanvas1 first and restore the
 * previous modal in that callback, so the two calls stay paired. OnOpen and OnClose share the
 * isShow flag so the opening animation plays only on the first open after a close.
 */
using UnityEngine;

/// <summary>
/// テスト用モーダルコントロール
/// </summary>
public class TestControl : ControlBase {

	[SerializeField]
	private TestView	m_ViewBase;		// CSVデータの内容を入力する

	// Use this for initialization
	void Start () {
		modalControl.activeModal(this.gameObject);	// ウィンドウを自分にする
	}
	// Update is called once per frame
	void Update () {

	}
	public void OnTest1()
	{
		this.OnlockInput();
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("init");
		m_ViewBase.AddCue("testtime 99");
		// Moves block1 to anchored x = -300 over 1 second, since TestView parses tag[2] as an int
		// position and tag[3] as a float duration.
		m_ViewBase.AddCue("test block1 -300 1");
		m_ViewBase.AddCue("test block3 300 1");
		m_ViewBase.AddCue("wait");
		m_ViewBase.AddCue("test block1 300 1");
		m_ViewBase.AddCue("test block3 -300 1");
		m_ViewBase.AddCue("wait");
		// Input locked at the start of OnTest1 is released by OnUnlockInputFirst only after the
		// whole queue has finished.
		m_ViewBase.ExecCue(OnUnlockInputFirst);
	}
	public void OnTest2()
	{
		CoreModalControl.Instance.activeModal("SubCanvas1");
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("init");
		m_ViewBase.AddCue("test block1 -300 1");
		m_ViewBase.AddCue("test block3 300 1");
		m_ViewBase.AddCue("waitunlock pause");
		m_ViewBase.AddCue("test block1 300 1");
		m_ViewBase.AddCue("test block3 -300 1");
		m_ViewBase.AddCue("wait");
		m_ViewBase.ExecCue(delegate() {
			CoreModalControl.Instance.restorModal();
		});
	}
	public void OnTest3()
	{
		CoreModalControl.Instance.activeModal("SubCanvas1");
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("init");
		m_ViewBase.AddCue("testtime2");
		m_ViewBase.AddCue("test block1 -300 1");
		m_ViewBase.AddCue("test block3 300 1");
		m_ViewBase.AddCue("wait 3");
		m_ViewBase.AddCue("testtime2");
		m_ViewBase.AddCue("test block1 300 10");
		m_ViewBase.AddCue("test block3 -300 10");
		m_ViewBase.AddCue("waitunlock 10");
		m_ViewBase.AddCue("testtime2");
		m_ViewBase.AddCue("test block1 -300 10");
		m_ViewBase.AddCue("test block3 300 10");
		m_ViewBase.AddCue("waitunlock 10");
		m_ViewBase.AddCue("testend block1");
		m_ViewBase.AddCue("testend block3");

		m_ViewBase.AddCue("waitunlock pause");
		m_ViewBase.AddCue("testtime2");
		m_ViewBase.AddCue("test block1 300 2");
		m_ViewBase.AddCue("test block3 -300 2");
		m_ViewBase.AddCue("wait 4");
		m_ViewBase.ExecCue(delegate() {
			CoreModalControl.Instance.restorModal();
		});
	}
	public void OnNext()
	{
		m_ViewBase.WaitReleaser();
	}
/****************************
 * オーバーライド
 ****************************/
	/// <summary>
	/// 開かれた
	/// </summary>
	public override void OnOpen()
	{
		// Already shown: skip the open animation but still unlock input and end the modal event.
		if (isShow) {
			OnUnlockInput();
			EndModelEvent();
			return;
		}
		isShow = true;
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("open");
		m_ViewBase.AddCue("wait");
		m_ViewBase.ExecCue(delegate () {
			OnUnlockInputFirst();
			EndModelEvent();
		});
	}
	/// <summary>
	/// 閉じられた
	/// </summary>
	public override void OnClose()
	{
		// Clearing the flag lets the next OnOpen replay the open cue.
		isShow = false;
		EndModelEvent();
	}
	/// <summary>
	/// ずっと呼ばれる
	/// </summary>
	public override void OnKeyUpdate()
	{

	}
	/// <summary>
	/// 右クリック
	/// </summary>
	public override void OnRightClick()
	{

	}
}

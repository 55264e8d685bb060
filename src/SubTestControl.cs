/*
 * Shows or hides one panel as a modal control, and hands the next action on to the assigned view's
 * WaitReleaser.
 */
using UnityEngine;

public class SubTestControl : ControlBase {
	[SerializeField] TestView m_ViewBase = null;
	[SerializeField][CheckComponent("Panel")] GameObject m_Panel;
	
	void Start() {
		m_Panel.SetActive(false);
	}
	
	void Update () {
	}

	public void OnNext(){
		m_ViewBase.WaitReleaser();
	}

	public override void OnOpen(){
		isShow = true;
		m_Panel.SetActive(true);
		OnUnlockInputFirst();
		EndModelEvent();
	}
	
	public override void OnClose(){
		isShow = false;
		m_Panel.SetActive(false);
		EndModelEvent();
	}
	
	public override void OnKeyUpdate(){}

	/// <summary>
	/// A right click acts as a click on the panel's wait button.
	/// </summary>
	public override void OnRightClick(){
		CoreModalControl.ExecuteEventClick("Panel/WaitButton");
	}
}

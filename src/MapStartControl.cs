/*
 * Shows the map start screen and, once its open animation has run, loads the map scene. Start
 * initializes the view and activates this object as a modal.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;




public class MapStartControl : ControlBase {
	
    [SerializeField]
	private MapView m_ViewBase;
	
	public override void ResetControlComponents(){
		SetControlComponents ();
	}
	public override void SetControlComponents(){
		
	}
	
	void Start () {
		//== Init ==
		m_ViewBase.SetInitialize ();
		CoreModalControl.Instance.activeModal(this.gameObject);
	}
	void Update () {
	}
	
	
	public override void OnOpen(){
		// A repeated open skips the cues and immediately unlocks input and ends the modal event.
		if(isShow) {
			OnUnlockInput();
			EndModelEvent ();
			return;
		}

		isShow = true;
		m_ViewBase.ResetCue ();
		// The "open" and "wait" cues run before the callback, which loads "MapScene" and then ends
		// the modal event.
		m_ViewBase.AddCue ("open");
		m_ViewBase.AddCue ("wait");
		m_ViewBase.ExecCue (() => {
			onOnOpenCallback();
			EndModelEvent ();
		});
	}
	public void onOnOpenCallback(){
		SceneManager.LoadScene ("MapScene");
	}
	/// <summary>
	/// Only clears the shown flag; no close cue is queued.
	/// </summary>
	public override void OnClose(){
		isShow = false;

	}
	
	public override void OnKeyUpdate(){
		
	}
	public override void OnRightClick(){
		
	}
	public override void OnClick(){
	}
	public override void OnAddModal(){
	}
	}

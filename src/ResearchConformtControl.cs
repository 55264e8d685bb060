/*
 * Runs a research confirmation dialog through its view's cue-driven slide animations. SetData
 * fills in the unit info and gives the OK button an index. OnExec stores the execute event and
 * releases the modal, while cancel and right-click release it without one. After the close slide,
 * a stored event is forwarded to _exeButton.
 */
using UnityEngine;
using CoreSystem;

public class ResearchConformtControl : ControlBaseT<ResearchConformView>
{
	[SerializeField]
	[SetComponent("Stage/info")]
	ResearchUnitInfoHandler		_ResearchUnitInfoHandler;

	[SerializeField]
	[SetComponent("Stage/info/okButton")]
	coreButtonExpander			_okButton;

	[SerializeField]
	coreButtonEvent				_exeButton;
	coreButtonEventData			_onexec;

	[SerializeField]
	private AudioClip 			_soundCancel;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public override void OnOpen()
	{
		_onexec = null;

		// If the dialog is already shown, the animation is skipped and only input and the model
		// event are handled.
		if(isShow)
		{
			OnUnlockInput();

			EndModelEvent();
			return;
		}
		isShow = true;
		
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("open");
		m_ViewBase.AddCue("wait");
		
		m_ViewBase.ExecCue(()=>
		{
             OnUnlockInputFirst();
             EndModelEvent();
		});
	}
	
	public override void OnClose()
	{
		isShow = false;
		OnlockInput();
		
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("close");
		m_ViewBase.AddCue("wait");
		
		m_ViewBase.ExecCue(()=>
		{
		    EndModelEvent();

			// _onexec is cleared in OnOpen and set only by OnExec, so closing by cancel never
			// triggers the execute button.
			if(_onexec != null)
			{
				_exeButton.Invoke(_onexec);
			}
		});
	}

	public override void OnKeyUpdate()
	{
	
	}
	
	public override void OnRightClick()
	{
		OnCloseClick(new coreButtonEventData());
	}
	
	public override void OnClick()
	{
	
	}

	public override void OnAddModal ()
	{

	}

	public void OnCloseClick(coreButtonEventData ev)
	{
		SoundManager5.Instance.PlaySystem(_soundCancel);
		CoreModalControl.Instance.restorModal(gameObject);
	}

	public void SetData(int n , DataSet.UnitData u , string m)
	{
		_okButton.buttonIndex = n;
		_ResearchUnitInfoHandler.DrawData(u,m);
	}

	public void OnExec(coreButtonEventData ev)
	{
		_onexec = ev;

		CoreModalControl.Instance.restorModal(gameObject);
	}
}

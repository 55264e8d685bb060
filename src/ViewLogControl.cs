using UnityEngine;

using CoreSystem;

/// <summary>
/// Log管理
/// </summary>
public class ViewLogControl : ControlBaseT<ViewLogView> {

	/// <summary>
	/// Twenty log lines at most; later entries are not shown.
	/// </summary>
	[SerializeField] [SetComponent("Panel/log/logText{0}/Text", 20)]
	private UnityEngine.UI.Text[]			_Text;


	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start() {
		CoreModalControl.Instance.addModal(gameObject);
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
	public override void OnOpen()
    {
		if (isShow) {
			OnUnlockInput ();
			EndModelEvent ();
			return;
		}

		// Drawn only on the first open; reopening while shown does not refresh.
		DrawList ();

		isShow = true;
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue( "open");
		m_ViewBase.AddCue( "wait");

		m_ViewBase.ExecCue(() =>
		{
			OnUnlockInputFirst();
			EndModelEvent();
		});

	}

	/// <summary>
	/// Raises the close event.
	/// </summary>
    public override void OnClose()
    {
		OnlockInput ();
		isShow = false;
		m_ViewBase.ResetCue();
		m_ViewBase.AddCue( "close");
		m_ViewBase.AddCue( "wait");

		m_ViewBase.ExecCue(() =>
		{
			EndModelEvent();
		});
    }

	/// <summary>
	/// Raises the key update event.
	/// </summary>
	public override void OnKeyUpdate() {
		// The HomeMode button acts like right-click and closes this modal.
		if (Input.GetButtonDown ("HomeMode")) {
			OnRightClick ();
		}
		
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


	/// <summary>
	/// Draws the list.
	/// </summary>
	private void	DrawList()
	{
		int	newCount = _userData.activeLogControl.Count;
		for ( int i = 0; i < _Text.Length; ++i )
		{
			if ( i < newCount)
			{
				// Lines come in ActiveLog order, one entry per text slot.
				_Text [i].text = _userData.activeLogControl.ActiveLog[i];
			}

			_Text [i].gameObject.SetActive ( i < newCount);
		}
	}
}

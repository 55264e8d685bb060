/*
 * Keeps one bool per toggle in select, mirrors it onto the matching toggle, and reports each
 * change through _OnChanged as the object name plus index, with 1 or 0.
 */
using UnityEngine;
using DataSet;
using CoreSystem;

public class ToggleSelector : MonoBehaviour {
    public bool[] select;
    [SerializeField] private UnityEngine.UI.Toggle[] _toggleButton;
    [SerializeField] private UnityEngine.UI.Text _HelpText;
    [SerializeField] private string _HelpMess;
    [SerializeField] private string _TextResources;
    [SerializeField] private ButtonSelectorEvent _OnChanged;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnHelpSelect( CoreSystem.coreButtonEventData ev ) {
        // Skipped when no help text is assigned.
        if ( _HelpText ) _HelpText.text = CoreSystem.TextResource.Get( _TextResources, _HelpMess );
    }

    //トグルの値チェンジ
    public void OnChanged( int n , bool b) {
        SetSelect(n , b);
        SetChanged(n);
    }
    /// <summary>
    /// Per-index entry points for toggle events; only indices 0 to 9 have one.
    /// </summary>
    public void OnChanged_0( bool b ) { OnChanged( 0, b ); }
    public void OnChanged_1( bool b ) { OnChanged( 1, b ); }
    public void OnChanged_2( bool b ) { OnChanged( 2, b ); }
    public void OnChanged_3( bool b ) { OnChanged( 3, b ); }
    public void OnChanged_4( bool b ) { OnChanged( 4, b ); }
    public void OnChanged_5( bool b ) { OnChanged( 5, b ); }
    public void OnChanged_6( bool b ) { OnChanged( 6, b ); }
    public void OnChanged_7( bool b ) { OnChanged( 7, b ); }
    public void OnChanged_8( bool b ) { OnChanged( 8, b ); }
    public void OnChanged_9( bool b ) { OnChanged( 9, b ); }

    //外部から設定を受け付ける
    public bool GetSelect( int n ) {
        return select[n];
    }
    public void SetChanged( int n ){
        // Example: an object named Sound with select[2] true sends ("Sound_2", 1).
        string sid = name + "_" + n;
        _OnChanged.Invoke( sid, select[n] ? 1 : 0 );
    }
    public void SetSelect( int n, bool b ) {
        select[n] = b;
        // Toggle raises onValueChanged when isOn changes, so a toggle wired to its OnChanged_n
        // also reports an outside SetSelect; the nested SetSelect finds isOn unchanged and stops
        // there.
        _toggleButton[n].isOn = select[n];
    }


}

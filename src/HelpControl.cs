/*
 * Shows a paged help viewer. SetData splits a semicolon-separated list of image names, OnOpen
 * shows the first page, and the next and previous handlers step through the list. Each page image
 * is loaded as "helpimage/<name>_<mode>.png" and a page counter is updated. The control registers
 * itself with the modal manager in Start, and both close paths ask that manager to restore it.
 * SetData must run before OnOpen, because OnOpen reads _files.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.UI;

public class HelpControl : ControlBase
{
    [SerializeField]
    [SetComponent("Stage")]
    private Image _Panel;

    [SerializeField]
    [SetComponent("Stage")]
    private ViewObjectData _Target;

    [SerializeField]
    [SetComponent("Stage/panel/Text")]
    private valueControl _Text;

    /// <summary>
    /// Holds the image names from SetData; _counts is the zero-based index of the page on screen.
    /// </summary>
    private string[] _files;
    private int _counts;

    // Start is called before the first frame update
    void Start()
    {
        CoreModalControl.Instance.addModal(this.gameObject);
    }

    public void OnCloseDone(coreButtonEventData b)
    {
        CoreModalControl.Instance.restorModal(this.gameObject);
    }

    public void OnNextDone(coreButtonEventData b)
    {
        // Stops at the last page: with three names the index moves 0, 1, 2, and further presses
        // change nothing.
        if (_counts < _files.Length-1)
        {
            _counts++;

            _Panel.sprite = BinaryLoad.Load<Sprite>("helpimage/"+ _files[_counts]+"_"+TextResource.mode+".png");
            // The counter is one-based, so index 2 of three names displays 3 of 3.
            _Text.value1 = _counts+1;
            _Text.max1 = _files.Length;
        }
    }

    public void OnRevDone(coreButtonEventData b)
    {
        if (_counts > 0)
        {
            _counts--;
            _Panel.sprite = BinaryLoad.Load<Sprite>("helpimage/" + _files[_counts] + "_" + TextResource.mode + ".png");

            _Text.value1 = _counts+1;
            _Text.max1 = _files.Length;
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    public override void OnOpen()
    {
        isShow = true;
        // Every opening starts again at the first page, whatever page was shown last time.
        _counts = 0;

        _Panel.sprite = BinaryLoad.Load<Sprite>("helpimage/"+_files[_counts]+ "_" + TextResource.mode + ".png");
        _Text.value1 = _counts + 1;
        _Text.max1 = _files.Length;

        _Target.SetActive(true);
        _Target.SetAnchoredPositionZero();

        OnUnlockInputFirst();
        EndModelEvent();
    }

    public override void OnClose()
    {
        OnlockInput();

        isShow = false;


        _Target.SetActive(false);
        _Target.ResetAnchoredPosition();

        EndModelEvent();
    }

    public override void OnKeyUpdate()
    {
        // The HelpMode button is handled as a click on the control named HelpCancelButton.
        if (UnityEngine.Input.GetButtonDown("HelpMode"))
        {
            CoreModalControl.ExecuteEventClick("HelpCancelButton");
        }
    }

    public override void OnRightClick()
    {
        CoreModalControl.Instance.restorModal(this.gameObject);
    }

    public override void OnClick()
    {

    }

    public override void OnAddModal()
    {
        
    }

    public void SetData(string s)
    {
        // Trailing semicolons are stripped first, so "a;b;" yields two names instead of an empty
        // third one that would load a blank-named image.
        s = s.TrimEnd(';');
        _files = s.Split(';');
    }
}

/*
 * Shows one medal entry: a count and image on a valueControl, a panel that can be hidden, and a
 * toggle whose button index identifies the entry. DrawData fills it in, and the info, left and
 * right handlers forward events carrying this entry's index to the configured callbacks.
 */
using UnityEngine;
using CoreSystem;
using DataSet;
using UnityEngine.UI;

public class MedallionBlockHandler : ComponentsBase
{
    [SerializeField, SetComponent("this")]
    private valueControl _count = null;
    [SerializeField, SetComponent("panel")]
    private GameObject _panel = null;
    [SerializeField, SetComponent("this")]
    private coreToggleExpander _toggle = null;
    [SerializeField, SetComponent("panel/ButtonL")]
    private Toggle _ButtonL = null;
    [SerializeField, SetComponent("panel/ButtonR")]
    private Toggle _ButtonR = null;

    [SerializeField]
    private GameObject _infoCallback;

    private MedalDataSet _data;


    [SerializeField]
    private coreButtonEvent _leftButton;
    [SerializeField]
    private coreButtonEvent _rightButton;


    void Start()
    {
    }

    void Update()
    {
    }

    public bool isActive()
    {
        return _panel.activeSelf;
    }
    public void SetActive(bool b)
    {
        _panel.SetActive(b);
    }


    public void DrawData(int n, MedalDataSet d, int c,bool b,bool co)
    {
        // Visibility is applied even when d is null; the call then returns and keeps the previous
        // data.
        SetActive(b);
        if(d == null) {
            return;
        }
        _data = d;
        _count.value1 = c;
        // The image set name is "mdr_" plus the current TextResource.mode.
        _count.SetImage("mdr_" + TextResource.mode,d.image);
        if (_count.targetImage != null)
        {
            // co false greys the image out.
            _count.targetImage.color = !co? Color.gray : Color.white;
        }
        if (_toggle != null)
        {
            if(b) {
                // A hidden entry gets index -1, which OnInfoShow ignores.
                _toggle.buttonIndex = n;
            } else {
                _toggle.buttonIndex = -1;
            }
        }
    }

    public void OnInfoShow(coreButtonEventData ev)
    {
        if (ev.buttonIndex != -1)
        {
            // Nothing is shown when the callback object has no IShowInfo component.
            var g = _infoCallback.GetComponent<IShowInfo>();
            if(g != null) {
                g.InfomationDrawData(_data);
            }
        }
    }

    public void OnLeftButton(coreButtonEventData ev)
    {
        // Replaces the event's index with this entry's coreButtonExpander index so that listeners
        // know which entry was pressed.
        ev.buttonIndex = GetComponent<coreButtonExpander>().buttonIndex;
        _leftButton.Invoke(ev);
    }

    public void OnRightButton(coreButtonEventData ev)
    {
        ev.buttonIndex = GetComponent<coreButtonExpander>().buttonIndex;
        _rightButton.Invoke(ev);
    }

    public void SetLRReset()
    {
        _ButtonL.isOn = false;
        _ButtonR.isOn = false;
    }
}

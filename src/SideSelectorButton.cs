/*
 * Cycles a button through a list of option labels, showing the chosen one (optionally localized)
 * in a colour picked by index. Changes are reported through a serialized event that carries the
 * object name and the index as a float. The left and right handlers step the index with wraparound
 * and fire the event only while the component is enabled. The NoEvent variants step without firing
 * the event and without checking whether the component is enabled.
 */
using CoreSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SideSelectorButton : MonoBehaviour
{

    public Selectable Button
    {
        get
        {
            return _Button;
        }
    }

    /// <summary>
    /// Index into _textSelect; SetSelect brings it back into range whenever options exist.
    /// </summary>
    public int select = 0;

    [SerializeField]
    private string[] _textSelect = null;
    [SerializeField]
    private Color[] _colorSelect = null;
    [SerializeField]
    private Text _ButtonText = null;
    [SerializeField]
    private Text _HelpText = null;
    [SerializeField]
    private string _HelpMess;
    [SerializeField]
    private ButtonSelectorEvent _OnChanged;
    [SerializeField]
    private Selectable _Button = null;
    [SerializeField]
    private string langtext;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnLeft()
    {
        if (base.enabled)
        {
            select--;
            this.SetSelect(select);
            this.SetChanged();
        }
    }

    public void OnLeft(coreButtonEventData e)
    {
        OnLeft();
    }

    public void OnLeftNoEvent(coreButtonEventData e)
    {
        select--;
        this.SetSelect(select);
    }

    public void OnRight()
    {
        if (base.enabled)
        {
            select++;
            this.SetSelect(select);
            this.SetChanged();
        }
    }

    public void OnRight(coreButtonEventData e)
    {
        OnRight();
    }

    public void OnRightNoEvent(coreButtonEventData e)
    {
        select++;
        this.SetSelect(select);
    }

    public void OnHelpSelect(coreButtonEventData e)
    {
        if (_HelpText)
        {
            _HelpText.text = _HelpMess;
        }
    }

    public void SetChanged()
    {
        if (base.enabled)
        {
            // The index is sent as a float, so listeners read 2 as 2f.
            _OnChanged.Invoke(gameObject.name, (float)this.select);
        }
    }

    public bool GetSelectBool()
    {
        return this.select > 0;
    }

    public int GetSelect()
    {
        return this.select;
    }

    public void SetSelect(bool n)
    {
        if (n)
        {
            this.SetSelect(1);
            return;
        }
        this.SetSelect(0);
    }

    public void SetSelect(int n)
    {
        this.select = n;
        // Wraps only one step out of range: with 3 options, 3 becomes 0 and -1 becomes 2, but any
        // value above 2 becomes 0 and any negative value becomes 2. With no options, the label is
        // cleared and select keeps n as given.
        if (_textSelect != null && _textSelect.Length > 0)
        {
            if (this.select < 0)
            {
                this.select = _textSelect.Length - 1;
            }
            else if (this.select > this._textSelect.Length - 1)
            {
                this.select = 0;
            }
            this._ButtonText.text = _textSelect[this.select];
            if (!string.IsNullOrEmpty(langtext))
            {
                // A non-empty lookup of the raw option text in the langtext table replaces the
                // label; otherwise the raw option text stays.
                var obj = TextResource.Get(langtext, _textSelect[this.select], false);
                if (!string.IsNullOrEmpty(obj))
                {
                    this._ButtonText.text = obj;
                }
            }
            // _colorSelect must be set whenever options exist; an index past its end falls back to
            // white.
            if (this.select < _colorSelect.Length)
            {
                this._ButtonText.color = _colorSelect[this.select];
            }
            else
            {
                this._ButtonText.color = Color.white;
            }
        }
        else
        {
            this._ButtonText.text = string.Empty;
        }
    }

    public void SetTextSelect(string[] s)
    {
        _textSelect = s;
        this.SetSelect(0);
    }
}

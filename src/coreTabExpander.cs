/*
 * Runs a row of tabs in which _SelectButton marks the current one. SetButtonState sets
 * buttonEnabled true only for that index, and SetNavigation chains the other active, interactable
 * buttons horizontally and, when set, to _ToUp and _ToDown. Awake applies both from the serialized
 * index. OnCallBack moves the selection to the event's buttonIndex, rebuilds navigation, then
 * forwards the event to _OnClick. OnLock only recolours the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

public class coreTabExpander : MonoBehaviour {
    [SerializeField] List<LockedButton2> _button;

    [SerializeField] int _SelectButton;
    [SerializeField] bool _LockButton;

    [SerializeField] GameObject _ToUp;
    [SerializeField] GameObject _ToDown;

    [SerializeField] CoreSystem.coreButtonEvent _OnClick;

    public List<LockedButton2> button
    {
        get
        {
            return _button;
        }
    }

    public bool LockButton
    {
        get
        {
            return _LockButton;
        }
    }

    void Awake()
    {
        SetButtonState();
        SetNavigation();
    }

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetButtonState()
    {
        SetButtonState(_SelectButton);
    }

    public void SetButtonState(int n)
    {
        _SelectButton = n;
        // An index outside 0 to Count-1, such as -1, leaves every button with buttonEnabled false.
        for (int i = 0; i < _button.Count; i++)
        {
            _button[i].buttonEnabled = (i == _SelectButton);
        }
    }

    public void SetNavigation()
    {
        List<GameObject> ll = new List<GameObject>();

        for (int i = 0; i < _button.Count; i++)
        {
            // The current tab and any hidden or non-interactable buttons go to ResetNavigation
            // instead, so the chain skips them.
            if (i != _SelectButton && _button[i].gameObject.activeSelf && _button[i].ButtonTarget.interactable)
            {
                ll.Add(_button[i].gameObject);
            }
            else
            {
                NavigationSetters.ResetNavigation(_button[i].gameObject);
            }
        }
        NavigationSetters.HorizontalSetter(ll);
        if (_ToUp)
        {
            NavigationSetters.SideSetter(ll, _ToUp, PositionSide.Up, ll.Count);
        }
        if (_ToDown)
        {
            NavigationSetters.SideSetter(ll, _ToDown, PositionSide.Down, ll.Count);
        }
    }

    public void OnLock(bool b)
    {
        _LockButton = b;
        foreach (LockedButton2 l in _button)
        {
            l.SetColorLock(_LockButton);
        }
    }

    public void OnCallBack(CoreSystem.coreButtonEventData ev)
    {
        SetButtonState(ev.buttonIndex);
        SetNavigation();
        _OnClick.Invoke(ev);
    }
}

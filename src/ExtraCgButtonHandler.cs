/*
 * Fills a button entry with an index, a thumbnail sprite and a count, all through SetData.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

public class ExtraCgButtonHandler : ComponentsBase
{
    [SerializeField, SetComponent("this")]
    coreButtonExpander _buttons;
    [SerializeField, SetComponent("this")]
    Image _image;
    [SerializeField, SetComponent("Count")]
    valueControl _value;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void SetIndex(int ix)
    {
        _buttons.buttonIndex = ix;
    }

    public void SetData(string s, int n, int m, int ix, string sm = "")
    {
        _buttons.buttonIndex = ix;

        if (!string.IsNullOrEmpty(s))
        {
            // With s "a" and sm "_b", the path is "extra/thum_a_b.png".
            _image.overrideSprite = BinaryLoad.Load<Sprite>("extra/thum_" + s + sm + ".png");
        }
        else
        {
            // A null override makes the Image show its own sprite again.
            _image.overrideSprite = null;
        }

        _value.Set(n, m);
        // The counter is hidden when n is zero or negative.
        _value.gameObject.SetActive((n > 0));
    }
}

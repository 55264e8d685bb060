/*
 * Fills one title entry panel from a TitleDataSet: the name, four status powers, two position
 * markers, a race icon, a divine icon and a formatted passive skill. Set stores the data and
 * redraws, or hides the panel when given null. Set also keeps the sibling coreToggleExpander's
 * buttonIndex in step with the entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UIMod;
using UIMod.Components;
using CoreSystem;

public class SingleTitleBlockHandler : ComponentsBase
{
    [System.NonSerialized]
    public DataSet.TitleDataSet data;

    [SerializeField, SetComponent("panel/pos/pos{0}", 2)]
    private Image[] _pos;

    [SerializeField, SetComponent("panel/name")]
    private valueControl _name;

    [SerializeField, SetComponent("panel/status{0}", 4)]
    private valueControl[] _status;

    [SerializeField, SetComponent("panel/special")]
    private valueControl _special;

    [SerializeField, SetComponent("panel/speciali")]
    private Image _speciali;

    [SerializeField, SetComponent("panel/divine")]
    private valueControl _divine;

    [SerializeField, SetComponent("panel/divinei")]
    private Image _divinei;

    [SerializeField, SetComponent("panel/skill")]
    private valueControl _skill;

    [SerializeField, SetComponent("panel")]
    private GameObject _panel;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Set(DataSet.TitleDataSet d)
    {
        if (d != null)
        {
            data = d;
            DataDaraw();
            // Links the toggle to the entry's index; a null entry gets -1 instead.
            this.GetComponent<coreToggleExpander>().buttonIndex = data.index;
        }
        else
        {
            // The data field keeps whatever entry it held before.
            _panel.SetActive(false);
            this.GetComponent<coreToggleExpander>().buttonIndex = -1;
        }
    }

    public void DataDaraw()
    {
        if (data != null)
        {
            _panel.SetActive(true);
            // pos 0 shows both markers, 1 only the first, 2 only the second, and any other value
            // neither.
            _pos[0].enabled = data.pos == 0 || data.pos == 1;
            _pos[1].enabled = data.pos == 0 || data.pos == 2;

            _name.text = data.name;
            // status needs at least four entries.
            _status[0].value1 = data.status[0].power;
            _status[1].value1 = data.status[1].power;
            _status[2].value1 = data.status[2].power;
            _status[3].value1 = data.status[3].power;
            _special.text = string.Empty;
            if (!string.IsNullOrEmpty(data.special))
            {
                _speciali.gameObject.SetActive(true);
                // The sheet name depends on TextResource.mode, and data.special names the sprite
                // within that sheet.
                string m = "race_icon_48x5_white_" + TextResource.mode;
                _speciali.sprite = BinaryLoad.LoadSpriteMultiple(m, data.special);
            }
            else
            {
                _speciali.gameObject.SetActive(false);
            }
            _divine.text = string.Empty;
            if (data.divine != -1)
            {
                _divinei.gameObject.SetActive(true);
                // divine 0 loads "ui_icon_w01"; -1 hides the icon instead.
                _divinei.sprite = BinaryLoad.LoadResources<Sprite>("ui_icon_w0" + (data.divine + 1).ToString());
            }
            else
            {
                _divinei.gameObject.SetActive(false);
            }
            _skill.text = string.Empty;
            if (!string.IsNullOrEmpty(data.attach.id))
            {
                var ds = ExValue.GetPassiveDataSet(data.attach.id);
                // attach.id is looked up through ExValue.GetPassiveDataSet; the passive's name and
                // attach.power go through DrawSkill.
                _skill.text = DrawSkill(ds.name, data.attach.power);
            }
        }
    }

    public string DrawSkill(string s, int vl)
    {
        // The value is right-aligned in three characters and the bracketed part is padded to five,
        // followed by two spaces. ("Guard", 7) gives "Guard[  7]  ", and a value of 0 or less
        // gives "Guard" followed by seven spaces.
        string vall = (vl <= 0) ? string.Empty : string.Format("[{0,3}]", vl);
        return string.Format("{0}{1,-5}  ", s, vall);
    }

    public void ReSet()
    {
        // Clears the text and markers but leaves both icons and the panel's active state
        // untouched.
        _pos[0].enabled = false;
        _pos[1].enabled = false;
        _name.text = string.Empty;
        _status[0].value1 = 0;
        _status[1].value1 = 0;
        _status[2].value1 = 0;
        _status[3].value1 = 0;
        _special.text = string.Empty;
        _divine.text = string.Empty;
        _skill.text = string.Empty;
    }
}

/*
 * One choice entry: its id, the shown text, the label to jump to and an enable flag. A default
 * entry has id -1 and is disabled.
 */
using UnityEngine;

[System.Serializable]
public class avgViewSelectData
{
    public int    id;
    public string text;
    public string jumplabel;
    public bool   enable;

    public avgViewSelectData()
    {
        text = string.Empty;
        id = -1;
        jumplabel = string.Empty;
        enable = false;
    }
    public avgViewSelectData( avgViewSelectData d )
    {
        id       = d.id;
        text     = d.text;
        jumplabel = d.jumplabel;
        enable = d.enable;
    }
}

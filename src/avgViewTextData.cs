/*
 * Carries one message for the text window: the speaker name and its colour, the text as one string
 * plus three str entries, size, speed and colour, and optional face, fixed and window images, each
 * with an enable flag. Defaults are size 24 and speed 1.03 with every image off.
 */
using UnityEngine;

[System.Serializable]
public class avgViewTextData
{
    public string   text = string.Empty;
    public string[] str;
    public string   name;
    public int      textsize;
    public float    textspeed;
    public ColorSerializer textcolor;
    public ColorSerializer namecolor;

    public string  faceimage;
    public string  fiximage;
    public string  windowimage;

    public bool     faceimage_enable;
    public bool     fiximage_enable;
    public bool     windowimage_enable;

    public avgViewTextData()
    {
        name       = string.Empty;
        namecolor  = new ColorSerializer();
        text       = string.Empty;
        str        = new string[]{ string.Empty, string.Empty, string.Empty };
        textsize   = 24;
        textspeed  = 1.03f;
        textcolor  = new ColorSerializer();
        faceimage          = string.Empty;
        faceimage_enable   = false;
        fiximage          = string.Empty;
        fiximage_enable   = false;
        windowimage          = string.Empty;
        windowimage_enable   = false;
    }

    public avgViewTextData( avgViewTextData d )
    {
        // A null source produces a copy of the defaults instead of throwing.
        if( d == null )
            d = new avgViewTextData();

        name       = d.name;
        namecolor  = new ColorSerializer( d.namecolor );
        text       = d.text;

        // Only the first three str entries are copied, and a source array shorter than three
        // throws IndexOutOfRangeException.
        str        = new string[3];
        str[ 0 ]   = d.str[ 0 ];
        str[ 1 ]   = d.str[ 1 ];
        str[ 2 ]   = d.str[ 2 ];

        textsize   = d.textsize;
        textspeed  = d.textspeed;
        textcolor  = new ColorSerializer( d.textcolor );
        faceimage          = d.faceimage;
        faceimage_enable   = d.faceimage_enable;
        fiximage = d.fiximage;
        fiximage_enable = d.fiximage_enable;
        windowimage = d.windowimage;
        windowimage_enable = d.windowimage_enable;
    }
}

/*
 * Describes one image on the view: id, file name, transform, colour, pivot, flip, two additional
 * image names and a list of move steps. The string constructor differs from the default one only
 * in the image name and a pivot of (0, 0.5) instead of (0.5, 0.5). The copy constructor gives the
 * copy its own transform, colour, pivot, addimage array and moveData list.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class avgViewImageData
{
    public int    id;
    public string image;
    public TransformSerializer transform;
    public bool   enable;

    public bool bill;
    public ColorSerializer color;

    public string[] addimage;
    public int  abs;

    public Vector2Serializer pivot;

    public bool flip;

    /// <summary>
    /// Neither of the first two constructors sets efx, so it starts at the int default of 0; only
    /// the copy constructor carries a value over.
    /// </summary>
    public int  efx;

    public List<avgViewImageMoveData> moveData;

    public avgViewImageData()
    {
        id          = 0;
        image       = string.Empty;
        transform   = new TransformSerializer();
        enable      = false;
        color       = new ColorSerializer();
        bill        = false;
        abs         = 0;
        addimage    = new string[]{ string.Empty, string.Empty};

        // いらないけど一応初期化
        pivot       = new Vector2Serializer( 0.5f , 0.5f );
        flip        = false;

        moveData = new List<avgViewImageMoveData>();
    }

    public avgViewImageData( string s )
    {
        id          = 0;
        image       = s;
        transform   = new TransformSerializer();
        enable      = false;
        color       = new ColorSerializer();
        bill        = false;
        abs         = 0;
        addimage    = new string[]{ string.Empty, string.Empty};
        pivot       = new Vector2Serializer( 0.0f , 0.5f );
        flip        = false;

        moveData = new List<avgViewImageMoveData>();
    }

    public avgViewImageData( avgViewImageData d )
    {
        // そのままコピー
        id          = d.id;
        image       = d.image;
        transform   = new TransformSerializer( d.transform );
        enable      = d.enable;
        color       = new ColorSerializer( d.color );
        bill        = d.bill;
        abs         = d.abs;
        // Exactly two names are copied, so d.addimage must have at least two entries or this
        // throws IndexOutOfRangeException.
        addimage    = new string[ 2 ];
        addimage[ 0 ] = d.addimage[ 0 ];
        addimage[ 1 ] = d.addimage[ 1 ];

        pivot       = new Vector2Serializer( d.pivot );

        flip        = d.flip;

        efx         = d.efx;

        moveData = new List<avgViewImageMoveData>();
        moveData.AddRange( d.moveData );
    }

    public void clearMove()
    {
        moveData = new List<avgViewImageMoveData>();
    }
}

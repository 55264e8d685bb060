/*
 * Loads a CSV text asset from Resources and converts the block of rows starting at a given id into
 * textViewControlData entries: three image and position pairs, then sound, name and text.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class textViewCsvDecoder {
    public string loadPath;

    private string[] initPos = new string[]{
        "440x0x0x1x1x1", "340x0x0x1x1x1", "240x0x0x1x1x1", "140x0x0x1x1x1", "0x0x0x1x1x1",
        "-140x0x0x1x1x1", "-240x0x0x1x1x1", "-340x0x0x1x1x1", "-440x0x0x1x1x1"
    };

    //指定IDの行をまとめて読み込む
    public void setDecode( List<textViewControlData> ar, string fn, string id ) {
        bool found = false;
        TextAsset asset = Resources.Load(fn) as TextAsset;
        string[] lines = asset.text.Split(new char[]{'\r', '\n'});
        string currentId = string.Empty;
        foreach ( string line in lines ) {
            // Splitting on \r and \n leaves empty entries for CRLF files, which this skips; any
            // line containing // anywhere, even inside text, is skipped too.
            if ( string.IsNullOrEmpty(line) || line.IndexOf("//") != -1 ) continue;
            string key = line.Split(',')[0].Replace("\"", string.Empty);
            if ( !string.IsNullOrEmpty(key) ) {
                // Rows with an empty id continue the current block, which ends at the next
                // different non-empty id; for ids A, empty, A, B and id A, three rows are read.
                if ( key == id && !found ) {
                    currentId = key;
                    found = true;
                } else if ( currentId != key && found ) {
                    break;
                }
            }
            if ( found ) {
                ar.Add( setDecodeLine(line) );
            }
        }
    }

    //一行分のデータを変換
    public textViewControlData setDecodeLine( string ln ) {
        textViewControlData data = new textViewControlData();
        string[] cols = ln.Replace("\"", string.Empty).Split(',');
        // Image i reads columns 1+2i and 2+2i, so columns 1–6, then columns 7–9 follow; an empty
        // position leaves the defaults and posover unset.
        for ( int i = 0; i < 3; i++ ) {
            data.image[i].image = cols[1 + i * 2];
            string pos = cols[2 + i * 2];
            if ( !string.IsNullOrEmpty(pos) ) {
                splitPositions( data.image[i], pos );
            }
        }
        data.sound = cols[7];
        data.name  = cols[8];
        data.text  = cols[9];
        return data;
    }

    //座標・スケール・回転の分解
    private void splitPositions( textViewControlData.textViewControlDataImage p, string s ) {
        // Example: "120x-40x1x1x0" gives pos (120,-40,0), scale (1,1,0) and rot 0; values past the
        // fifth are not read.
        string[] values = s.Split('x');
        // float.Parse uses the invariant culture and throws on bad numbers.
        p.pos   = new Vector3( float.Parse(values[0], CultureInfo.InvariantCulture), float.Parse(values[1], CultureInfo.InvariantCulture), 0f );
        p.scale = new Vector3( float.Parse(values[2], CultureInfo.InvariantCulture), float.Parse(values[3], CultureInfo.InvariantCulture), 0f );
        p.rot   = float.Parse(values[4], CultureInfo.InvariantCulture);
        p.posover = true;
    }
}

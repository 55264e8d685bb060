/*
 * Names a callback function to invoke, with string options and labels, a return flag and a
 * testMode that defaults to -1. The copy constructor builds new option and label lists, so adding
 * or removing items on a copy leaves the source unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class avgViewCallbackEventData
{
    public string func;
    public List<string> option;
    public bool   returnType;
    public List<string> label;
    public int testMode;

    public avgViewCallbackEventData() {
        func = string.Empty;
        option = new List<string>();
        returnType = false;
        label = new List<string>();
        testMode = -1;
    }
    public avgViewCallbackEventData( avgViewCallbackEventData d ) {
        func = d.func;
        option = new List<string>( d.option );
        returnType = d.returnType;
        label = new List<string>( d.label );
        testMode = d.testMode;
    }
}

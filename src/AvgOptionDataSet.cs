/*
 * Holds the player-facing adventure options as one serializable set: window alpha, skip and auto
 * modes, text speed, voice and movement switches, and scene-skip settings. Defaults come both from
 * the field initializers and from ResetValue, which the constructor calls. SetValueEnable then
 * pushes the stored values to the running scene, and window alpha is the only value it applies.
 */
using UnityEngine;
using AvgSystem;

[System.Serializable]
public class AvgOptionDataSet : IOptionDataSetBase
{
    public float   windowAlpha        = 1.0f;
    public bool    skipModeType       = false;
    public bool    skipModeColor      = true;
    public bool    skipModeSelect     = false;
    public bool    skipModeScene      = true;
    public float   autoModeTime       = 2.0f;
    public float   textSpeeds         = 10.0f;
    public bool    backVoiceEnable    = true;
    public bool    VoiceCutEnable     = true;
    public bool    MoveActionEnable   = true;
    public bool    skipSwap           = true;
    public int     sceneSkipS         = 0;
    public int     sceneSkipH         = 0;
    public bool    sceneSkipT         = false;
    public bool    dataR18Mode        = false;
    public string  sceneSkipSaveS     = "S_";
    public string  sceneSkipSaveH     = "H_";
    public string  sceneSkipTag       = "@_ex";

    public string  savedImageDir      = "advEvents";
    public string  loadDataDir        = "scenario";

    public AvgOptionDataSet()
    {
        ResetValue();
    }

    /// <summary>
    /// Restores only the numeric and boolean options. sceneSkipSaveS, sceneSkipSaveH, sceneSkipTag,
    /// savedImageDir and loadDataDir keep their current values.
    /// </summary>
    public void ResetValue()
    {
        windowAlpha     = 1.0f;
        skipModeType    = false;
        skipModeColor   = true;
        skipModeSelect  = false;
        skipModeScene   = true;;
        autoModeTime    = 2.0f;
        textSpeeds      = 10.0f;
        backVoiceEnable = true;
        VoiceCutEnable  = true;
        MoveActionEnable= true;
        skipSwap        = true;
        sceneSkipS      = 0;
        sceneSkipH      = 0;
        sceneSkipT      = false;
        dataR18Mode     = false;
    }

    public void SetValueEnable()
    {
        // window alpha
        GameObject obj = GameObject.Find( "avgPlayer" );
        // If no object named avgPlayer is in the scene, nothing is applied. If one is found, it
        // must carry an AvgDataControl, or GetComponent returns null and the next line throws.
        if ( obj != null )
        {
            obj.GetComponent<AvgDataControl>().avgUiBase.SetWindowAlpha( windowAlpha );
        }
    }

    public void ClearSwitch()
    {
    }
}

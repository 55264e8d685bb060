/*
 * Holds camera effect switches (blur, gray, sepia and glow, alongside cam_efx_enable) and a fixed
 * effect name with its own enable flag and time. Every switch starts off and fixdis_time defaults
 * to 0.5. The copy constructor copies each field one to one.
 */
using UnityEngine;

[System.Serializable]
public class avgViewEffectsData
{
    // 共通エフェクト
    public bool   cam_efx_enable;

    public float  fixdis_time;
    public bool   fixdis_enabled;

    public bool   cam_efx_blur;
    public bool   cam_efx_gray;
    public bool   cam_efx_sepia;
    public bool   cam_efx_glow;
    public string fixeffect;

    public avgViewEffectsData() {
        fixeffect = string.Empty;
        fixdis_enabled = false;
        fixdis_time = 0.5f;
        cam_efx_enable = false;
        cam_efx_blur  = false;
        cam_efx_gray  = false;
        cam_efx_sepia = false;
        cam_efx_glow  = false;
    }
    public avgViewEffectsData( avgViewEffectsData d ) {
        fixeffect = d.fixeffect;
        fixdis_enabled = d.fixdis_enabled;
        fixdis_time = d.fixdis_time;
        cam_efx_enable = d.cam_efx_enable;
        cam_efx_blur  = d.cam_efx_blur;
        cam_efx_gray  = d.cam_efx_gray;
        cam_efx_sepia = d.cam_efx_sepia;
        cam_efx_glow  = d.cam_efx_glow;
    }
}

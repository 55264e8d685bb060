/*
 * Holds the scene's eight background sprite layers and its point, spot and directional lights. It
 * pushes saved view data onto them and reads their current state back into data objects. The Set
 * methods write sprites and lights from avgViewImageData and avgViewLightData, and the Get methods
 * snapshot transforms and light settings into the same types. SetControlComponents binds every
 * slot to a child looked up by a fixed name. The set and get methods need those references to be
 * bound first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace AvgSystem {
public class AvgBackStageHandler : ComponentsBase {

    /// <summary>
    /// Slots 0 to 7 are indexed directly by SetClear, ResetControlComponents and
    /// SetControlComponents, so the array must hold at least eight entries.
    /// </summary>
    [SerializeField]
    AvgMoveHandler[] m_bgSprites = new AvgMoveHandler[8];
    [SerializeField]
    AvgMoveHandler m_Pointlight;
    [SerializeField]
    AvgMoveHandler m_SpotlightL;
    [SerializeField]
    AvgMoveHandler m_SpotlightR;
    [SerializeField]
    AvgMoveHandler m_DirectLight;
    [SerializeField]
    AvgMoveHandler m_bg3d;

    [SerializeField]
    Sprite m_clearImage;

    public AvgMoveHandler[] bgSprites {
        get {
            return m_bgSprites;
        }
    }
    public AvgMoveHandler Pointlight {
        get {
            return m_Pointlight;
        }
    }
    public AvgMoveHandler SpotlightL {
        get {
            return m_SpotlightL;
        }
    }
    public AvgMoveHandler SpotlightR {
        get {
            return m_SpotlightR;
        }
    }
    public AvgMoveHandler DirectLight {
        get {
            return m_DirectLight;
        }
    }
    public AvgMoveHandler bg3d {
        get {
            return m_bg3d;
        }
    }


    private void Start () {

    }

    private void Update () {

    }

    /// <summary>
    /// Runs moveInit on each of the eight layers and then blanks it. A null slot throws at moveInit
    /// before setClearSprite's null check is reached.
    /// </summary>
    public void SetClear () {

        for ( int i = 0; i < 8; i++ ) {
            m_bgSprites[i].moveInit ();
            setClearSprite ( m_bgSprites[i] );
        }
    }

    /// <summary>
    /// Blanks one layer and returns it to an identity local transform: it is hidden, has no sprite,
    /// sits at the origin with scale one and has no rotation. A null handler is ignored.
    /// </summary>
    public void setClearSprite ( AvgMoveHandler sp ) {
        if ( sp != null ) {
            sp.spriteRenderer.enabled = false;
            sp.spriteRenderer.sprite = null;
            sp.transform.localPosition = Vector3.zero;
            sp.transform.localScale = Vector3.one;
            sp.transform.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// The point light takes no rotation and no spot angle. Only enable, local position, intensity,
    /// colour and range are copied.
    /// </summary>
    public void SetPointlight ( avgViewLightData.ValueData LightData ) {

        if ( Pointlight != null ) {
            Pointlight.lights.enabled = LightData.enable;
            Pointlight.transform.localPosition = LightData.position.toVector3 ();
            Pointlight.lights.intensity = LightData.intensity;
            Pointlight.lights.color = LightData.color.toColor ();
            Pointlight.lights.range = LightData.range;
        }
    }

    /// <summary>
    /// スポットライトをセット
    /// </summary>
    public void SetSpotlight ( SpotSide side, avgViewLightData.ValueData LightData ) {

        // m stays null for any side other than Left or Right, so nothing is changed in that case.
        AvgMoveHandler m = null;
        switch ( side ) {
            case SpotSide.Left:
                m = SpotlightL;
                break;
            case SpotSide.Right:
                m = SpotlightR;
                break;
        }

        if ( m != null ) {
            m.lights.enabled = LightData.enable;
            m.transform.localPosition = LightData.position.toVector3 ();
            // Rotation is written as world euler angles while position is local. GetLights reads
            // rotation back the same way, so a save and reload gives matching values.
            m.transform.eulerAngles = LightData.rotation.toVector3 ();
            m.lights.intensity = LightData.intensity;
            m.lights.color = LightData.color.toColor ();
            m.lights.range = LightData.range;
            m.lights.spotAngle = LightData.angle;
        }
    }

    /// <summary>
    /// メインライト設定
    /// </summary>
    public void SetDirectLight ( avgViewLightData.ValueData LightData ) {

        // The directional light keeps its transform. Only enable, intensity and colour are
        // applied.
        if ( DirectLight != null ) {
            DirectLight.lights.enabled = LightData.enable;
            DirectLight.lights.intensity = LightData.intensity;
            DirectLight.lights.color = LightData.color.toColor ();
        }
    }

    /// <summary>
    /// Applies a list of layer data by id. sk also copies each entry's stored transform, and ed is
    /// passed on to updateSpriteData. Any layer not named in the list is emptied and hidden.
    /// </summary>
    public void SetBGSprite ( List<avgViewImageData> listobj, bool sk, bool ed ) {
        // One flag per slot, set when some list entry updated that slot.
        List<bool> b = new List<bool> ();
        for ( int i = 0; i < m_bgSprites.Length; i++ ) {
            b.Add ( false );
        }

        for ( int i = 0; i < listobj.Count; i++ ) {
            avgViewImageData obj = listobj[i];
            if ( obj != null ) {
                int id = obj.id;
                // obj.id indexes the slot array directly and must lie between 0 and Length-1, or
                // the lookup throws. If two entries share an id, the later one wins.
                if ( m_bgSprites[id] != null ) {
                    m_bgSprites[id].updateSpriteData ( obj, obj.pivot.x, obj.pivot.y, BinaryLoad.LoadType.Auto, ed );
                    m_bgSprites[id].spriteRenderer.enabled = obj.enable;
                    if ( sk ) {
                        m_bgSprites[id].setData2Transform ( obj );
                    }
                    b[id] = true;
                }
            }
        }

        // For example, a list with ids 0 and 3 leaves slots 1, 2 and 4 to 7 unmarked, and those
        // slots lose their sprite here.
        for ( int i = 0; i < b.Count; i++ ) {
            if ( !b[i] ) {
                m_bgSprites[i].spriteRenderer.sprite = null;
                m_bgSprites[i].spriteRenderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// 3D背景のトランスフォーム情報取得
    /// </summary>
    public avgViewImageData GetBg3D () {

        // The returned object carries only a transform snapshot of the 3D background. Its other
        // fields keep their defaults.
        avgViewImageData obj = new avgViewImageData ();
        obj.transform = new TransformSerializer ( bg3d.transform );
        return obj;
    }

    /// <summary>
    /// 各レイヤーのトランスフォーム情報取得
    /// </summary>
    public void GetBGSprite ( List<avgViewImageData> obj ) {
        // Entry i receives slot i's transform, so the list must be no longer than the slot array.
        for ( int i = 0; i < obj.Count; i++ ) {
            obj[i].transform = new TransformSerializer ( m_bgSprites[i].transform );
        }
    }

    /// <summary>
    /// ライト情報取得
    /// </summary>
    public avgViewLightData GetLights () {
        // Each light section is filled only when its handler is bound. Otherwise that section
        // keeps the defaults of a new avgViewLightData.
        avgViewLightData LightDatas = new avgViewLightData ();

        if ( Pointlight != null ) {
            LightDatas.point.enable = Pointlight.lights.enabled;
            LightDatas.point.position = new Vector3Serializer ( Pointlight.transform.localPosition );
            LightDatas.point.intensity = Pointlight.lights.intensity;
            LightDatas.point.range = Pointlight.lights.range;
        }

        if ( SpotlightL != null ) {
            LightDatas.spotL.enable = SpotlightL.lights.enabled;
            LightDatas.spotL.position = new Vector3Serializer ( SpotlightL.transform.localPosition );
            LightDatas.spotL.rotation = new Vector3Serializer ( SpotlightL.transform.eulerAngles );
            LightDatas.spotL.intensity = SpotlightL.lights.intensity;
            LightDatas.spotL.range = SpotlightL.lights.range;
            LightDatas.spotL.angle = SpotlightL.lights.spotAngle;
        }

        if ( SpotlightR != null ) {
            LightDatas.spotR.enable = SpotlightR.lights.enabled;
            LightDatas.spotR.position = new Vector3Serializer ( SpotlightR.transform.localPosition );
            LightDatas.spotR.rotation = new Vector3Serializer ( SpotlightR.transform.eulerAngles );
            LightDatas.spotR.intensity = SpotlightR.lights.intensity;
            LightDatas.spotR.range = SpotlightR.lights.range;
            LightDatas.spotR.angle = SpotlightR.lights.spotAngle;
        }

        if ( DirectLight != null ) {
            LightDatas.direct.enable = DirectLight.lights.enabled;
            LightDatas.direct.intensity = DirectLight.lights.intensity;
            // Colour is read back only for the directional light, not for the point or spot
            // lights.
            LightDatas.direct.color = new ColorSerializer ( DirectLight.lights.color );
        }

        return LightDatas;
    }

    /// <summary>
    /// Clears every reference before rebinding, so each CheckComponents call starts from null
    /// instead of the current reference.
    /// </summary>
    public override void ResetControlComponents () {
        for ( int i = 0; i < 8; i++ ) {
            m_bgSprites[i] = null;
        }

        m_bg3d = null;
        m_Pointlight = null;
        m_DirectLight = null;
        m_SpotlightL = null;
        m_SpotlightR = null;

        SetControlComponents ();
    }

    public override void SetControlComponents () {
        for ( int i = 0; i < 8; i++ ) {
            // Layer i is bound to a child named bg_Sprite followed by its index, from bg_Sprite0
            // to bg_Sprite7.
            m_bgSprites[i] = this.CheckComponents<AvgMoveHandler> ( m_bgSprites[i], "bg_Sprite" + i );
        }

        m_bg3d = this.CheckComponents<AvgMoveHandler> ( m_bg3d, "bg3d" );
        m_Pointlight = this.CheckComponents<AvgMoveHandler> ( m_Pointlight, "Point light" );
        m_DirectLight = this.CheckComponents<AvgMoveHandler> ( m_DirectLight, "Directional light" );
        m_SpotlightL = this.CheckComponents<AvgMoveHandler> ( m_SpotlightL, "SpotlightL" );
        m_SpotlightR = this.CheckComponents<AvgMoveHandler> ( m_SpotlightR, "SpotlightR" );
    }
}

}

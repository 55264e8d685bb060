/*
 * Title screen view that maps cue tags from the controller to motions. The open, close and start
 * motions are coroutines that start their tweens, wait a fixed time and call EndSynchronized;
 * openstop instead stops the tweens and sets fixed positions at once. SetControlComponents finds
 * the camera by name, which ShowMotion needs, and SetInitialize fills the version texts and
 * restarts the title music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using System;
using DG.Tweening;
using UIMod.Unity.Extensions;

public class TitleView : ViewBase
{
    [SerializeField, CheckComponent("Front")] ViewObjectData _Front;
    [SerializeField, CheckComponent("Back")] RectTransform m_Back;
    [SerializeField, CheckComponent("Title_Panel/Char")] RectTransform m_Char;
    [SerializeField, CheckComponent("Title_Panel/Logo")] RectTransform m_Logo;
    [SerializeField, CheckComponent("Title_Panel/Logo/Image")] RectTransform m_flash;
    [SerializeField, CheckComponent("Title_Panel")] CanvasGroup m_Title_Panel;
    [SerializeField, CheckComponent("Title_Panel/Panel")] RectTransform m_Panel;
    [SerializeField, CheckComponent("UiPanel")] RectTransform m_UiPanel;
    [SerializeField, CheckComponent("UiPanel/GameText")] UnityEngine.UI.Text m_GameText;
    [SerializeField, CheckComponent("UiPanel/SystemText")] UnityEngine.UI.Text m_SystemText;
    [SerializeField] GameObject m_MainCamera;
    [SerializeField] AudioClip m_opneSound;
    [SerializeField] AudioClip StartMusic;


    ///////////////////////////////////////////////
    //コンポーネントの設定
    public override void ResetControlComponents()
    {
        m_MainCamera=null;
        SetControlComponents();
    }
    public override void SetControlComponents()
    {
        // Found with GameObject.Find; ShowMotion needs this object, with a BloomOptimized
        // component, before any 'open' cue.
        m_MainCamera = GameObject.Find("MainCamera");
    }

    ///////////////////////////////////////////////
    //イベント
    void Awake()
    {
        _Front.SetAnchoredPositionZero();
    }
    
    void Start()
    {

    }

    void Update()
    {

    }
	private IEnumerator CloseMotion()
    {
        _Front.FrontFadeOut(0.3f,0);
        CoreSystem.SoundManager5.Instance.SetFadeOutPlayBgm( 0.3f );
        // The 0.3 s wait matches both fades, so EndSynchronized comes as they finish.
        yield return new WaitForSeconds(0.3f);
        EndSynchronized();
    }

	private IEnumerator StartMotion()
    {
        CoreSystem.SoundManager5.Instance.SetFadeOutPlayBgm( 1 );
        if ( m_opneSound != null ) CoreSystem.SoundManager5.Instance.PlaySystem( "", m_opneSound, 0);

        _Front.FrontFadeOut(1,1);

        // The 2 s wait outlasts the 1 s music fade, leaving a pause before the next cue.
        yield return new WaitForSeconds(2f);
        EndSynchronized();
    }

    private IEnumerator ShowMotion()
    {
        isShow = true;
        _Front.FrontFadeIn(1,1);
        // Timeline: the camera eases in from z 1.5 over 0–3 s, the logo scales from 0.8 to 1 over
        // 1–2.5 s, the title panel fades in over 1–2 s, and the panel and UI panel move over 2–3
        // s. Bloom drops from 2.5 to 0.1 over 1–4 s, so it is still running after EndSynchronized
        // at 3 s.
        m_MainCamera.transform.localPosition = new Vector3(0,0,1.5f );
        m_MainCamera.transform.DOLocalMove( Vector3.zero , 3 ).SetEase( Ease.OutQuint );
        var bm = m_MainCamera.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>();
        bm.intensity=2.5f;
        DOTween.To(() => bm.intensity, x => bm.intensity = x, 0.1f,3).SetEase(Ease.OutQuint).SetDelay(1);


        m_Logo.localScale = new Vector3( 0.8f, 0.8f, 0.8f );
        m_Logo.DOScale( new Vector3( 1f, 1f, 1f ) ,1.5f).SetEase( Ease.OutCubic ).SetDelay(1);

        m_Title_Panel.alpha = 0;
        m_Title_Panel.DOFade( 1, 1f ).SetDelay(1).SetEase( Ease.Linear );

        m_Panel.anchoredPosition = new Vector2( 0, -180 );
        m_Panel.DOAnchorPos( new Vector2( 0, -200 ), 1f ).SetDelay(2).SetEase( Ease.OutCubic );
        m_Panel.GetComponent<CanvasGroup>().alpha =0;
        m_Panel.GetComponent<CanvasGroup>().DOFade( 1, 1f ).SetDelay(2).SetEase( Ease.Linear );

        m_UiPanel.anchoredPosition = new Vector2( 0, 0 );
        m_UiPanel.DOAnchorPos( new Vector2( 0, 60 ), 1f ).SetDelay(2).SetEase( Ease.OutCubic );

        yield return new WaitForSeconds(3f);
        EndSynchronized();
    }
    private void StopMotion()
    {
        // Kills every running DOTween tween, not only this view's, without completing them, then
        // sets fixed values; panel -200 and UI panel 60 match ShowMotion's end points.
        DOTween.KillAll(false);
        _Front.alpha = 0;
        m_Back.localScale = new Vector3( 1.5f, 1.5f, 1f );
        m_Char.anchoredPosition = new Vector2( 400f, 0f );
        m_Logo.anchoredPosition = new Vector2( 0, 170f );
        m_Panel.anchoredPosition = new Vector2( 0, -200 );
        m_UiPanel.anchoredPosition = new Vector2( 0, 60 );
    }


    ///////////////////////////////////////////////
    //インターフェース
    public override void OnExecCue( string[] tag )
    {
        // Only the first tag is read; 'stop' and unknown tags do nothing, and only the three
        // coroutine tags call EndSynchronized.
        switch ( tag[0] ) {
         case "open": StartCoroutine( ShowMotion() );   break;
         case "close":    StartCoroutine( CloseMotion() );   break;
         case "start":    StartCoroutine( StartMotion() );   break;
         case "openstop": StopMotion(); break;
         case "stop": break;
        }
    }

    public override void SetInitialize( object obj )
    {
        m_GameText.text = "Game Version " + GameDatas.Instance.gameVersion;
        var rs = Screen.currentResolution;
        // Ends like '... 8192MB 1920x1080@60Hz': the device name, the memory size in MB, then the
        // current resolution and refresh rate.
        m_SystemText.text = string.Format("System Version {0} {1} {2} {3}/{4}MB {5}x{6}@{7}Hz",
            GameDatas.Instance.systemVersion,
            UnityEngine.SystemInfo.operatingSystem,
            UnityEngine.SystemInfo.graphicsDeviceType,
            UnityEngine.SystemInfo.graphicsDeviceName,
            UnityEngine.SystemInfo.graphicsMemorySize,
            rs.width,rs.height,rs.refreshRate
        );

        // All sound stops before StartMusic plays, so the title music restarts on each initialize;
        // with no clip assigned, no BGM is started.
        soundManager.StopAll();
        if ( StartMusic != null ) {
            soundManager.PlayBgm( StartMusic );
        }
    }


	public override void DrawUpdate() {}
}

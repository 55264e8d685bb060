/*
 * Drives the audio options panel, keeping the sliders and an AudioMixer in step with the shared
 * audio settings object. Slider changes arrive as named parameters in OnSetParam and are stored in
 * the settings. Master, BGM and system volumes go to the mixer at once; the rest are applied on
 * close. Opening the panel mutes the FX, voice and twenty per-voice mixer groups and refreshes the
 * sliders. Closing stops any test sound and reapplies every stored volume, and par2db turns linear
 * levels into decibels.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using DG.Tweening;

public class OptionVolumeControl : ControlBase, IOptionHandler
{
    [SerializeField]
    private OptionControl m_OptionControl;
    //------------------------------ Screen Component ------------------------------//
    [SerializeField]
    [CheckComponent("Panel")]
    private GameObject m_Panel;

    //------------------------------ Audio Component ------------------------------//
    [SerializeField]
    private UnityEngine.Audio.AudioMixer        m_AudioMaster;

    [SerializeField]
    [CheckComponent("Panel/MasterVolume")]
    private SliderSelector   m_MasterSlider;
    [SerializeField]
    [CheckComponent("Panel/BgmVolume")]
    private SliderSelector   m_BgmSlider;
    [SerializeField]
    [CheckComponent("Panel/SystemVolume")]
    private SliderSelector   m_SystemSlider;
    [SerializeField]
    [CheckComponent("Panel/VoiceVolume")]
    private SliderSelector   m_VoiceSlider;
    [SerializeField]
    [CheckComponent("Panel/FxVolume")]
    private SliderSelector   m_FxSlider;

    /// <summary>
    /// Index i lines up with audioData.subVoiceVolume[i] and with the mixer parameter named by i+1.
    /// The mixer loops count with m_maxSlider instead of this array's length, so the two must stay
    /// equal.
    /// </summary>
    [SerializeField]
    private SliderSelector[] m_SubVoiceSlider = new SliderSelector[20];

    //------------------------------ property ------------------------------//
    const int m_maxSlider = 20;
    private AudioDataSet m_audioData;
    /// <summary>
    /// Read from the global option data on first access and cached, so later resets and writes all
    /// act on that same settings object.
    /// </summary>
    public AudioDataSet audioData
    {
        get
        {
            if(m_audioData == null)
            {
                m_audioData = GameDatas.Instance.optoinData.audioOption;
            }
            return m_audioData;
        }
    }
    //------------------------------ method ------------------------------//
    public override void ResetControlComponents()
    {
        m_AudioMaster = null;

        SetControlComponents();
    }
    public override void SetControlComponents()
    {
        m_AudioMaster = CheckAttachAudio(m_AudioMaster,"coreAudioMixer");

        for(int i = 0 ; i != m_SubVoiceSlider.Length ; i++)
        {
            // Child paths are not zero-padded: i=0 binds Panel/Voice1 and i=19 binds
            // Panel/Voice20.
            m_SubVoiceSlider[i] = this.CheckComponents<SliderSelector>(m_SubVoiceSlider[i],"Panel/Voice" + (i+1).ToString());
        }
    }
    private void Start ()
    {
        // The panel starts hidden, and the saved volumes reach the mixer here, before the options
        // screen is ever opened.
        m_Panel.SetActive(false);

        SetOptionValueSet();

        CoreModalControl.Instance.addModal(gameObject);
    }
    
    private void Update ()
    {
    }
    public void ResetOptionValue()
    {
        // Moves the sliders to the reset values; this method writes nothing to the mixer itself.
        audioData.ResetValue();
        SetOptionViewValue();
    }
    public void  OnSetParam(string s,float value)
    {
    	// Unknown names fall through to default and are ignored. Only Master, Bgm and System write
    	// to the mixer here. FX, voice and VoiceNN values are only stored, because
    	// inOptionValueSet keeps those groups muted while the panel is open and SetOptionValueSet
    	// applies them on close.
    	switch (s) {
    	case "MasterVolume" :
    		audioData.MasterVolume = value;
	        m_AudioMaster.SetFloat("MasterVolume", par2db(audioData.MasterVolume));
    		break;

    	case "BgmVolume" :
    		audioData.BgmVolume = value;
	        m_AudioMaster.SetFloat("BgmVolume", par2db(audioData.BgmVolume));
    		break;

    	case "SystemVolume" :
    		audioData.SystemVolume = value;
	        m_AudioMaster.SetFloat("SystemVolume", par2db(audioData.SystemVolume));
    		break;

    	case "FxVolume" :
    		audioData.FxVolume = value;
    		break;

    	case "VoiceVolume" :
    		audioData.VoiceVolume = value;
    		break;

    	// Voice01 through Voice20 map to subVoiceVolume indices 0 through 19.
    	case "Voice01" :
    		audioData.subVoiceVolume[0] = value;
    		break;
    	case "Voice02" :
    		audioData.subVoiceVolume[1] = value;
    		break;
    	case "Voice03" :
    		audioData.subVoiceVolume[2] = value;
    		break;
    	case "Voice04" :
    		audioData.subVoiceVolume[3] = value;
    		break;
    	case "Voice05" :
    		audioData.subVoiceVolume[4] = value;
    		break;
    	case "Voice06" :
    		audioData.subVoiceVolume[5] = value;
    		break;
    	case "Voice07" :
    		audioData.subVoiceVolume[6] = value;
    		break;
    	case "Voice08" :
    		audioData.subVoiceVolume[7] = value;
    		break;
    	case "Voice09" :
    		audioData.subVoiceVolume[8] = value;
    		break;
    	case "Voice10" :
    		audioData.subVoiceVolume[9] = value;
    		break;
    	case "Voice11" :
    		audioData.subVoiceVolume[10] = value;
    		break;
    	case "Voice12" :
    		audioData.subVoiceVolume[11] = value;
    		break;
    	case "Voice13" :
    		audioData.subVoiceVolume[12] = value;
    		break;
    	case "Voice14" :
    		audioData.subVoiceVolume[13] = value;
    		break;
    	case "Voice15" :
    		audioData.subVoiceVolume[14] = value;
    		break;
    	case "Voice16" :
    		audioData.subVoiceVolume[15] = value;
    		break;
    	case "Voice17" :
    		audioData.subVoiceVolume[16] = value;
    		break;
    	case "Voice18" :
    		audioData.subVoiceVolume[17] = value;
    		break;
    	case "Voice19" :
    		audioData.subVoiceVolume[18] = value;
    		break;
    	case "Voice20" :
    		audioData.subVoiceVolume[19] = value;
    		break;
    	default :
    		break;
    	}
    }

    /// <summary>
    /// Returns 40·log10(a), so 1 gives 0 dB, 0.5 gives about -12 dB and 0.1 gives -40 dB. Zero is
    /// special-cased to -80 dB because log10(0) is negative infinity, and a negative input yields
    /// NaN.
    /// </summary>
    public float par2db(float a)
    {
        if(a == 0)
        {
            return -80.0f;
        }   

        return 40.0f*Mathf.Log10(a);
    }

    /// <summary>
    /// Computes 10^(y/10): y=0 gives 1 and y=-10 gives 0.1.
    /// </summary>
    public float db2par(float y)
    {
    	return Mathf.Pow(10.0f,y/10.0f);
    }

    public void SetOptionViewValue()
    {
        m_MasterSlider.SetSelect(  audioData.MasterVolume);
        m_BgmSlider.SetSelect(     audioData.BgmVolume);
        m_SystemSlider.SetSelect(  audioData.SystemVolume);
        m_FxSlider.SetSelect(      audioData.FxVolume);
        m_VoiceSlider.SetSelect(   audioData.VoiceVolume);
        // Reads subVoiceVolume[i] for every slider, so that array needs at least as many entries
        // as m_SubVoiceSlider.
        for(int i =0 ; i != m_SubVoiceSlider.Length ; i++)
        {
            m_SubVoiceSlider[i].SetSelect( audioData.subVoiceVolume[i] );
        }
    }

    public void inOptionValueSet()
    {
        // -80 dB is the same floor par2db returns for silence.
        m_AudioMaster.SetFloat("FxVolume",       -80.0f);
        m_AudioMaster.SetFloat("VoiceVolume",    -80.0f);

        for(int i = 0 ; i != m_maxSlider ; i++)
        {
            // Mixer names are zero-padded: i=0 gives v01Volume and i=19 gives v20Volume.
            string temp = string.Format("v{0:00}Volume",i+1);
            m_AudioMaster.SetFloat(temp, -80.0f);
        }

        SetOptionViewValue();
    }
    
    public void SetOptionValueSet()
    {
        m_AudioMaster.SetFloat("MasterVolume",par2db(audioData.MasterVolume));
        m_AudioMaster.SetFloat("BgmVolume",   par2db(audioData.BgmVolume));
        m_AudioMaster.SetFloat("SystemVolume",par2db(audioData.SystemVolume));
        m_AudioMaster.SetFloat("FxVolume",    par2db(audioData.FxVolume));
        m_AudioMaster.SetFloat("VoiceVolume", par2db(audioData.VoiceVolume));

        for(int i = 0 ; i != m_maxSlider ; i++)
        {
            string temp = string.Format("v{0:00}Volume",i+1);
            m_AudioMaster.SetFloat(temp, par2db(audioData.subVoiceVolume[i]));
        }
    }
    /// <summary>
    /// Fades the CanvasGroup from 0 to 1 over 0.1 s and waits the same time, so input unlocks only
    /// once the panel is fully visible.
    /// </summary>
    IEnumerator ShowMotion()
    {
        GetComponent<CanvasGroup>().alpha = 0.0f;
        m_Panel.SetActive(true);

        GetComponent<CanvasGroup>().DOFade(1.0f,0.1f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(0.1f);

        OnUnlockInputFirst();
        EndModelEvent();
    }
    public override void OnOpen ()
    {
        isShow = true;
        
        // Groups are muted and the sliders synced before the panel becomes visible.
        inOptionValueSet();
        SetOptionViewValue();

        m_Panel.SetActive(true);

        OnUnlockInputFirst();
        EndModelEvent();
    }
    public override void OnClose ()
    {
        soundManager.StopTest();
        // Reapplying every stored volume also lifts the mutes set in OnOpen.
        SetOptionValueSet();
        m_Panel.SetActive(false);
        EndModelEvent();
    }
    public override void OnKeyUpdate ()
    {
        m_OptionControl.OnKeyUpdate();
    }
    public override void OnRightClick ()
    {
        // Right-click is sent as a pointer click on the return button, so it takes the same path
        // as pressing that button.
        ExecuteEvents.Execute(
            transform.Find("Panel/ButtonPanels/ReturnButton").gameObject,
            new PointerEventData(EventSystem.current),
            ExecuteEvents.pointerClickHandler
        );
    }
}

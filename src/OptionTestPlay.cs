/*
 * Plays a test sound for one audio setting. The object's name selects which volume to use, the
 * stored volume is converted to decibels and set on the mixer's Test and TestChild parameters, and
 * the clip is then played through SoundManager5.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using CoreSystem;

public class OptionTestPlay : ComponentsBase
{
  [SerializeField]
  private AudioMixer m_AudioMaster;
  [SerializeField]
  private AudioClip m_AudioClip;

  private AudioDataSet m_audioData;
  public AudioDataSet audioData
  {
    get { return m_audioData ?? (m_audioData = GameDatas.Instance.optoinData.audioOption); }
  }



  // Use this for initialization
  private void Start()
  {
  }

  // Update is called once per frame
  private void Update()
  {
  }

  public void testSoundPlay()
  {
    SoundManager5.Instance.StopTest();
    var param = string.Empty;
    int index = -1;	//subvoices  0-4

    var mn = gameObject.name;
    if (mn.IndexOf("Volume") != -1)
    {
      param = mn;
    }
    else
    {
      param = "Voices";
      // A name such as Voice3 gives index 2; a remainder that is not an integer makes int.Parse
      // throw.
      index = int.Parse(mn.Replace("Voice", string.Empty)) - 1;
    }

    switch (param)
    {
    case "SystemVolume":
      m_AudioMaster.SetFloat("Test", par2db(audioData.SystemVolume));
      // TestChild at 0 dB leaves the child level unchanged for non-voice tests.
      m_AudioMaster.SetFloat("TestChild", 0);
      break;
    case "FxVolume":
      m_AudioMaster.SetFloat("Test", par2db(audioData.FxVolume));
      m_AudioMaster.SetFloat("TestChild", 0);
      break;
    case "VoiceVolume":
      m_AudioMaster.SetFloat("Test", par2db(audioData.VoiceVolume));
      m_AudioMaster.SetFloat("TestChild", 0);
      break;
    case "Voices":
      m_AudioMaster.SetFloat("Test", par2db(audioData.VoiceVolume));
      m_AudioMaster.SetFloat("TestChild", par2db(audioData.subVoiceVolume[index]));
      break;
    }

    if (m_AudioClip != null)
    {
      SoundManager5.Instance.PlayTest(m_AudioClip, param == "Voices");
    }
  }
  /// <summary>
  /// Maps a level to decibels as 40·log10: 1 gives 0 and 0.1 gives -40. Zero returns -80 instead of
  /// taking the log of zero.
  /// </summary>
  public float par2db(float a)
  {
    if (a == 0)
    {
      return -80;
    }
    else
    {
      return 40.0f * Mathf.Log10(a);
    }
  }

  public float db2par(float y)
  {
    return Mathf.Pow(10.0f, y / 10.0f);
  }
}

using System;

/// <summary>
/// Volume options, each 0 to 1. OptionVolumeControl turns them into mixer decibels with
/// 40*log10, so 1 is 0 dB and 0 is silence (-80 dB); a voice group at 0 is not played at all.
/// </summary>
[Serializable]
public class AudioDataSet : IOptionDataSetBase
{
	public float	MasterVolume;
	public float	BgmVolume;
	public float	SystemVolume;
	public float	FxVolume;
	public float	VoiceVolume;
	public float[]	subVoiceVolume;		//voice1～voice20 (mixer v01Volume～v20Volume)

	public AudioDataSet()
	{
		this.ResetValue();
	}

	//初期化
	public void ResetValue()
	{
		// Every group starts at the mixer's own level (0 dB).
		MasterVolume = 1.0f;
		BgmVolume = 1.0f;
		SystemVolume = 1.0f;
		FxVolume = 1.0f;
		VoiceVolume = 1.0f;

		subVoiceVolume = new float[20];
		for (int i = 0; i < subVoiceVolume.Length; i++) {
			subVoiceVolume[i] = 1.0f;
		}
	}
}

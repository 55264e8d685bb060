// Stand-in for the TypefaceAnimator plug-in (a text animation component): Play runs progress from 0
// to 1 over duration seconds, after delay seconds, on the object's Update frames; isPlaying is true
// from Play until the end (or Stop). Nothing is drawn.
using UnityEngine;

public class TypefaceAnimator : MonoBehaviour
{
	/// <summary>Seconds the animation takes.</summary>
	public float duration = 1f;

	/// <summary>Seconds from Play to the start of the animation.</summary>
	public float delay;

	float m_progress;
	float m_elapsed;
	bool m_playing;

	/// <summary>True from Play until the animation ends or is stopped.</summary>
	public bool isPlaying
	{
		get { return m_playing; }
	}

	/// <summary>How far the animation is, 0 to 1. Setting it moves a playing animation there; 1 ends it.</summary>
	public float progress
	{
		get { return m_progress; }
		set
		{
			m_progress = Mathf.Clamp01(value);
			if (!m_playing) return;
			m_elapsed = delay + m_progress * duration;
			if (m_progress >= 1f) m_playing = false;
		}
	}

	/// <summary>Starts the animation from the beginning.</summary>
	public void Play()
	{
		m_progress = 0f;
		m_elapsed = 0f;
		m_playing = true;
	}

	/// <summary>Stops the animation where it is.</summary>
	public void Stop()
	{
		m_playing = false;
	}

	void Update()
	{
		if (!m_playing) return;
		m_elapsed += Time.deltaTime;
		if (m_elapsed < delay - 1e-5f) return;
		m_progress = duration > 0f ? Mathf.Clamp01((m_elapsed - delay) / duration) : 1f;
		if (m_progress >= 1f - 1e-5f)
		{
			m_progress = 1f;
			m_playing = false;
		}
	}
}

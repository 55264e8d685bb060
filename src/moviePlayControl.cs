/*
 * Modal that plays a movie named by the static movieName. ShowMotion loads the first match among
 * movieName plus each TextResource.modeex suffix and routes its audio clip through the BGM source
 * unless movie audio is muted. It restores the modal after duration plus half an animation step,
 * or at once if nothing loads. A click restores it early; closing stops the movie, fades the image
 * out and returns to the root node.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;
using RootManagers;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// PV再生クラス
/// </summary>
public class moviePlayControl : ControlBase
{
	public static string movieName;
	public static float  duration;
    public static string mode;

	MovieTexture movie;

    [SerializeField, SetComponent("RawImage")]
    RawImage m_Image;

    void Start()
    {
    }

	void Update()
	{

	}

    public override void OnKeyUpdate()
    {

    }

    public void OnPointerClick(coreButtonEventData e)
    {
        CoreModalControl.Instance.restorModal(this.gameObject);
    }

    public override void OnOpen()
    {
        this.OnlockInput();
        StartCoroutine(ShowMotion());
    }
    public override void OnClose()
    {
        this.OnlockInput();
        StartCoroutine(CloseMotion());
    }
    public override void OnAddModal()
    {
        CoreModalControl.Instance.activeModal(this.gameObject);
    }

    IEnumerator ShowMotion()
    {
        isShow = true;

        string[]  pattern = TextResource.modeex;
        movie = null;
        for (int i = 0; i < pattern.Length; i++)
        {
            string s = (movieName + "_" + pattern[i]);
            // The check comes before loading, so the loop stops at the first suffix that loads,
            // e.g. movieName_x is tried before movieName_y.
            if (movie != null)
            {
                break;
            }
            movie = Resources.Load<MovieTexture>(s);
        }

        if (movie != null)
        {
            m_Image.texture = movie;
            m_Image.color = new Color(1, 1, 1, 1);

            soundManager.bgm.Source.clip = movie.audioClip;
            movie.Play();
            if (soundManager.isMovieMute() == false)
            {
                soundManager.bgm.Source.Play();
            }
            // Input is unlocked one frame after playback starts.
            yield return 0;
            OnUnlockInput();
            EndModelEvent();
            yield return new WaitForSeconds(duration + 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
        }
        CoreModalControl.Instance.restorModal(this.gameObject);
    }

    IEnumerator CloseMotion()
    {
        isShow = false;
        movie.Stop();
        yield return 0;

        // The fade and the wait both take half of AnimationSpeed, so the root node is reached
        // after the image is fully transparent.
        m_Image.DOFade(0, 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
        EndModelEvent();
        RootManager.GoRootNode();
    }
}

/*
 * Shows the trial image as a timed sequence: fade in for 1 second, hold for 3, fade out for 1,
 * then ShowEnd returns to the root node. A click cuts this short by fading the "Panel" image
 * m_Image in, then calling ShowEnd.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;
using CoreSystem;
using DG.Tweening;

public class trial_capBtl : ComponentsBase,IPointerClickHandler
{
    public Image TrialImage;
    [SerializeField]
    Image m_Image;

    Sequence seq;

    public override void ResetControlComponents()
    {
        m_Image = null;
        SetControlComponents();
    }

    public override void SetControlComponents()
    {
        // m_Image is taken from the "Panel" child.
        m_Image = CheckComponents(m_Image, "Panel");
    }

    void Start()
    {
        Show();
    }

    void Update()
    {

    }

    public void Show()
    {
        isShow = true;
        TrialImage.color = new Color(1f, 1f, 1f, 0f);
        seq = DOTween.Sequence();
        seq.Append(
            TrialImage.DOFade(1f, 1f).SetEase(Ease.InCubic)
            );
        seq.AppendInterval(3.0f);
        seq.Append(
            TrialImage.DOFade(0f, 1f).SetEase(Ease.InCubic)
            );
        seq.AppendCallback(ShowEnd);
        seq.Play();
    }

    protected void ShowEnd()
    {
        isShow = false;
        RootManagers.RootManager.GoRootNode();
    }

	public void OnPointerClick(PointerEventData eventData)
	{
        // Killing the sequence stops its queued ShowEnd, so the scene advances only through this
        // tween, after a 0.3-second delay and a 0.5-second fade.
        seq.Kill();
        m_Image.DOFade(1f, 0.5f).SetDelay(0.3f).SetEase(Ease.InCubic).OnComplete(ShowEnd);
	}
}

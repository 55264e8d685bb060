/*
 * Plays a click-through sequence of images loaded from "advEvents/". Set stores the names and
 * resets the index. OnOpen fades the current image in over 0.5 s, scaled by the animation-speed
 * setting, and each click advances to the next image. A click past the last image asks the modal
 * manager to restore this control, which leads to the fade-out in OnClose. Input is locked at the
 * start of both fades and unlocked only when the fade-in ends.
 */
using CoreSystem;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImageViewerControl : ControlBase
{
    [SerializeField]
    [SetComponent("Panel")]
    GameObject _Panel;

    [SerializeField]
    [SetComponent("Panel/Button")]
    Image _Image;

    public int count = 0;

    public string[] Images;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Set(string[] s)
    {
        Images = s;
        count = 0;
    }

    public void OnPointerClick(coreButtonEventData e)
    {
        // The index is raised before the bounds test: with three images, clicks show indices 1 and
        // 2, and the third click reaches 3 and closes.
        count++;

        if (count < Images.Length)
        {
            _Image.sprite = BinaryLoad.LoadSprite("advEvents/" + Images[count],0.5f,0.5f,BinaryLoad.LoadType.Auto);
        }
        else
        {
            CoreModalControl.Instance.restorModal(base.gameObject);
        }
    }

    public override void OnOpen()
    {
        OnlockInput();
        StartCoroutine(ShowMotion());
    }

    public override void OnClose()
    {
        OnlockInput();
        StartCoroutine(CloseMotion());
    }


    public override void OnKeyUpdate()
    {
    }

    private IEnumerator ShowMotion()
    {
        isShow = true;
        // Alpha starts at zero so the new sprite does not flash at full opacity before the fade
        // begins.
        _Image.color = new Color(1, 1, 1, 0);
        _Image.sprite = BinaryLoad.LoadSprite("advEvents/" + Images[count],0.5f,0.5f,BinaryLoad.LoadType.Auto);
        _Panel.SetActive(true);
        _Image.DOFade(1, 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        // The wait matches the tween length, so input stays locked until the image is fully
        // visible.
        yield return new WaitForSeconds(0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);
        OnUnlockInputFirst();
        EndModelEvent();
    }

    private IEnumerator CloseMotion()
    {
        isShow = false;
        _Image.DOFade(0, 0.5f * UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f * UIMod.Settings.Instance.Common.AnimationSpeed);

        // The panel is hidden only after the wait, so the fade-out can be seen first.
        _Panel.SetActive(false);

        EndModelEvent();
    }
}

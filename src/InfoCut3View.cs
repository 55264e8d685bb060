/*
 * Runs a timed banner cut-in with an image. The "open" cue sets the text, loads the image and
 * plays a system sound if one is named. The image fades in while the panel grows to 150 pixels
 * high, holds for the given time, then fades out while the panel shrinks. EndSynchronized reports
 * completion. Start sets the token to "cut3" and the separator to a comma.
 */
using CoreSystem;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class InfoCut3View : ViewBase
{
    [SerializeField]
    [SetComponent("cut3")]
    GameObject _Panel;

    [SerializeField]
    [SetComponent("cut3/Text")]
    valueControl _Text;

    [SerializeField]
    [SetComponent("cut3/Image")]
    Image _Image;

    private void Start()
    {

        _Token = "cut3";
        SplitToken = ',';
    }

    public override void OnExecCue(string[] tag)
    {
        switch (tag[0])
        {
            case "open":
                //Text,tm,img,snd
                //InfoCut3
                //0        1    2   3
                StartCoroutine(ShowMotion(tag[1], float.Parse(tag[2]), tag[3], tag[4]));
                break;
        }
    }

    private IEnumerator ShowMotion(string txt, float tm, string img,string snd)
    {
        _Text.text = txt;
        // Unlike a native-size call, this keeps the Image's existing rect, so the sprite is
        // stretched to the layout's size.
        _Image.sprite = BinaryLoad.Load<Sprite>(img);
        if (!string.IsNullOrEmpty(snd))
        {
            SoundManager5.Instance.PlaySystem(snd);
        }
        _Panel.SetActive(true);

        _Image.DOFade(1, 0.3f);
        _Panel.GetComponent<RectTransform>().DOSizeDelta(new Vector2(1280, 150), 0.3f, false);
        // A hold of 1.5 makes this wait 1.8 s: 0.3 s of growth plus the hold.
        yield return new WaitForSeconds(0.3f + tm);

        _Image.DOFade(0, 0.2f);
        _Panel.GetComponent<RectTransform>().DOSizeDelta(new Vector2(1280, 0), 0.2f, false);
        yield return new WaitForSeconds(0.2f);

        _Panel.SetActive(false);

        EndSynchronized();
    }

    public override void SetInitialize(object obj) { }

    public override void DrawUpdate() { }
}

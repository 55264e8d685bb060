/*
 * Runs a timed banner cut-in with an image. The "open" cue sets the text, loads the image and
 * sizes it to the sprite, and plays a system sound if one is named. The image fades in while the
 * panel grows to 150 pixels high. After the hold, the image fades out and the panel shrinks to
 * zero. EndSynchronized then reports completion. Start sets the token to "cut2" and the separator
 * to a comma.
 */
using CoreSystem;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class InfoCut2View : ViewBase
{
    [SerializeField]
    [SetComponent("cut2")]
    GameObject _Panel;

    [SerializeField]
    [SetComponent("cut2/Text")]
    valueControl _Text;

    [SerializeField]
    [SetComponent("cut2/Image")]
    Image _Image;

    private void Start()
    {

        _Token = "cut2";
        SplitToken = ',';
    }

    public override void OnExecCue(string[] tag)
    {
        switch (tag[0])
        {
            case "open":
                //Text,tm,img,snd
                //InfoCut2
                //0        1    2   3
                StartCoroutine(ShowMotion(tag[1], float.Parse(tag[2]), tag[3],tag[4]));
                break;
        }
    }

    private IEnumerator ShowMotion(string txt, float tm, string img, string snd)
    {
        _Text.text = txt;
        _Image.sprite = BinaryLoad.Load<Sprite>(img);
        // Resizes the Image to the loaded sprite's own pixel size, so each picture keeps its
        // dimensions.
        _Image.SetNativeSize();
        if (!string.IsNullOrEmpty(snd))
        {
            SoundManager5.Instance.PlaySystem(snd);
        }
        _Panel.SetActive(true);

        _Image.DOFade(1, 0.3f);
        _Panel.GetComponent<RectTransform>().DOSizeDelta(new Vector2(1280, 150), 0.3f, false);
        // The image fade and the panel growth both last 0.3 s, and the hold starts when both are
        // done.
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

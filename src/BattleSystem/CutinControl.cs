/*
 * Runs a battle cut-in overlay in three modes: one portrait with a line of text, a "trick" row of
 * several portraits with captions, or a full-screen event graphic. A caller fills the UI with
 * InitUnit, InitTrick or InitGraphic, starts the matching play coroutine, waits on CutInWait until
 * isPlay is false, and then calls Close to reset the overlay. Each play coroutine starts ClickSkip
 * next to it. On any key press, ClickSkip completes every tween and sets isPlay false and
 * BV.skipFlag true. The play coroutines read that flag to skip their closing title animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;

/// <summary>
/// Script that manages the CutinScreen
/// </summary>
namespace BattleSystem
{
public class CutinControl : MonoBehaviour
{
    //Assign these in editor
    public GameObject cutinBG;
    public GameObject line;
    public GameObject image;
    public GameObject title;
    public GameObject text;
    public GameObject graphic;
    public BattleView BV;
    public GameObject trickTitle;
    public GameObject trickImagePrefab;
    public GameObject trickScriptPrefab;
    /// <summary>
    /// The attribute applies only to images. scripts and cutinBGTexture stay visible in the
    /// inspector.
    /// </summary>
    [HideInInspector]
    public List<GameObject> images;
    public List<GameObject> scripts;
    /// <summary>
    /// Index 1 is the unit-mode background and index 0 is the trick-mode background, so the list
    /// needs at least two entries.
    /// </summary>
    public List<Texture> cutinBGTexture;

    /// <summary>
    /// Each Init method sets this true. An end-of-sequence callback or ClickSkip sets it false, and
    /// both CutInWait and ClickSkip loop while it is true.
    /// </summary>
    public bool isPlay;
    private int yoffset;

    private string voice;
    private CutinScriptData script;
    private CutinUnitData unit;
    private List<CutinUnitData> trick;

    /// <summary>
    /// Sets cutin screen data based on given inputs from CutinInvoker
    /// </summary>
    /// <param name="d">flip</param>
    /// <param name="data">params</param>
    public void InitUnit(int d, List<string> data)
    {
        // Clears a skip left over from the previous cut-in, which would otherwise stop PlayUnit
        // from running TitleEnd.
        BV.skipFlag = false;
        isPlay = true;
        //0 : name
        //1 : image
        //2 : cv (name)
        //3 : text
        string i = data[1];
        yoffset = CutinOffset.GetY(i);
        string t = data[3];
        voice = data[2];
        // The voice starts here, at init time, which is 0.5 s before PlayUnit shows anything.
        PlayVoice();
        cutinBG.GetComponent<RawImage>().texture = cutinBGTexture[1];
        // With d == 0 the portrait enters from the right: start x 896, middle 384, end -896, flip
        // 1. Any other d mirrors these values.
        unit = new CutinUnitData(i, d, yoffset);
        
        // A flip of -1 mirrors the sprite horizontally so the portrait faces its direction of
        // travel.
        image.transform.localScale = new Vector3((float)unit.flip, 1, 1);
        image.GetComponent<RectTransform>().anchoredPosition = unit.start;
        image.GetComponent<Image>().sprite = BinaryLoad.LoadSprite(unit.unit, 0.5f, 0.5f);

        // The text row starts off screen at x ±1280 on the same side the portrait enters from.
        script = new CutinScriptData(t, d);
        text.GetComponent<Text>().text = script.script;
        text.GetComponent<RectTransform>().anchoredPosition = script.start;
        cutinBG.SetActive(true);
        graphic.SetActive(false);
        trickTitle.SetActive(false);
    }

    /// <summary>
    /// Builds one portrait and one caption per entry of file, paired by index with txt, so txt
    /// needs at least file.Count entries. Unlike the other Init methods, this one plays no voice.
    /// </summary>
    public void InitTrick(int d, List<string> txt, List<string> file)
    {
        BV.skipFlag = false;
        isPlay = true;
        image.SetActive(false);
        text.SetActive(false);
        trick = new List<CutinUnitData>();
        // Clearing only drops the references. The objects themselves are destroyed in Close, so
        // Close must run before the next InitTrick.
        images.Clear();
        scripts.Clear();
        cutinBG.GetComponent<RawImage>().texture = cutinBGTexture[0];
        for (int i = 0; i < file.Count; i++)
        {
            yoffset = CutinOffset.GetY(file[i]);
            CutinUnitData u = new CutinUnitData(file[i], d, yoffset);
            GameObject o = Instantiate(trickImagePrefab);
            GameObject s = Instantiate(trickScriptPrefab);
            // Parenting to cutinBG makes portraits and captions follow the background's scale
            // tween.
            o.transform.SetParent(cutinBG.transform);
            s.transform.SetParent(cutinBG.transform);
            o.transform.localScale = new Vector3(u.flip, 1, 1);
            o.GetComponent<RectTransform>().anchoredPosition = u.start;
            o.GetComponent<Image>().sprite = BinaryLoad.LoadSprite(u.unit, 0.5f, 0.5f);
            // Underscores become spaces; for example, "Fire_Blade" is shown as "Fire Blade".
            s.GetComponent<Text>().text = txt[i].Replace('_', ' ');
            // The caption starts at the portrait's x, on the fixed text row y of -88.
            s.GetComponent<RectTransform>().anchoredPosition = new Vector2(u.start.x, -88);
            images.Add(o);
            scripts.Add(s);
            trick.Add(u);
        }
        graphic.SetActive(false);
        title.SetActive(false);
    }

    /// <summary>
    /// sets graphic cutin screen
    /// </summary>
    /// <param name="d"></param>
    /// <param name="data"></param>
    public void InitGraphic(int d, List<string> data)
    {
        BV.skipFlag = false;
        isPlay = true;
        //0 : name
        //1 : image
        //2 : cv (name)
        string v = data[2];
        voice = v;
        PlayVoice();
        // Scale, position and (in Close) colour are reset because playGraphic leaves the graphic
        // raised to y 34 and transparent.
        graphic.transform.localScale = new Vector3(1, 1, 1);
        graphic.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
        // Event graphics are loaded from the "advEvents/" folder, while portraits come from
        // "unit/".
        graphic.GetComponent<Image>().sprite = BinaryLoad.LoadSprite("advEvents/" + data[1], 0.5f, 0.5f, BinaryLoad.LoadType.Auto, 100);
        cutinBG.SetActive(false);
        text.SetActive(false);
        trickTitle.SetActive(false);
    }

    /// <summary>
    /// coroutine for playing cutin
    /// </summary>
    /// <param name="d">flip 1/-1</param>
    /// <returns></returns>
    public IEnumerator PlayUnit(int d)
    {
        // Waits before showing the overlay, so the voice from InitUnit leads the visuals.
        yield return new WaitForSeconds(0.5f);
        cutinBG.GetComponent<UVScroll>().Play(d);
        this.gameObject.SetActive(true);
        title.SetActive(true);
        image.SetActive(true);
        // The first TypefaceAnimator on the title is the intro. TitleEnd plays the second one as
        // the outro, so the title needs at least two.
        title.GetComponents<TypefaceAnimator>()[0].duration = BV.SetMove(1.5f);
        title.GetComponents<TypefaceAnimator>()[0].delay = BV.SetMove(0.5f, false);
        title.GetComponents<TypefaceAnimator>()[0].Play();
        SoundManager5.Instance.PlaySound("", "se/SE0045_armshoot_sword02");

        // The background grows from y scale 0. The portrait then slides to middle x, a joined
        // tween toward xoffset (256 or -256) starts 0.4 s later, and the portrait finally leaves
        // to end x with InExpo.
        DOTween.Sequence()
            .Append(cutinBG.GetComponent<RectTransform>().DOScaleY(0, BV.SetMove(0.5f)).From())
            .Append(image.GetComponent<RectTransform>().DOAnchorPosX(unit.middle.x, BV.SetMove(0.5f)))
            .Join(image.GetComponent<RectTransform>().DOAnchorPosX(unit.xoffset, BV.SetMove(2)).SetDelay(0.4f))
            .Append(image.GetComponent<RectTransform>().DOAnchorPosX(unit.end.x, BV.SetMove(0.75f)).SetEase(Ease.InExpo))
            .AppendInterval(0.2f);
        // Runs alongside the portrait sequence. When the text has left, the background collapses,
        // and the callback ends the cut-in by clearing isPlay.
        DOTween.Sequence()
            .Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.middle.x, BV.SetMove(0.5f)).SetDelay(BV.SetMove(1)))
            .Join(text.GetComponent<RectTransform>().DOAnchorPosX(script.xoffset, BV.SetMove(2)).SetDelay(BV.SetMove(0.4f)))
            .Append(text.GetComponent<RectTransform>().DOAnchorPosX(script.end.x, BV.SetMove(0.75f)).SetEase(Ease.InExpo))
            .Append(cutinBG.GetComponent<RectTransform>().DOScaleY(0, BV.SetMove(0.5f)))
            .AppendCallback(delegate () { isPlay = false; });
        
        // Waits for the intro to report playing, so the next loop does not exit before the
        // animation has begun.
        while (!title.GetComponents<TypefaceAnimator>()[0].isPlaying)
            yield return null;

        // Started by name so that Close can stop it with StopCoroutine("ClickSkip").
        StartCoroutine("ClickSkip");

        while (!BV.skipFlag && title.GetComponents<TypefaceAnimator>()[0].isPlaying)
            yield return null;

        // After a skip, ClickSkip has already pushed both title animators to progress 1, so the
        // outro is not played.
        if (!BV.skipFlag)
            TitleEnd(title);
        
    }
    public IEnumerator PlayTrick(int d)
    {
        cutinBG.GetComponent<UVScroll>().Play(d);
        this.gameObject.SetActive(true);
        trickTitle.GetComponents<TypefaceAnimator>()[0].duration = BV.SetMove(1.5f);
        trickTitle.GetComponents<TypefaceAnimator>()[0].Play();
        SoundManager5.Instance.PlaySound("", "se/SE0045_armshoot_sword02");
        StartCoroutine("ClickSkip");
        // From() tweens the scale from 0 up to its current value, opening the background.
        cutinBG.GetComponent<RectTransform>().DOScaleY(0, BV.SetMove(0.5f)).From();

        //prints all trick
        List<Sequence> _img = new List<Sequence>();
        List<Sequence> _txt = new List<Sequence>();
        HDDataSetDef.SetInitialize(images.Count, "True");
        for (int i = 0; i < images.Count; i++)
        {
            images[i].SetActive(true);
            scripts[i].SetActive(true);
            _img.Add(DOTween.Sequence());
            _txt.Add(DOTween.Sequence());
            // Each pair starts 0.5 s after the one before it; for example, the entry at i = 2
            // starts after a 1 s interval.
            _img[i].AppendInterval(0.5f * i)
                .Append(images[i].GetComponent<RectTransform>().DOAnchorPosX(trick[i].middle.x, BV.SetMove(0.5f)))
                .Join(images[i].GetComponent<RectTransform>().DOAnchorPosX(trick[i].xoffset, BV.SetMove(0.75f)).SetDelay(0.1f))
                .Append(images[i].GetComponent<RectTransform>().DOAnchorPosX(trick[i].end.x, BV.SetMove(1f)).SetEase(Ease.InExpo));
            _txt[i].AppendInterval(0.5f * i)
                .Append(scripts[i].GetComponent<RectTransform>().DOAnchorPosX(trick[i].middle.x, BV.SetMove(0.5f)))
                .Join(scripts[i].GetComponent<RectTransform>().DOAnchorPosX(trick[i].xoffset, BV.SetMove(0.75f)).SetDelay(0.1f))
                .Append(scripts[i].GetComponent<RectTransform>().DOAnchorPosX(trick[i].end.x, BV.SetMove(1f)).SetEase(Ease.InExpo));
        }

        // Checks every frame until no portrait sequence reports IsPlaying. Captions use identical
        // timings, so only the portraits are checked.
        while (true)
        {
            if (!_img.ConvertAll<string>(a => { return a.IsPlaying().ToString(); }).Contains("True"))
                break;
            yield return 0;
        }

        // Without a skip, the outro plays, the code waits, and then the background collapses and
        // clears isPlay. After a skip, ClickSkip has already cleared isPlay.
        if(!BV.skipFlag)
        {
            TitleEnd(trickTitle);
            yield return new WaitForSeconds(BV.SetMove(0.5f));
            cutinBG.GetComponent<RectTransform>().DOScaleY(0, BV.SetMove(0.5f)).OnComplete(delegate () { isPlay = false; });
        }


        
        yield break;
    }

    /// <summary>
    /// Fades the graphic in from transparent while it rises to y 34, holds it for 0.2 s, fades it
    /// out, and then clears isPlay. The coroutine returns at once, so callers wait with CutInWait.
    /// </summary>
    public IEnumerator playGraphic(int d)
    {
        this.gameObject.SetActive(true);
        title.SetActive(true);
        StartCoroutine("ClickSkip");

        SoundManager5.Instance.PlaySound("", "se/SE0045_armshoot_sword02");

        DOTween.Sequence()
            .Append(graphic.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), BV.SetMove(0.5f)).SetEase(Ease.InExpo).From())
            .Join(graphic.GetComponent<RectTransform>().DOAnchorPosY(34, BV.SetMove(2.5f)).SetEase(Ease.OutExpo))
            .AppendInterval(0.2f)
            .Append(graphic.GetComponent<Image>().DOColor(new Color(1, 1, 1, 0), BV.SetMove(1.5f)).SetEase(Ease.OutExpo))
            .AppendCallback(delegate () { isPlay = false; });
        yield break;
    }

    /// <summary>
    /// voice for cutin effect, unit/skill
    /// </summary>
    private void PlayVoice()
    {
        // Voice clips are loaded under "voice20/". A null or empty name plays nothing.
        if (!string.IsNullOrEmpty(voice))
            SoundManager5.Instance.PlayVoice("voice20/" + voice, false, false);
    }
    /// <summary>
    /// ends cutin title animations
    /// </summary>
    /// <param name="obj"></param>
    private void TitleEnd(GameObject obj)
    {
        // Skips null or hidden title objects. The object must carry at least two
        // TypefaceAnimators, and the second one is played as the outro.
        if (obj != null && obj.activeSelf)
        {
            obj.GetComponents<TypefaceAnimator>()[0].duration = BV.SetMove(0.75f);
            obj.GetComponents<TypefaceAnimator>()[1].Play();
        }
    }

    /// <summary>
    /// ends cutin animations & turns things off
    /// </summary>
    public void Close()
    {
        //resets everything to defaults
        cutinBG.SetActive(true);
        text.SetActive(true);
        graphic.SetActive(true);
        trickTitle.SetActive(true);
        title.GetComponent<Text>().color = new Color(1, 1, 1, 1);
        title.GetComponent<Text>().color = new Color(1, 1, 1, 1);
        // The sequences leave cutinBG at y scale 0, so it is set back to full size here.
        cutinBG.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        graphic.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        // Setting progress to 0 rewinds the intro and outro animators of both titles.
        title.GetComponents<TypefaceAnimator>()[0].progress = 0;
        title.GetComponents<TypefaceAnimator>()[1].progress = 0;
        trickTitle.GetComponents<TypefaceAnimator>()[0].progress = 0;
        trickTitle.GetComponents<TypefaceAnimator>()[1].progress = 0;
        // Unity's bool check is false for destroyed objects, so stale entries from an earlier
        // Close are skipped.
        if (images != null)
            foreach (GameObject o in images)
                if (o)
                    Destroy(o);
        if (scripts != null)
            foreach (GameObject o in scripts)
                if (o)
                    Destroy(o);
        // Stops the skip watcher and clears the flag before hiding the overlay. Each play
        // coroutine reactivates the overlay.
        StopCoroutine("ClickSkip");
        BV.skipFlag = false;
        this.gameObject.SetActive(false);
    }
        
    /// <summary>
    /// wait for cutin to finish
    /// </summary>
    /// <returns></returns>
    public IEnumerator CutInWait()
    {
        while (isPlay)
            yield return null;
    }
    
    /// <summary>
    /// checks if input is detected, complete tweens & animations
    /// </summary>
    /// <returns></returns>
    private IEnumerator ClickSkip()
    {
        // The key-press branch has no yield, but it clears isPlay, so the loop ends instead of
        // spinning. Otherwise the loop waits one frame and checks again.
        while (isPlay)
            if (Input.anyKeyDown)
            {
                // Completes every active DOTween tween, not only this overlay's, and fires their
                // completion callbacks.
                DOTween.CompleteAll();
                if(title.activeSelf)
                {
                    title.GetComponents<TypefaceAnimator>()[0].progress = 1;
                    title.GetComponents<TypefaceAnimator>()[1].progress = 1;
                }
                if(trickTitle.activeSelf)
                {
                    trickTitle.GetComponents<TypefaceAnimator>()[0].progress = 1;
                    trickTitle.GetComponents<TypefaceAnimator>()[1].progress = 1;
                }
                isPlay = false;
                // Tells the running play coroutine to skip TitleEnd.
                BV.skipFlag = true;
            }
            else
                yield return null;
    }


	private void Start()
	{

	}

	void Update()
	{

	}

    /// <summary>
    /// sets cutin script data based on flip
    /// </summary>
    private class CutinScriptData
    {
        public string script;
        public Vector2 start;
        public Vector2 middle;
        public Vector2 end;
        public int xoffset;
        public CutinScriptData(string s, int d)
        {
            script = s;
            if (d == 0)
            {
                start = new Vector2(1280, -88);
                middle = new Vector2(200, -88);
                end = new Vector2(-1280, -88);
                xoffset = 0;
            }
            else
            {
                start = new Vector2(-1280, -88);
                middle = new Vector2(-200, -88);
                end = new Vector2(1280, -88);
                xoffset = 0;
            }
        }
    }
    /// <summary>
    /// sets cutin unit data based on flip & height
    /// </summary>
    private class CutinUnitData
    {
        public string unit;
        public int flip;
        public Vector2 start;
        public Vector2 middle;
        public Vector2 end;
        public int xoffset;

        public CutinUnitData(string s, int d, int y)
        {
            unit = "unit/" + s;
            SetPosition(d, y);
        }
        /// <summary>
        /// sets position of unit based on left or right side & calculates offset
        /// </summary>
        /// <param name="d">flip (1/-1)</param>
        /// <param name="yo">height offset</param>
        private void SetPosition(int d, int yo)
        {
            // d == 0 gives flip 1 and a right-to-left path (896, 384, -896) with xoffset 256. Any
            // nonzero d gives the mirrored values, all at the given height.
            if (d == 0)
            {
                flip = 1;
                start = new Vector2(896, yo);
                middle = new Vector2(384, yo);
                end = new Vector2(-896, yo);
                xoffset = 256;
            }
            else
            {
                flip = -1;
                start = new Vector2(-896, yo);
                middle = new Vector2(-384, yo);
                end = new Vector2(896, yo);
                xoffset = -256;
            }
        }
    }
    }
}

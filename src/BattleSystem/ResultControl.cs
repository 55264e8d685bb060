/*
 * Runs the end-of-battle result screen. Init picks background music from the result code.
 * ShowResult slides the parameter and unit panels in and shows one of four result sprites chosen
 * by _res.view; when the panel slide ends it starts three reveals at once: counting up thirteen
 * numbers, listing gained items, and dropping in a unit portrait with its lines. HideResult slides
 * the panels back out. The numbers live in _values and reach the screen only through the V0 to V12
 * setters, and the isClick and isHide flags, shared by the coroutines, cut waits short and mute
 * sounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

namespace BattleSystem
{
    public class ResultControl : MonoBehaviour
    {
        public GameObject paramPanel;
        public GameObject unitPanel;

        public GameObject parentItems;

        public GameObject resultImage;

        public List<GameObject> parameters;

        /// <summary>
        /// Needs at least 13 entries: V0 to V12 write indices 0 to 12, and ShowResult resets every
        /// entry the list holds.
        /// </summary>
        public List<Text> paramTexts;

        /// <summary>
        /// Each V property stores into _values and at once rewrites the text at the same index, so
        /// tweening a property animates the on-screen number.
        /// </summary>
        public Int32 V0
        {
            get{
                return this._values[0];
            }
            set
            {
                this._values[0] = value;
                this.paramTexts[0].text = this._values[0].ToString();
            }
        }

        public Int32 V1
        {
            get{
                return this._values[1];
            }
            set
            {
                this._values[1] = value;
                this.paramTexts[1].text = this._values[1].ToString();
            }
        }

        public Int32 V2
        {
            get{
                return this._values[2];
            }
            set
            {
                this._values[2] = value;
                this.paramTexts[2].text = this._values[2].ToString();
            }
        }

        public Int32 V3
        {
            get{
                return this._values[3];
            }
            set
            {
                // Values above 99999 are stored and shown as 99999, e.g. 123456 becomes 99999; the
                // getter returns the clamped value, so a tween reading V3 carries on from 99999.
                this._values[3] = ((value <= 99999) ? value : 99999);
                this.paramTexts[3].text = this._values[3].ToString();
            }
        }

        public Int32 V4
        {
            get{
                return this._values[4];
            }
            set
            {
                this._values[4] = value;
                // Zero shows as blank; any other value uses the custom format "(+#)", so 25 is
                // shown as (+25).
                this.paramTexts[4].text = ((this._values[4] == 0) ? String.Empty : this._values[4].ToString("(+#)"));
            }
        }

        public Int32 V5
        {
            get{
                return this._values[5];
            }
            set
            {
                this._values[5] = value;
                this.paramTexts[5].text = this._values[5].ToString();
            }
        }

        public Int32 V6
        {
            get{
                return this._values[6];
            }
            set
            {
                this._values[6] = value;
                this.paramTexts[6].text = this._values[6].ToString();
            }
        }

        public Int32 V7
        {
            get{
                return this._values[7];
            }
            set
            {
                this._values[7] = value;
                this.paramTexts[7].text = this._values[7].ToString();
            }
        }

        public Int32 V8
        {
            get{
                return this._values[8];
            }
            set
            {
                this._values[8] = value;
                this.paramTexts[8].text = this._values[8].ToString();
            }
        }

        public Int32 V9
        {
            get{
                return this._values[9];
            }
            set
            {
                this._values[9] = value;
                this.paramTexts[9].text = this._values[9].ToString();
            }
        }

        public Int32 V10
        {
            get{
                return this._values[10];
            }
            set
            {
                this._values[10] = value;
                this.paramTexts[10].text = this._values[10].ToString();
            }
        }

        public Int32 V11
        {
            get{
                return this._values[11];
            }
            set
            {
                this._values[11] = value;
                this.paramTexts[11].text = this._values[11].ToString();
            }
        }

        public Int32 V12
        {
            get{
                return this._values[12];
            }
            set
            {
                this._values[12] = value;
                // Same display rule as V4: blank at zero, otherwise e.g. 7 is shown as (+7).
                this.paramTexts[12].text = ((this._values[12] == 0) ? String.Empty : this._values[12].ToString("(+#)"));
            }
        }

        public GameObject loyaltyText;

        public GameObject viewItemPrefab;

        /// <summary>
        /// Item rows spawned by GetItemView; created in Start and cleared at the start of each
        /// GetItemView run.
        /// </summary>
        private List<GameObject> getItems;

        /// <summary>
        /// When true, the item and unit reveals skip their waits, ViewParameter and ViewUnit finish
        /// every running tween at once, and PlaySound stays silent.
        /// </summary>
        private bool isClick;

        /// <summary>
        /// Set by HideResult so that a result sound due to fire later is suppressed.
        /// </summary>
        private bool isHide;

        /// <summary>
        /// The _res.view code kept from Init for PlaySound.
        /// </summary>
        private Int32 result;

        /// <summary>
        /// True from Init until ShowResult has built its animation sequence; it turns false as soon
        /// as the sequence is queued, not when it finishes playing.
        /// </summary>
        public bool isShow = true;

        public GameObject unitImage;

        public GameObject scriptText;

        public GameObject scriptTitle;

        public GameObject scriptName;

        /// <summary>
        /// Backing store for V0 to V12, one slot per entry produced by MakeParams.
        /// </summary>
        private Int32[] _values = new Int32[13];

        /// <summary>
        /// Resets the three flags and starts background music: a positive _res.view selects one
        /// track, and zero or a negative value selects the other. The view code is kept for
        /// PlaySound.
        /// </summary>
        public void Init(ResultCode _res, GetItemCode _get, ViewUnitOfBattleEnd _uni)
        {
            this.isClick = false;
            this.isShow = true;
            this.isHide = false;
            String bgm = "bgm/td13_bgm18";
            if (0 < _res.view)
            {
                bgm = "bgm/td13_bgm19";
            }
            SoundManager5.Instance.bgm.Play(bgm, 0f, true, false, BinaryLoad.LoadType.Auto);
            this.result = _res.view;
        }

        public IEnumerator HideResult()
        {
            // Set before the slide so that a pending result sound is muted.
            this.isHide = true;
            Sequence s = DOTween.Sequence();
            // Panels move together to x -865 and 880 over 0.5 seconds, further out than their
            // shown positions of -225 and 240.
            yield return s.Append(this.paramPanel.GetComponent<RectTransform>().DOAnchorPosX(-865f, 0.5f, false).SetEase(Ease.OutQuint)).Join(this.unitPanel.GetComponent<RectTransform>().DOAnchorPosX(880f, 0.5f, false).SetEase(Ease.OutQuint));
            yield break;
        }

        public IEnumerator ShowResult(ResultCode _res, GetItemCode _get, ViewUnitOfBattleEnd _uni)
        {
            // Indices 4 and 12 start blank, matching how V4 and V12 show zero; the rest start at
            // 0.
            for (Int32 i = 0; i < this.paramTexts.Count; i++)
            {
                if (i == 4 || i == 12)
                {
                    this.paramTexts[i].text = String.Empty;
                }
                else
                {
                    this.paramTexts[i].text = "0";
                }
            }

            gameObject.SetActive(true);
            var resultSprite = String.Empty;
            // -1 and -2 pick the two result_win sprites and 1 picks result_lose1; every other
            // code, including 0 and 2, picks result_lose0.
            switch (_res.view)
            {
                case -1:
                    resultSprite = "result_win1";
                    break;
                case -2:
                    resultSprite = "result_win0";
                    break;
                case 1:
                    resultSprite = "result_lose1";
                    break;
                default:
                    resultSprite = "result_lose0";
                    break;
            }
            resultImage.GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/" + resultSprite);

            Sequence s = DOTween.Sequence();
            // Both panels slide in over 1.5 seconds. The follow-on reveals are hooked to the
            // completion of the unit panel tween, so numbers, items and portrait start only once
            // the slide ends.
            s.Append(this.paramPanel.GetComponent<RectTransform>().DOAnchorPosX(-225f, 1.5f, false).SetEase(Ease.OutQuint)).Join(this.unitPanel.GetComponent<RectTransform>().DOAnchorPosX(240f, 1.5f, false).SetEase(Ease.OutQuint).OnComplete(delegate
            {
                this.ViewParameter(this.MakeParams(_res));
                StartCoroutine(this.GetItemView(_get));
                StartCoroutine(this.ViewUnit(_uni));
            }));

            // After a 0.5 second pause the result image fades in while punching in scale, and the
            // result sound plays when the fade completes.
            s.AppendInterval(0.5f);
            s.Append(resultImage.GetComponent<Image>().DOFade(1f, 0.5f).OnComplete(delegate
            {
                this.PlaySound(this.result);
            })).Join(resultImage.GetComponent<RectTransform>().DOPunchScale(new Vector3(1.2f, 1.2f, 1f), 1f, 10, 1f).From());
            // Positive codes end with the image dropping to y -20 and tilting to -9 degrees; zero
            // and negative codes instead start the endless rocking of LoopRotateCallback.
            if (0 < _res.view)
            {
                s.Append(resultImage.GetComponent<RectTransform>().DOAnchorPosY(-20f, 0.5f, false).SetEase(Ease.OutBounce)).Append(resultImage.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, 0f, -9f), 0.1f, RotateMode.Fast));
                this.isShow = false;
                yield break;
            }
            s.AppendCallback(new TweenCallback(this.LoopRotateCallback));
            this.isShow = false;
            yield break;
        }

        /// <summary>
        /// Rocks the result image from 0 to 16 to 0 to -16 to 0 degrees, one second per leg,
        /// repeating every four seconds without end.
        /// </summary>
        private void LoopRotateCallback()
        {
            DOTween.Sequence().Append(resultImage.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, 0f, 16f), 1f, RotateMode.Fast).SetEase(Ease.Linear)).Append(resultImage.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, 0f, 0f), 1f, RotateMode.Fast).SetEase(Ease.Linear)).Append(resultImage.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, 0f, -16f), 1f, RotateMode.Fast).SetEase(Ease.Linear)).Append(resultImage.GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, 0f, 0f), 1f, RotateMode.Fast).SetEase(Ease.Linear)).SetLoops(-1, LoopType.Restart);
        }

        private IEnumerator GetItemView(GetItemCode _get)
        {
            // Rows appear 0.1 seconds apart after an initial 0.5 second wait; when isClick is set
            // there is no initial wait and no delay between rows.
            this.getItems.Clear();
            Int32 i = 0;
            Single time = 0.1f;
            if (this.isClick)
            {
                time = 0f;
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }

            using (Dictionary<String, Int32>.Enumerator enumerator = _get.gets.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<String, Int32> item = enumerator.Current;
                    // Rows stop at the first entry with an empty key, and no later entry is shown.
                    if (item.Key == String.Empty)
                    {
                        break;
                    }
                    this.getItems.Add(Instantiate(this.viewItemPrefab));
                    this.getItems[i].transform.SetParent(this.parentItems.transform);
                    this.getItems[i].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                    // Rows stack downward 30 units apart starting at y -40, e.g. the third row (i
                    // = 2) sits at y -100.
                    this.getItems[i].GetComponent<RectTransform>().localPosition = new Vector3(-180f, (Single)(-40 + i * -30), 0f);
                    // The first two characters of the key select the icon sprite and the category;
                    // the rest, from index 2, is the item id looked up in the user's item data. A
                    // key shorter than two characters makes Substring throw.
                    this.getItems[i].GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/ui_icon_item" + item.Key.Substring(0, 2));
                    DataSet.ItemDataSet itemDataSet = GameDatas.Instance.userData.itemDatas.Find((DataSet.ItemDataSet a) => a.id == item.Key.Substring(2));
                    String itemName = itemDataSet.name;
                    // These two item ids have their name wrapped in a gold rich-text color tag.
                    if (itemDataSet.id == "E12-09" || itemDataSet.id == "E12-10")
                    {
                        itemName = String.Format("<color=#ffd700>{0}</color>", itemDataSet.name);
                    }
                    // For category 13 a localized label is added: before the name, followed by "
                    // of ", in us mode, and after it, joined by の, in cn and jp modes. Other modes
                    // leave the Name text as the prefab has it.
                    switch (TextResource.mode)
                    {
                        case "us":
                            String str = String.Empty;
                            if (item.Key.Substring(0, 2) == "13")
                            {
                                str = TextResource.Get("scene_battle", "メダリオン", false);
                            }
                            str = (str == String.Empty ? String.Empty : (str + " of "));
                            this.getItems[i].transform.Find("Name").GetComponent<Text>().text = str + itemName;
                            break;
                        case "cn":
                        case "jp":
                            String str3 = String.Empty;
                            if (item.Key.Substring(0, 2) == "13")
                            {
                                str3 = TextResource.Get("scene_battle", "メダリオン", false);
                            }
                            str3 = (str3 == String.Empty ? String.Empty : ("の" + str3));
                            this.getItems[i].transform.Find("Name").GetComponent<Text>().text = itemName + str3;
                            break;
                    }
                    // A count of 1 shows nothing; any other count shows as x and the number, e.g.
                    // 3 becomes x3.
                    this.getItems[i].transform.Find("valueText").GetComponent<Text>().text = (item.Value == 1) ? String.Empty : ("x" + item.Value);
                    this.getItems[i].SetActive(true);
                    yield return new WaitForSeconds(time);
                    i++;
                }
            }
            yield break;
        }

        /// <summary>
        /// Waits one second unless isClick is set, then loads the unit sprite, makes it fully
        /// opaque and drops it in from y 600.
        /// </summary>
        private IEnumerator ViewUnit(ViewUnitOfBattleEnd _uni)
        {
            if (!this.isClick)
            {
                yield return new WaitForSeconds(1f);
            }
            this.unitImage.GetComponent<Image>().sprite = BinaryLoad.LoadSprite("unit/" + _uni.file, 0.5f, 0f, BinaryLoad.LoadType.Auto, 100f);
            this.unitImage.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            this.unitImage.GetComponent<RectTransform>().DOAnchorPosY(600f, 1f, false).SetEase(Ease.OutExpo).From().SetEase(Ease.OutBounce);
            // name[1] is the title and name[0] appears inside 【】 brackets, so name needs at least
            // two entries. Semicolons in the script become line breaks, e.g. a;b shows as two
            // lines.
            this.scriptTitle.GetComponent<Text>().text = _uni.name[1];
            this.scriptName.GetComponent<Text>().text = String.Format("【{0}】", _uni.name[0]);
            this.scriptText.GetComponent<Text>().text = _uni.script.Replace(";", "\n");
            if (this.isClick)
            {
                // Finishes every running tween, not only this portrait's.
                DOTween.CompleteAll(false);
            }
            yield break;
        }

        /// <summary>
        /// Silent once hidden or when isClick is set. Codes -3 to -1 play one effect, 1 to 3 play
        /// another, and any other code, including 0, plays nothing.
        /// </summary>
        private void PlaySound(Int32 res)
        {
            if (!this.isHide && !this.isClick)
            {
                switch (res)
                {
                    default:
                        return;
                    case -3:
                    case -2:
                    case -1:
                        SoundManager5.Instance.PlaySound(String.Empty, "se/SE0812_comedy.16", 0f);
                        return;
                    case 1:
                    case 2:
                    case 3:
                        SoundManager5.Instance.PlaySound(String.Empty, "se/SE1000_bell05", 0f);
                        break;
                }
            }
        }

        private void IdleCallback()
        {
            // Loops forever as a yoyo: a slight stretch to 1.01 by 1.02 and a relative rise of 0.2
            // in world units, each over 3 seconds.
            this.unitImage.GetComponent<RectTransform>().DOScale(new Vector2(1.01f, 1.02f), 3f).SetLoops(-1, LoopType.Yoyo);
            this.unitImage.GetComponent<RectTransform>().DOMoveY(0.2f, 3f, false).SetLoops(-1, LoopType.Yoyo).SetRelative();
        }

        /// <summary>
        /// Builds the 13 target values in V-index order. Index 4 is score[0] alone and index 5 is
        /// score[0] plus score[1], so scores 100 and 20 show as (+100) and 120. damages needs 2
        /// entries, score 2 and reward 4.
        /// </summary>
        private Int32[] MakeParams(ResultCode _res)
        {
            return new Int32[]
            {
                _res.damages[0],
                _res.damages[1],
                _res.exp,
                _res.gold,
                _res.score[0],
                _res.score[0] + _res.score[1],
                _res.reward[0],
                _res.reward[1],
                _res.reward[2],
                _res.reward[3],
                _res.valor,
                _res.loyalty,
                _res.sale
            };
        }

        /// <summary>
        /// Tweens each V property from its current value to the _p entry at the same index over one
        /// second with OutExpo. Starts are staggered 0.1 seconds apart in the order 0, 1, 2, 3, 10,
        /// 4 to 9, 12, 11, so the last one finishes 2.2 seconds after the call. _p needs at least
        /// 13 entries.
        /// </summary>
        public void ViewParameter(Int32[] _p)
        {
            DOTween.To(() => this.V0, delegate(Int32 n)
            {
                this.V0 = n;
            }, _p[0], 1f).SetEase(Ease.OutExpo).SetDelay(0f);
            DOTween.To(() => this.V1, delegate(Int32 n)
            {
                this.V1 = n;
            }, _p[1], 1f).SetEase(Ease.OutExpo).SetDelay(0.1f);
            DOTween.To(() => this.V2, delegate(Int32 n)
            {
                this.V2 = n;
            }, _p[2], 1f).SetEase(Ease.OutExpo).SetDelay(0.2f);
            DOTween.To(() => this.V3, delegate(Int32 n)
            {
                this.V3 = n;
            }, _p[3], 1f).SetEase(Ease.OutExpo).SetDelay(0.3f);
            DOTween.To(() => this.V10, delegate(Int32 n)
            {
                this.V10 = n;
            }, _p[10], 1f).SetEase(Ease.OutExpo).SetDelay(0.4f);
            DOTween.To(() => this.V4, delegate(Int32 n)
            {
                this.V4 = n;
            }, _p[4], 1f).SetEase(Ease.OutExpo).SetDelay(0.5f);
            DOTween.To(() => this.V5, delegate(Int32 n)
            {
                this.V5 = n;
            }, _p[5], 1f).SetEase(Ease.OutExpo).SetDelay(0.6f);
            DOTween.To(() => this.V6, delegate(Int32 n)
            {
                this.V6 = n;
            }, _p[6], 1f).SetEase(Ease.OutExpo).SetDelay(0.7f);
            DOTween.To(() => this.V7, delegate(Int32 n)
            {
                this.V7 = n;
            }, _p[7], 1f).SetEase(Ease.OutExpo).SetDelay(0.8f);
            DOTween.To(() => this.V8, delegate(Int32 n)
            {
                this.V8 = n;
            }, _p[8], 1f).SetEase(Ease.OutExpo).SetDelay(0.9f);
            DOTween.To(() => this.V9, delegate(Int32 n)
            {
                this.V9 = n;
            }, _p[9], 1f).SetEase(Ease.OutExpo).SetDelay(1f);
            DOTween.To(() => this.V12, delegate(Int32 n)
            {
                this.V12 = n;
            }, _p[12], 1f).SetEase(Ease.OutExpo).SetDelay(1.1f);
            DOTween.To(() => this.V11, delegate(Int32 n)
            {
                this.V11 = n;
            }, _p[11], 1f).SetEase(Ease.OutExpo).SetDelay(1.2f);
            // With isClick set every counter jumps to its target at once; CompleteAll also ends
            // any other active tweens, such as the panel sequence.
            if (this.isClick)
            {
                DOTween.CompleteAll(false);
            }
        }

        private void Start()
        {
            // GetItemView relies on this list, so Start must run before the item reveal.
            this.getItems = new List<GameObject>();
        }
    }
}

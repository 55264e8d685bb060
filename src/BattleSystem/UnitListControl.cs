/*
 * Shows one row of a battle results list. Init clears the row to blank icons and zeroed counters,
 * and caches the FinalResult object and the gauge parts. ShowList then waits until
 * FinalResultControl.isStart is set and delays by the row index. It fills up to six enemy and
 * player icons with a spin animation, then tweens the HP, veteran and damage counters and the
 * gauge fill. When the damage tween ends, ResultTest shows the localized result text and marks
 * this row as done in FinalResultControl.isEnd.
 */
using BattleSystem;
using CoreSystem;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class UnitListControl : MonoBehaviour
    {
        public List<GameObject> enemysUnitIcon;
        public List<GameObject> playerUnitIcon;
        public GameObject gauges;
        public GameObject number;
        public GameObject veteran;
        public GameObject damage;
        public GameObject results;
        private GameObject finalResult;

        public Material grayscale;

        private Text gaugeText;
        private Image gaugeImage;

        /// <summary>
        /// The setter also writes the value into gaugeText, so a tween on HPG updates the on-screen
        /// number each frame; gaugeText is only assigned in Init.
        /// </summary>
        public int HPG
        {
            get
            {
                return this._HP;
            }
            set
            {
                this._HP = value;
                gaugeText.GetComponent<Text>().text = this._HP.ToString();
            }
        }
        private int _HP = 0;

        /// <summary>
        /// DM1 mirrors HPG but writes to the veteran text; DM2 does the same for the damage text.
        /// </summary>
        public int DM1
        {
            get
            {
                return this._V;
            }
            set
            {
                this._V = value;
                veteran.GetComponent<Text>().text = this._V.ToString();
            }
        }
        private int _V = 0;

        public int DM2
        {
            get
            {
                return this._D;
            }
            set
            {
                this._D = value;
                damage.GetComponent<Text>().text = this._D.ToString();
            }
        }
        private int _D = 0;

        public void Init()
        {
            // GameObject.Find only returns an active object with this exact name, and ShowList and
            // ResultTest both depend on this reference.
            finalResult = GameObject.Find("FinalResult");

            gaugeText = gauges.transform.Find("HP").GetComponent<Text>();
            gaugeImage = gauges.transform.Find("gaug_hp").GetComponent<Image>();

            number.GetComponent<Text>().text = "00";
            veteran.GetComponent<Text>().text = "0";
            damage.GetComponent<Text>().text = "0";
            results.GetComponent<Text>().text = string.Empty;
            gaugeText.text = "0";
            gaugeImage.fillAmount = 0;

            // Both icon lists must hold at least six entries; resetting the scale to one undoes
            // the mirrored enemy scale set by ShowList.
            for (int i = 0; i < 6; i++)
            {
                enemysUnitIcon[i].transform.localScale = Vector3.one;
                enemysUnitIcon[i].GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/icblank");
                playerUnitIcon[i].GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/icblank");
            }
        }

        public IEnumerator ShowList(BattleSystem.ResultDivisionListCode div, int num)
        {
            while (!finalResult.GetComponent<FinalResultControl>().isStart)
            {
                yield return null;
            }

            // Staggers rows by index, so row num 3 starts 0.75 seconds after isStart is set.
            yield return new WaitForSeconds(0.25f * num);

            // The 00 format pads to two digits, so 7 is shown as "07".
            number.GetComponent<Text>().text = string.Format("{0:00}", div.number);
            for (int i = 0; i < 6; i++)
            {
                // 敵のアイコンが登録されているとき
                if (div.enemysIcon.Count > i && div.enemysIcon[i] != string.Empty)
                {
                    // A negative x scale mirrors enemy icons horizontally.
                    enemysUnitIcon[i].transform.localScale = new Vector3(-1f, 1f, 1f);
                    // Asterisks are stripped from the end of the path before loading; the check
                    // below turns the icon gray if the string holds an asterisk anywhere.
                    enemysUnitIcon[i].GetComponent<Image>().sprite = Resources.Load<Sprite>(div.enemysIcon[i].TrimEnd('*'));

                    // 末尾に*が付いているとき
                    if (div.enemysIcon[i].LastIndexOf('*') != -1)
                    {
                        enemysUnitIcon[i].GetComponent<Image>().material = grayscale;
                    }
                    else
                    {
                        enemysUnitIcon[i].GetComponent<Image>().material = null;
                    }
                    // 1080 degrees relative on x is three full turns in 0.5 seconds, and the 0.05
                    // second wait staggers the icons one after another.
                    enemysUnitIcon[i].transform.DORotate(new Vector3(1080, 0, 0), 0.5f).SetRelative();
                    yield return new WaitForSeconds(0.05f);
                }

                // プレイヤーのアイコンが登録されているとき
                if (div.playerIcon.Count > i && div.playerIcon[i] != string.Empty)
                {
                    playerUnitIcon[i].GetComponent<Image>().sprite = Resources.Load<Sprite>(div.playerIcon[i].TrimEnd('*'));

                    // 末尾に*が付いているとき
                    if (div.playerIcon[i].LastIndexOf('*') != -1)
                    {
                        playerUnitIcon[i].GetComponent<Image>().material = grayscale;
                    }
                    else
                    {
                        playerUnitIcon[i].GetComponent<Image>().material = null;
                    }
                    playerUnitIcon[i].transform.DORotate(new Vector3(1080, 0, 0), 0.5f).SetRelative();
                    yield return new WaitForSeconds(0.05f);
                }
            }
            yield return new WaitForSeconds(0.5f);

            DOTween.To(() => HPG, (int n) => HPG = n, div.hp[0], 1).SetEase(Ease.OutExpo);
            // The gauge fills to current over maximum HP, so hp of 30 and 120 gives a fill of
            // 0.25.
            gaugeImage.DOFillAmount((float)div.hp[0] / div.hp[1], 1f).SetEase(Ease.OutExpo);
            DOTween.To(() => DM1, (int n) => DM1 = n, div.veteran, 1).SetEase(Ease.OutExpo);
            // All four tweens last one second, so hanging the completion on the damage tween alone
            // runs ResultTest when the counters finish.
            DOTween.To(() => DM2, (int n) => DM2 = n, div.damage, 1).SetEase(Ease.OutExpo).OnComplete(() => ResultTest(div.resultText, num));
        }

        private void ResultTest(string v,int i)
        {
            results.GetComponent<Text>().text = TextResource.Get("scene_battle", v, false);
            results.GetComponent<RectTransform>().DOShakeAnchorPos(0.5f, 1f, 10, 90, false);
            // isEnd is indexed by the same num that set the delay, so num must be within that
            // array's bounds.
            finalResult.GetComponent<FinalResultControl>().isEnd[i] = true;
        }


        public IEnumerator HideList()
        {
            // Ends at once without changing anything.
            yield break;
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}

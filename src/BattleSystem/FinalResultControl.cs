/*
 * Runs the battle result screen once a turn ends. Init sets every figure to zero and picks the
 * background music. ViewDiviList then slides the two panels in and spawns one row per division.
 * ViewReward counts the figures up, while GetItemView and one of the ResultLog methods fill and
 * animate the item and log texts. HideResult slides the panels back out and destroys the rows. The
 * int properties pair a backing array slot with a Text, so a DOTween setter refreshes the screen
 * on every step. The row list is created in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using DataSet;

namespace BattleSystem
{
    public class FinalResultControl : MonoBehaviour
    {
        /// <summary>
        /// Moved horizontally into view by ViewDiviList and back out by HideResult, together with
        /// logPanel.
        /// </summary>
        public GameObject paramsPanel;
        public GameObject logPanel;
        /// <summary>
        /// Four Texts indexed like _reward. Init writes "0" into them, and the reward properties
        /// write the current value.
        /// </summary>
        public List<Text> reward;
        /// <summary>
        /// Two Texts indexed like _totals.
        /// </summary>
        public List<Text> totals;
        /// <summary>
        /// Template for a division row. Init hides it, and ViewDiviList activates each clone it
        /// makes.
        /// </summary>
        public GameObject diviPrefab;
        public GameObject diviListParent;
        public GameObject getItemText;
        public GameObject resultLog;

        /// <summary>
        /// Rows spawned by ViewDiviList. The list is created in Start and emptied at the start of
        /// each ViewDiviList.
        /// </summary>
        List<GameObject> division;
        int[] _reward = new int[4];
        int[] _totals = new int[2];

        /// <summary>
        /// Set true when the log panel finishes sliding in. Set false when the params panel
        /// finishes sliding out.
        /// </summary>
        public bool isStart;
        /// <summary>
        /// ViewDiviList rebuilds this with one false entry per division row.
        /// </summary>
        public List<bool> isEnd;

        bool isClick;
        #region Property
        /// <summary>
        /// The setter stores the value and rewrites the matching Text at once. This is what lets
        /// ViewReward's tweens show every intermediate count.
        /// </summary>
        public int 食料
        {
            get
            {
                return _reward[0];
            }
            set
            {
                _reward[0] = value;
                reward[0].GetComponent<Text>().text = _reward[0].ToString();
            }
        }
        public int 魔力
        {
            get
            {
                return _reward[1];
            }
            set
            {
                _reward[1] = value;
                reward[1].GetComponent<Text>().text = _reward[1].ToString();
            }
        }
        public int 資源
        {
            get
            {
                return _reward[2];
            }
            set
            {
                _reward[2] = value;
                reward[2].GetComponent<Text>().text = _reward[2].ToString();
            }
        }
        public int 資金
        {
            get
            {
                return _reward[3];
            }
            set
            {
                _reward[3] = value;
                reward[3].GetComponent<Text>().text = _reward[3].ToString();
            }
        }

        /// <summary>
        /// Same pattern as the reward properties, over _totals and the totals Texts.
        /// </summary>
        public int TDM0
        {
            get
            {
                return _totals[0];
            }
            set
            {
                _totals[0] = value;
                totals[0].GetComponent<Text>().text = _totals[0].ToString();
            }
        }

        public int TDM1
        {
            get
            {
                return _totals[1];
            }
            set
            {
                _totals[1] = value;
                totals[1].GetComponent<Text>().text = _totals[1].ToString();
            }
        }
        #endregion

        /// <summary>
        /// Only the Text contents are reset here. The backing arrays keep their values, and
        /// ViewReward's tweens start from whatever those hold.
        /// </summary>
        public void Init()
        {
            diviPrefab.SetActive(false);
            // The same check adds the objective line to the result logs. Here it chooses between
            // the two music tracks.
            if (GameDatas.Instance.userData.fieldMap.IsEnamyToBaseHq())
            {
                SoundManager5.Instance.PlayBgm("bgm/td13_bgm42");
            }
            else
            {
                SoundManager5.Instance.PlayBgm("bgm/td13_bgm11");
            }
			// x runs over the four reward slots. Only x 0 and 1 also clear a totals Text, since
			// there are two.
			for (int x = 0; x < 4; x++)
			{
				reward[x].GetComponent<Text>().text = "0";
				if (x < 2)
				{
					totals[x].GetComponent<Text>().text = "0";
				}
			}
            getItemText.GetComponent<Text>().text = string.Empty;
            resultLog.GetComponent<Text>().text = string.Empty;
        }

        /// <summary>
        /// Both panels slide to their shown positions over 1 second, and isStart turns true when
        /// the log panel arrives. Each entry in _div gets its own row, and that row fills itself
        /// through a ShowList coroutine started here.
        /// </summary>
        public void ViewDiviList(List<ResultDivisionListCode> _div)
        {
            isStart = false;
            isEnd = new List<bool>();
            float panelAnimaL_duration = 1f;
            paramsPanel.GetComponent<RectTransform>().DOAnchorPosX(-268f, panelAnimaL_duration);
            logPanel.GetComponent<RectTransform>().DOAnchorPosX(373f, panelAnimaL_duration)
                .OnComplete(()=>
                {
                    isStart = true;
                });

            // Drops references left from an earlier call. Those GameObjects are destroyed by Clear
            // once HideResult finishes.
            division.Clear();
            for (int x = 0; x < _div.Count; x++)
            {
                isEnd.Add(false);
                division.Add(Instantiate(diviPrefab));
                division[x].SetActive(true);
                division[x].transform.SetParent(diviListParent.transform);
                // Names use two digits, so row 3 becomes Divi03.
                division[x].name = string.Format("Divi{0:00}", x);
                // SetParent keeps world scale by default, so the scale is reset to 1 afterwards.
                division[x].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                // Rows stack downward 35 units apart from y 145, so row 0 sits at 145 and row 3 at
                // 40.
                division[x].GetComponent<RectTransform>().localPosition = new Vector3(0f, 145 - 35 * x, 0f);
                division[x].GetComponent<UnitListControl>().Init();
                StartCoroutine(division[x].GetComponent<UnitListControl>().ShowList(_div[x], x));

            }
        }

        /// <summary>
        /// Tweens six figures from their current values to the values in _fin, each over 1 second
        /// with OutExpo easing. Each starts 0.1 s after the one before it, from 0 s for 食料 to 0.5 s
        /// for TDM1, so the last ends at 1.5 s. _fin.reward needs four entries and _fin.totals two.
        /// </summary>
        public void ViewReward(FinalResultCode _fin)
        {
            float panelViewAnima_duration = 1f;
            float panelViewAnima_delay = 0.1f;
            Ease easetype = Ease.OutExpo;
            DOTween.To(() => 食料, n => 食料 = n, _fin.reward[0], panelViewAnima_duration).SetEase(easetype);
            DOTween.To(() => 魔力, n => 魔力 = n, _fin.reward[1], panelViewAnima_duration).SetEase(easetype).SetDelay(panelViewAnima_delay);
            DOTween.To(() => 資源, n => 資源 = n, _fin.reward[2], panelViewAnima_duration).SetEase(easetype).SetDelay(panelViewAnima_delay * 2f);
            DOTween.To(() => 資金, n => 資金 = n, _fin.reward[3], panelViewAnima_duration).SetEase(easetype).SetDelay(panelViewAnima_delay * 3f);
            DOTween.To(() => TDM0, n => TDM0 = n, _fin.totals[0], panelViewAnima_duration).SetEase(easetype).SetDelay(panelViewAnima_delay * 4f);
            DOTween.To(() => TDM1, n => TDM1 = n, _fin.totals[1], panelViewAnima_duration).SetEase(easetype).SetDelay(panelViewAnima_delay * 5f);
        }

        public void GetItemView(GetItemCode _get)
        {
            // With no entries the text is left unchanged and the animator is not played.
            if (_get.gets.Count <= 0)
            {
                return;
            }
            List<string> list = new List<string>();
            foreach (var key in _get.gets)
            {
                if (key.Key != null && key.Key != string.Empty)
                {
                    // Substring(2) drops the first two characters of the key before the item
                    // lookup. A count of 1 adds only a comma, and any other count adds x, the
                    // count and a comma.
                    list.Add(MakeMedallion(key.Key.Substring(2)) + (key.Value == 1 ? "," : "x" + key.Value + ","));
                }
            }
            string temp = string.Join("　", list.ToArray());
            getItemText.GetComponent<Text>().text = temp.TrimEnd(',');
            getItemText.GetComponent<TypefaceAnimator>().Play();
        }

        #region MemberFeatures
        /// <summary>
        /// s must match an id in itemDatas, because the result of Find is used without a check.
        /// </summary>
        string MakeMedallion(string s)
        {
            ItemDataSet item = GameDatas.Instance.userData.itemDatas.Find(a => a.id == s);
            string name = item.name;
            // These two ids have their name wrapped in a color tag.
            if (item.id == "E12-09" || item.id == "E12-10")
            {
                name = string.Format("<color=#ffd700>{0}</color>", item.name);
            }
            // Ids that start with E13 get a localized suffix. It is joined with の in jp and cn
            // mode and with a space in us mode, and any other mode leaves the name as it is. s
            // needs at least three characters here.
            if (s.Substring(0, 3) == "E13")
            {
                switch (TextResource.mode)
                {
                    case "jp":
                    case "cn":
                        name = name + "の" + TextResource.Get("scene_battle", "メダリオン");
                        break;
                    case "us":
                        name = name + " " + TextResource.Get("scene_battle", "メダリオン");
                        break;
                }
            }
            return name;
        }
        #endregion

        /// <summary>
        /// Builds a header line, then two or three lines per entry in _div, then an objective line
        /// when the same check used in Init holds. The joined text is shown and replayed by the
        /// TypefaceAnimator.
        /// </summary>
        public void ResultLogJP(List<ResultDivisionListCode> _div)
        {
            List<string> temp = new List<string>();
            string turn_color;
            // The turn number is white while goal is below missions and red otherwise. The string
            // opens a color tag that the header format string closes.
            turn_color = GameDatas.Instance.userData.gameData.missionData.goal < GameDatas.Instance.userData.gameData.missions ?
                           "<color=white>" + GameDatas.Instance.userData.gameData.missions :
                            "<color=red>" + GameDatas.Instance.userData.gameData.missions;

            string beat_color;
            // The kill count is white while attacks is above killing and red otherwise.
            beat_color = GameDatas.Instance.userData.gameData.missionData.attacks > GameDatas.Instance.userData.forceData.killing ?
                           "敵 <color=white>" + GameDatas.Instance.userData.forceData.killing + "</color> 師団撃破中!!" :
                            "敵 <color=red>" + GameDatas.Instance.userData.forceData.killing + "</color> 師団撃破中!!";

            // The kill part is left out when killing is 0 or less.
            temp.Add(string.Format("{0}第 {1}</color> ターンの戦闘記録 　{2}", "　　　　　　　　　", turn_color, GameDatas.Instance.userData.forceData.killing <= 0 ? string.Empty : beat_color) + "\n\n");

            for (int x = 0; x < _div.Count; x++)
            {
                string battle_color = string.Empty;

                // resultLog needs at least three entries. Index 2 is shown in orange, 0 in cyan
                // and 1 in magenta.
                string basecolor = string.Format("<color=orange>{0}</color>", _div[x].resultLog[2]);
                string playercolor = string.Format("<color=cyan>{0}</color>", _div[x].resultLog[0]);
                string enamycolor = string.Format("<color=magenta>{0}</color>", _div[x].resultLog[1]);
                // A basesResult outside the three listed values leaves battle_color empty, so that
                // entry ends after its engagement line.
                switch (_div[x].basesResult)
                {
                    case "占領":
                    case "防衛":
                        battle_color = "　⇨" + basecolor + "を<color=lightblue>" + _div[x].basesResult + "</color>した！\n";
                        break;
                    case "陥落":
                        battle_color = "　⇨" + basecolor + "が<color=red>" + _div[x].basesResult + "した...</color>\n";
                        break;
                }

                temp.Add(basecolor + "で、\n　" + playercolor + "が" + enamycolor + "と交戦！！\n" + battle_color);
            }
            if (GameDatas.Instance.userData.fieldMap.IsEnamyToBaseHq())
            {
                temp.Add("\n　　　　<b>作戦目標を達成！　我が軍の勝利です！</b>\n");
            }
            resultLog.GetComponent<Text>().text = string.Join(string.Empty, temp.ToArray());
            resultLog.GetComponent<TypefaceAnimator>().Play();
        }

        /// <summary>
        /// English version of the same log, with the same color rules as ResultLogJP. Each of the
        /// three basesResult values gets its own English sentence instead of having the value
        /// echoed.
        /// </summary>
        public void ResultLogUS(List<ResultDivisionListCode> _div)
        {
            List<string> temp = new List<string>();
            string turn_color;
            turn_color = GameDatas.Instance.userData.gameData.missionData.goal < GameDatas.Instance.userData.gameData.missions ?
                           "white" : "red";

            string turn = "<color=" + turn_color + ">" + GameDatas.Instance.userData.gameData.missions + "</color>";

            int killing = GameDatas.Instance.userData.forceData.killing;
            // The plural s is added only when more than one division was beaten, so 1 gives
            // Division and 2 gives Divisions.
            string s = killing <= 1 ? string.Empty : "s";
            string beat_color;
            beat_color = GameDatas.Instance.userData.gameData.missionData.attacks > killing ?
                           "white" : "red";

            string beat = "<color=" + beat_color + ">" + killing + "</color> Enemy Division" + s + " neutralized!!";
            temp.Add(string.Format("{0}Battle Report – Turn {1}. {2}", "　　", turn, killing <= 0?string.Empty:beat) + "\n\n");

            for (int x = 0; x < _div.Count; x++)
            {
                string battle_color = string.Empty;

                string basecolor = string.Format("<color=orange>{0}</color>", _div[x].resultLog[2]);
                string playercolor = string.Format("<color=cyan>{0}</color>", _div[x].resultLog[0]);
                string enamycolor = string.Format("<color=magenta>{0}</color>", _div[x].resultLog[1]);
                switch (_div[x].basesResult)
                {
                    case "占領":
                        battle_color = "　-> " + basecolor + " has been <color=lightblue>captured !</color>\n";
                        break;
                    case "防衛":
                        battle_color = "　-> " + basecolor + " has been <color=lightblue>successfully defended !</color>\n";
                        break;
                    case "陥落":
                        battle_color = "　-> " + basecolor + " has <color=red>fallen !</color>\n";
                        break;
                }

                temp.Add("At " + basecolor + "\n　The " + playercolor + " engaged with the " + enamycolor + " !!\n" + battle_color);
            }
            if (GameDatas.Instance.userData.fieldMap.IsEnamyToBaseHq())
            {
                temp.Add("\n　　　　<b>Mission objective achieved !　Victory is ours !!</b>\n");
            }
            resultLog.GetComponent<Text>().text = string.Join(string.Empty, temp.ToArray());
            resultLog.GetComponent<TypefaceAnimator>().Play();
        }

        /// <summary>
        /// Produces exactly the same text as ResultLogJP, Japanese strings included.
        /// </summary>
        public void ResultLogCN(List<ResultDivisionListCode> _div)
        {
            List<string> temp = new List<string>();
            string turn_color = string.Empty;
            turn_color = GameDatas.Instance.userData.gameData.missionData.goal < GameDatas.Instance.userData.gameData.missions ?
                           "<color=white>" + GameDatas.Instance.userData.gameData.missions :
                            "<color=red>" + GameDatas.Instance.userData.gameData.missions;

            string beat_color = string.Empty;
            beat_color = GameDatas.Instance.userData.gameData.missionData.attacks > GameDatas.Instance.userData.forceData.killing ?
                           "敵 <color=white>" + GameDatas.Instance.userData.forceData.killing + "</color> 師団撃破中!!" :
                            "敵 <color=red>" + GameDatas.Instance.userData.forceData.killing + "</color> 師団撃破中!!";

            temp.Add(string.Format("{0}第 {1}</color> ターンの戦闘記録 　{2}", "　　　　　　　　　", turn_color, GameDatas.Instance.userData.forceData.killing <= 0 ? string.Empty : beat_color) + "\n\n");

            for (int x = 0; x < _div.Count; x++)
            {
                string battle_color = string.Empty;

                string basecolor = string.Format("<color=orange>{0}</color>", _div[x].resultLog[2]);
                string playercolor = string.Format("<color=cyan>{0}</color>", _div[x].resultLog[0]);
                string enamycolor = string.Format("<color=magenta>{0}</color>", _div[x].resultLog[1]);
                switch (_div[x].basesResult)
                {
                    case "占領":
                    case "防衛":
                        battle_color = "　⇨" + basecolor + "を<color=lightblue>" + _div[x].basesResult + "</color>した！\n";
                        break;
                    case "陥落":
                        battle_color = "　⇨" + basecolor + "が<color=red>" + _div[x].basesResult + "した...</color>\n";
                        break;
                }

                temp.Add(basecolor + "で、\n　" + playercolor + "が" + enamycolor + "と交戦！！\n" + battle_color);
            }
            if (GameDatas.Instance.userData.fieldMap.IsEnamyToBaseHq())
            {
                temp.Add("\n　　　　<b>作戦目標を達成！　我が軍の勝利です！</b>\n");
            }
            resultLog.GetComponent<Text>().text = string.Join(string.Empty, temp.ToArray());
            resultLog.GetComponent<TypefaceAnimator>().Play();
        }

        /// <summary>
        /// Slides both panels off over 1 second. When the params panel arrives isStart goes false,
        /// and when the log panel arrives the rows are destroyed.
        /// </summary>
        public void HideResult()
        {
            float panelHideAnima_duration = 1f;
            paramsPanel.GetComponent<RectTransform>().DOAnchorPosX(-1012f, panelHideAnima_duration)
                .OnComplete(() =>
                {
                    isStart = false;
                });
            logPanel.GetComponent<RectTransform>().DOAnchorPosX(908f, panelHideAnima_duration)
                .OnComplete(() =>
                {
                    Clear();
                });
        }

        /// <summary>
        /// Destroys the row GameObjects but keeps their list entries. ViewDiviList empties the list
        /// when it next runs.
        /// </summary>
        void Clear()
        {
            foreach (var obj in division)
            {
                Destroy(obj);
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            // Must run before ViewDiviList or HideResult, since both use this list.
            division = new List<GameObject>();
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}

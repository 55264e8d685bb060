/*
 * Lets the player view the tactics of the units in battle division 1 in a modal window, and
 * encodes a tactics command as option strings. TacticsCode writes its fields as "key=value"
 * entries through OptionDecoder's _options and Save, and Decode reads them back after Load.
 * TacticsControl lays the buttons out as six unit columns of five rows, indexed unit * 5 + row.
 * Init fills their labels and starts ShowMotion, and OnEnter and OnExit show or clear a tactic's
 * description. isMove is true while the window slides in or out, and input handlers return early
 * while it is set.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSystem;
using System;
using System.Collections;
using BattleSystem;
using DataSet;


namespace BattleSystem
{
    public class TacticsCode : OptionDecoder
    {

        public int powered;
        public int unit;
        public int level = 1;
        public string id;
        public string skill;
        public bool delete;

        public void View()
        {
            return;
        }
        /// <summary>
        /// Entries are written in a fixed order: the "tactics" tag, powered and unit, then level,
        /// id, skill and delete only when they differ from their defaults, and always a final view
        /// entry.
        /// </summary>
        public string Encode()
        {
            _options.Clear();

            _options.Add("tactics");

            _options.Add(string.Format("powered={0}", powered));
            _options.Add(string.Format("unit={0}", unit));

            if (level != 1)
                _options.Add(string.Format("level={0}", level));
            if (id != null)
                _options.Add(string.Format("id={0}", id));
            if (skill != null)
                _options.Add(string.Format("skill={0}", skill));
            if (delete)
                _options.Add(string.Format("delete"));

            // Worked example: level 3 and skill "x" give "view=3/x"; a null skill leaves nothing
            // after the slash.
            _options.Add("view=" + level + '/' + skill);

            return Save(_options.ToArray());
        }

        /// <summary>
        /// Entries are applied in order, so later ones overwrite earlier ones, and the view entry
        /// written last by Encode sets level and skill again.
        /// </summary>
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (string st in _options)
            {
                switch (st)
                {
                    case null: { break; }
                    default:
                        // Keys are matched by substring in the order checked below. Only "delete"
                        // may appear without "=", since every other branch reads the value after
                        // it.
                        string[] splitString = st.Split('=');
                        if (splitString[0].Contains("powered")) powered = int.Parse(splitString[1]);
                        else if (splitString[0].Contains("unit"))
                            unit = int.Parse(splitString[1]);
                        else if (splitString[0].Contains("level"))
                            level = int.Parse(splitString[1]);
                        else if (splitString[0].Contains("id"))
                            id = splitString[1];
                        else if (splitString[0].Contains("skill"))
                            skill = splitString[1];
                        else if (splitString[0].Contains("delete"))
                            delete = true;
                        else if (splitString[0].Contains("view"))
                        {
                            string[] sarray = splitString[1].Split('/');
                            level = int.Parse(sarray[0]);
                            skill = sarray[1];
                        }
                        break;

                }
            }
        }
    }

    public class TacticsControl : ControlBase
    {
        [SerializeField]
        private BattleView m_ViewBase;
        [SerializeField]
        private BattleCalc bc;
        [SerializeField]
        private BattleControl m_battleControl;
        [SerializeField]
        private List<GameObject> button;    //ボタン
        [SerializeField]
        private GameObject comment;         //コメントフィールド
        [SerializeField]
        private GameObject icon;            //コメントアイコン
        [SerializeField]
        private GameObject panel;           //パネル
        /// <summary>
        /// Division 1 of the battle, set in Init and read by MakeButton and OnEnter.
        /// </summary>
        private DivisionData dv;
        private bool isMove;

        public override void ResetControlComponents()
        {
            SetControlComponents();
        }
        public override void OnAddModal()
        {

        }
        void Start()
        {
            comment.transform.Find("Text").GetComponent<Text>().text = string.Empty;
            SetNavigation();
        }

        /// <summary>
        /// Needs thirty buttons. Up and down move within a column and wrap into another: columns 0
        /// and 3, 1 and 4, and 2 and 5 are paired. Left and right cycle on the same row within
        /// columns 0 to 2 and within 3 to 5. Worked example: button 4, the bottom of column 0,
        /// moves down to 15, the top of column 3.
        /// </summary>
        private void SetNavigation()
        {
            for(int n =0;n<6;n++)
            {
                for(int i=0;i<5;i++)
                {
                    Navigation navigation = button[n*5+i].GetComponent<Button>().navigation;
                    if(i==4)
                    {
                        if(n==0)
                        {
                            navigation.selectOnDown = button[15].GetComponent<Button>();
                        }
                        if (n == 1)
                        {
                            navigation.selectOnDown = button[20].GetComponent<Button>();
                        }
                        if (n == 2)
                        {
                            navigation.selectOnDown = button[25].GetComponent<Button>();
                        }
                        if (n == 3)
                        {
                            navigation.selectOnDown = button[0].GetComponent<Button>();
                        }
                        if (n == 4)
                        {
                            navigation.selectOnDown = button[5].GetComponent<Button>();
                        }
                        if (n == 5)
                        {
                            navigation.selectOnDown = button[10].GetComponent<Button>();
                        }
                    }
                    else
                    {
                        navigation.selectOnDown = button[n*5+(i+1)].GetComponent<Button>();
                    }
                    if(i == 0)
                    {
                        if(n == 0)
                        {
                            navigation.selectOnUp = button[19].GetComponent<Button>();
                        }
                        if (n == 1)
                        {
                            navigation.selectOnUp = button[24].GetComponent<Button>();
                        }
                        if (n == 2)
                        {
                            navigation.selectOnUp = button[29].GetComponent<Button>();
                        }
                        if (n == 3)
                        {
                            navigation.selectOnUp = button[4].GetComponent<Button>();
                        }
                        if (n == 4)
                        {
                            navigation.selectOnUp = button[9].GetComponent<Button>();
                        }
                        if (n == 5)
                        {
                            navigation.selectOnUp = button[14].GetComponent<Button>();
                        }
                    }
                    else
                    {
                        navigation.selectOnUp = button[n*5+(i-1)].GetComponent<Button>();
                    }

                    if(n ==0 )
                    {
                        navigation.selectOnLeft = button[10+i].GetComponent<Button>();
                        navigation.selectOnRight = button[5+i].GetComponent<Button>();
                    }
                    if (n == 1)
                    {
                        navigation.selectOnLeft = button[i].GetComponent<Button>();
                        navigation.selectOnRight = button[10+i].GetComponent<Button>();
                    }

                    if (n == 2)
                    {
                        navigation.selectOnLeft = button[5+i].GetComponent<Button>();
                        navigation.selectOnRight = button[i].GetComponent<Button>();
                    }
                    if (n == 3)
                    {
                        navigation.selectOnLeft = button[25+i].GetComponent<Button>();
                        navigation.selectOnRight = button[20+i].GetComponent<Button>();
                    }
                    if (n == 4)
                    {
                        navigation.selectOnLeft = button[15+i].GetComponent<Button>();
                        navigation.selectOnRight = button[25+i].GetComponent<Button>();
                    }
                    if (n == 5)
                    {
                        navigation.selectOnLeft = button[20+i].GetComponent<Button>();
                        navigation.selectOnRight = button[15+i].GetComponent<Button>();
                    }

                    button[n * 5 + i].GetComponent<Button>().navigation = navigation;
                }
            }
        }

        /// <summary>
        /// A null tactic clears the label. The tactic currently chosen for the division is shown in
        /// magenta with a star only on the unit that owns it.
        /// </summary>
        private void MakeButton(int num, int skill,TacticsDataSet tds)
        {
            if(tds == null)
            {
                button[num * 5 + skill].transform.Find("Text").GetComponent<Text>().text = string.Empty;
                return;
            }
            string skilltext = "<color=white>";
            if (tds.id == dv.tactics.id && dv.tactics.user == num)
            {
                skilltext = "<color=magenta>★";
            }
            // The shown level is cost / 100 in integer division: a cost of 250 reads "Lv.2".
            button[num * 5 + skill].transform.Find("Text").GetComponent<Text>().text = skilltext + " Lv." + (tds.cost / 100).ToString()+" "+tds.name + "</color>";
        }

        public void Init()
        {
            dv = bc.battleDivision[1];
            for (int i = 0; i < dv.divs.Length; i++)
            {
                if(dv.CheckUnit(i))
                {
                    UnitData ud = dv.unit[i];
                    for(int k =0;k<ud.tactics.Count;k++)
                    {
                        // Looks up the first user tactic with the same id whose level requirement
                        // the unit meets; if none matches, the button is blank.
                        TacticsDataSet tds = GameDatas.Instance.userData.tacticsDatas.Find((TacticsDataSet a) => { return a.id == ud.tactics[k].id&&a.level <= ud.level; });
                        MakeButton(i,k,tds);
                    }
                }
                else
                {
                    // An empty slot clears all five buttons of its column.
                    for (int k = 0; k < 5; k++)
                    {
                        MakeButton(i, k, null);
                    }
                }
            }

            StartCoroutine(ShowMotion());
        }

        //ウィンドウを開いた時の挙動
        public IEnumerator ShowMotion()
        {
            isShow = true;
            isMove = true;

            gameObject.SetActive(true);
            // Pixel snapping stays off while the panel moves and comes back once the tween time
            // has passed.
            GetComponent<Canvas>().pixelPerfect = false;
            canvasGroup.alpha = 0f;

            panel.GetComponent<RectTransform>().DOAnchorPosY(100, 0.5f*UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutElastic);
            canvasGroup.DOFade(1f, 0.2f*UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);

            yield return new WaitForSeconds(0.5f*UIMod.Settings.Instance.Common.AnimationSpeed);
            GetComponent<Canvas>().pixelPerfect = true;
            // Input is locked and isMove cleared only after the slide-in has had time to finish.
            CoreModalControl.Instance.setLock(true);
            isMove = false;
        }

        //ウィンドウの中身を見終わった時の挙動
        public IEnumerator HideMotion()
        {

            isMove = true;
            // System data is saved before the window starts to close.
            GameDatas.Instance.saveSystemDatas();
            GetComponent<Canvas>().pixelPerfect = false;
            panel.GetComponent<RectTransform>().DOAnchorPosY(620, 0.5f*UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
            canvasGroup.DOFade(0f, 0.2f*UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);

            yield return new WaitForSeconds(1f*UIMod.Settings.Instance.Common.AnimationSpeed);

            GetComponent<Canvas>().pixelPerfect = true;
            isMove = false;
            isShow = false;
            // Clearing endTacticsShow and restoring the modal happen only after the full second of
            // slide-out.
            m_battleControl.endTacticsShow = false;
            CoreModalControl.Instance.restorModal(gameObject);
        }

        public void OnWindowHide()
        {
            StartCoroutine(HideMotion());
        }

        //コメントを表示する
        public void OnEnter(int i)
        {
            if(isMove)
            {
                return;
            }
            int num = i / 10;
            int skill = i%10;
            if(dv.divs[num] != -1)
            {
                UnitData ud = dv.unit[num];
                // Rows past the unit's tactic count give null, which clears the text the same way
                // as a tactic the unit's level does not allow.
                TacticsDataSet tds = skill < ud.tactics.Count ? GameDatas.Instance.userData.tacticsDatas.Find((TacticsDataSet a) =>{ return a.id == ud.tactics[skill].id&&a.level <= ud.level; }) : null;
                icon.GetComponent<Image>().sprite = Resources.Load<Sprite>(ud.image1[4]);

                if (tds == null)
                {
                    // OnExit also resets the icon, replacing the unit image just loaded.
                    OnExit();
                    return;
                }
                string comstr = "Lv." + (tds.cost / 100).ToString() + " " + tds.name + "\n";
                // Semicolons in the stored description become line breaks.
                comstr += tds.comment.Replace(';', '\n');
                comment.transform.Find("Text").GetComponent<Text>().text = comstr;
            }
            return;
        }
        //コメントを無くする
        public void OnExit()
        {
            if (isMove)
            {
                return;
            }
            comment.transform.Find("Text").GetComponent<Text>().text = string.Empty;
            icon.GetComponent<Image>().sprite = Resources.Load<Sprite>("ic9998");
        }

        //表示のコールバック関数
        public void OnCallback()
        {
            OnUnlockInput();
        }

        public override void OnOpen()
        {
            isShow = true;
            panel.SetActive(true);
            // Init starts the ShowMotion coroutine, so the window begins to slide in here.
            Init();
            OnUnlockInputFirst();
            EndModelEvent();
        }

        public override void OnClose()
        {
            EndModelEvent();
        }

        /// <summary>
        /// Input stays locked from here until the cue queue finishes and OnCallback unlocks it.
        /// </summary>
        public void TagExec(List<string> tags)
        {
            float pTime = Time.realtimeSinceStartup;

            OnlockInput();
            m_ViewBase.ResetCue();

            foreach (string str in tags)
            {
                m_ViewBase.AddCue(str);
            }

            m_ViewBase.ExecCue(OnCallback);

        }

        public override void OnKeyUpdate()
        {

        }


        /// <summary>
        /// A right click triggers the Return button, unless the window is still moving.
        /// </summary>
        public override void OnRightClick()
        {
            if (isMove)
            {
                return;
            }

            CoreModalControl.ExecuteEventClick("Panel/Return");
            
        }

        public override void OnClick()
        {

        }
    }
}

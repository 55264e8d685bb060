/*
 * Handles player input on the battle command menu. Each command callback disables every menu
 * button and status panel, records a number in commandMode, removes the floating help and plays a
 * sound. BattleStart and SkillEnemy also set flags on m_battleController or bc. SetMenu and
 * ButtonInteractive hide the first button when difficulty is above 1 and debugLevel is 0, and
 * ButtonInteractive also hides the seventh button when the atheist flag is set. Status panels 6–11
 * are the ones SetTarget marks.
 */
using BattleSystem;
using CoreSystem;
using DataSet;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BattleSystem
{
    // バトル用のユーザーイベントを制御する箇所
    public class BattleUiHandler : ComponentsBase
    {
        [SerializeField]
        private List<GameObject> buttons;
        [SerializeField]
        private BattleControl m_battleController;
        [SerializeField]
        private BattleCalc bc;
        [SerializeField]
        private AudioClip click;
        [SerializeField]
        private AudioClip cancel;
        [SerializeField]
        private List<GameObject> tacticsHelp;
        /// <summary>
        /// The help instance currently on screen; HideButtonHelp destroys only this one.
        /// </summary>
        private GameObject helpView;
        /// <summary>
        /// Found by name in Awake; stays null if no such object exists, which OnExit checks.
        /// </summary>
        private GameObject unitViewer;
        public GameObject buttonHelp;
        /// <summary>
        /// Start replaces this with an empty list, so panels must be added after Start before
        /// SetTarget or ViewTarget index into it.
        /// </summary>
        public List<GameObject> status;               // ステータスを格納
        /// <summary>
        /// -1 until a command is chosen; the callbacks set 0 win skip, 1 escape, 2 information, 3
        /// operation, 4 battle start, 5 player tactics and 7 enemy skill.
        /// </summary>
        public int commandMode = -1;
        /// <summary>
        /// Slot 0–5 of the targeted unit; SetTarget offsets it by 6 into status.
        /// </summary>
        public int target = -1;                         // ターゲット番号

        private void Awake()
        {
            unitViewer = GameObject.Find("CanvasUnitViewer");
        }

        // 初期化
        private void Start()
        {
            // 初期化
            status = new List<GameObject>();

            // メニューの作成
            SetMenu();
        }

        // メニューを作成する。
        private void SetMenu()
        {
            // 初心者フラグで作戦コマンドをサーチャーメニューへ移動。
            if (GameDatas.Instance.userData.gameData.difficulty > 1 && GameDatas.debugLevel == 0)
            {
                // The first button is hidden here and again in ButtonInteractive, because Show
                // reactivates every button.
                buttons[0].SetActive(false);
                // 左右右入替
                Navigation _nav = buttons[3].GetComponent<Button>().navigation;
                // With the first button hidden, button 3's left neighbour becomes button 6 and
                // button 6's right neighbour becomes button 3, so keyboard and controller
                // navigation wraps past the gap.
                _nav.selectOnLeft = buttons[6].GetComponent<Button>();
                buttons[3].GetComponent<Button>().navigation = _nav;
                _nav = buttons[6].GetComponent<Button>().navigation;
                _nav.selectOnRight = buttons[3].GetComponent<Button>();
                buttons[6].GetComponent<Button>().navigation = _nav;
            }
            // 初回はコマンド表示なし
            ButtonInteractive(false);
        }

        // 更新
        void Update()
        {
        }

        // メニュー表示
        public void Show()
        {
            // Reactivates every button, including hidden ones, and then SetMenu hides them again
            // and disables them.
            foreach (var b in buttons)
            {
                b.SetActive(true);
            }

            SetMenu();
        }

        // メニュー非表示
        public void Hide()
        {
            foreach (var b in buttons)
            {
                b.SetActive(false);
            }
        }

        // ターゲットを指示する
        public void SetTarget()
        {
            // Clears the mark on panels 6–11 and then marks target + 6; target 2 marks status[8].
            for (var i = 6; i < 12; i++)
            {
                status[i].GetComponent<StatusControl>().OffTarget();
            }
            status[target + 6].GetComponent<StatusControl>().OnTarget();

            m_battleController.SetInputTarget(target);
        }

        // ターゲットを指示する
        public void ViewTarget(int p2e, int e2p)
        {
            // Clears all twelve panels and resets their battle cursor to -1; e2p indexes a panel
            // directly, while p2e is offset by 6.
            for (var i = 0; i < 12; i++)
            {
                status[i].GetComponent<StatusControl>().OffTarget();
                status[i].GetComponent<StatusControl>().SetBattleCursor(-1);
            }
            status[e2p].GetComponent<StatusControl>().OnTarget();
            status[p2e + 6].GetComponent<StatusControl>().OnTarget();
        }

        // ボタンを操作不能にする
        public void ButtonInteractive(bool sw)
        {
            foreach (var b in buttons)
            {
                b.GetComponent<Button>().interactable = sw;
            }

            foreach (var u in status)
            {
                // Status panels are switched together with the menu buttons.
                u.GetComponent<StatusControl>().ButtonInteractive(sw);
            }

            // 初心者フラグで作戦コマンドをサーチャーメニューへ移動。
            if (GameDatas.Instance.userData.gameData.difficulty > 1 && GameDatas.debugLevel == 0)
            {
                buttons[0].SetActive(false);
            }

            // 禁酒の場合は酒を飲めない
            if (GameDatas.Instance.userData.gameData.atheist)
            {
                // Button 6 is hidden whenever the atheist flag is set, even after Show.
                buttons[6].SetActive(false);
            }
        }

        // バトルに入る
        public void Encount()
        {
            Hide();
        }

        public void OnExit(coreButtonEventData b)
        {
            // Closes the unit viewer only when it exists and is shown.
            if(unitViewer && unitViewer.GetComponent<UnitViewerControl>().isShow)
            {
                unitViewer.GetComponent<UnitViewerControl>().HidePanel();
            }

        }

        // 勝利後のスキップ用
        public void WinSkip(coreButtonEventData b)
        {
            ButtonInteractive(false);
            commandMode = 0;
            HideButtonHelp();
            ClickSound();

            // The win skip is recorded in the game data as well as in commandMode 0.
            GameDatas.Instance.userData.gameData.SetWinSkip();
        }

        // コマンド---
        // 撤退
        public void Escape(coreButtonEventData b)
        {
            ButtonInteractive(false);
            commandMode = 1;
            HideButtonHelp();
            ClickSound();
        }

        // 情報
        public void Information(coreButtonEventData b)
        {
            ButtonInteractive(false);
            commandMode = 2;
            HideButtonHelp();
            ClickSound();
        }

        // 特殊効果設定
        public void SkillEnemy(coreButtonEventData b)
        {
            // Repeated clicks do nothing while endTacticsShow is already true.
            if (!m_battleController.endTacticsShow)
            {
                ButtonInteractive(false);
                // コントローラーに対してモーダルを表示していいよシグナル
                m_battleController.endTacticsShow = true;
                commandMode = 7;
                CoreModalControl.Instance.activeModal("CanvasTactics");
                HideButtonHelp();
                ClickSound();
            }
        }

        // 特殊効果設定
        public void SkillSet(coreButtonEventData b)
        {
            ButtonInteractive(false);
            HideButtonHelp();
            GameObject _modal = CoreModalControl.Instance.GetModal("Operation");
            // If the Operation modal is missing, the buttons stay disabled and commandMode is left
            // unchanged.
            if (_modal != null)
            {
                // The operation view is filled from bc.battleDivision[0] before the modal opens.
                _modal.GetComponent<OperationControl>().SetDraw(bc.battleDivision[0]);
                CoreModalControl.Instance.activeModal(_modal);
                commandMode = 3;
                ClickSound();
            }
        }

        // 戦闘開始
        public void BattleStart(coreButtonEventData b)
        {
            m_battleController.inputMode = false;
            m_battleController.InputLock();

            // bc.unLockFlag is cleared together with the controller's input lock.
            bc.unLockFlag = false;
            ButtonInteractive(false);
            commandMode = 4;
            HideButtonHelp();
            ClickSound();
        }

        // コマンドを決めたら自軍師団の作戦選択に移行する
        public void TacticsPlayer(coreButtonEventData b)
        {
            ButtonInteractive(false);
            commandMode = 5;
            // Only tactics help 0 is closed, and the cancel sound plays instead of the click.
            HideTacticsHelp(0);
            CancelSound();
        }

        public void ShowTacticsHelp(int i)
        {
            TacticsDataSet _dt = GameDatas.Instance.userData.tacticsDatas[bc.battleDivision[i].tactics.index];
            // cost / 100 is integer division, so a cost of 250 shows "Lv.2".
            string _text = "Lv." + (_dt.cost/100).ToString() + _dt.name + "\n";
            // Semicolons in the comment become line breaks.
            _text += _dt.comment.Replace(';', '\n');
            tacticsHelp[i].transform.Find("Text").GetComponent<Text>().text = _text;
            tacticsHelp[i].SetActive(true);
        }

        public void HideTacticsHelp(int i)
        {
            tacticsHelp[i].SetActive(false);
        }

        public void ShowButtonHelp(string text)
        {
            // カーソル位置
            Vector3 _pos = Input.mousePosition;//ここだとスティック移動には対応できていない
            // ボタンやめてhelp作る。
            helpView = Instantiate(buttonHelp);
            helpView.transform.SetParent(this.transform);
            // USB接続時に画面解像度がおかしくなって激怒
            // なので、
            _pos.x = (_pos.x - 640.0f) / 10.0f;
            // The divide and multiply by 10 cancel apart from float rounding, so x ends up as
            // mouse x minus 640; mouse x 900 gives 260, and y is fixed at 50.
            _pos.x = _pos.x * 10.0f;
            _pos.y = 50.0f;
            helpView.transform.GetComponent<RectTransform>().anchoredPosition = (Vector2)_pos;
            // ヘルプ内容
            helpView.transform.Find("Text").GetComponent<Text>().text = text;
        }

        public void HideButtonHelp()
        {
            // ボタンやめてhelp作る。既にあったら消す
            if (helpView)
            {
                Destroy(helpView);
            }
        }

        // サウンド関連
        public void ClickSound()
        {
            if(click != null)
            {
                // Nothing plays when no clip is assigned.
                CoreSystem.SoundManager5.Instance.PlaySystem(string.Empty, click, 0.0f);
            }
        }

        private void CancelSound()
        {
            if (cancel != null)
            {
                CoreSystem.SoundManager5.Instance.PlaySystem(string.Empty, cancel, 0.0f);
            }
        }

        // 敵軍の作戦選択を無くすならいらない
        public void TacticsEnemy(coreButtonEventData b)
        {


        }

        #region コントロールメソッドとメソッドの対応づけするところ
        //使用するBasicComponetBaseを初期化代入などしている場合に、折衷的に使用するオーバーライド用のメソッド
        public override void ResetControlComponents() { }
        //使用するBasicComponetBaseを初期化代入などしている場合に、折衷的に使用するオーバーライド用のメソッド
        public override void SetControlComponents() { }
        #endregion
    }
}

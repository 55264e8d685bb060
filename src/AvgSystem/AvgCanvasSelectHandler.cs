/*
 * Shows up to seven choice buttons over a dimmed back panel, animates them in and out with
 * DOTween, and hands the chosen index to avgDataModel. A caller clears the buttons with
 * selectReset, fills labels with selectSet, then shows them with selectShow or OnOpen; a button
 * counts as in use only if its Text is enabled. onSelected stores the index in selectNum and
 * restores the modal. OnClose runs HideMotion, which passes selectNum to avgDataModel.onSelected
 * after the animation and resets it to -1. While the choices are shown, OnKeyUpdate turns system
 * buttons into clicks on the back panel's buttons.
 */
using CoreSystem;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace AvgSystem {

    //------CanvasSelectHandler------
    public class AvgCanvasSelectHandler : ControlBase
    {
        /// <summary>
        /// Filled from Panel/selectButton0 to Panel/selectButton6. The loops here run over indexes
        /// 0 to 6, so at least seven entries are needed.
        /// </summary>
        [SerializeField]
        GameObject[] selectButton = new GameObject[7];

        [SerializeField]
        [CheckComponent("BackPanel")]
        GameObject m_BackPanel;

        public AvgDataModel avgDataModel; //継承元モデル
        [SerializeField]
        private string _helpImage = string.Empty;

        /// <summary>
        /// Index of the clicked choice; -1 until a click, and again after HideMotion reports it.
        /// </summary>
        int selectNum = -1;

        void Awake()
        {
            m_BackPanel.SetActive(false);
        }

        // ------ 初回起動 ------

        public override void ResetControlComponents()
        {
            for (int i = 0; i < 7; i++)
            {
                selectButton[i] = null;
            }
            SetControlComponents();
        }

        public override void SetControlComponents()
        {
            for (int i = 0; i < 7; i++)
            {
                selectButton[i] = CheckGameObjects(selectButton[i], "Panel/selectButton" + i);
            }
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 表示ラベルのリセット
        /// </summary>
        public void selectReset()
        {
            for (int i = 0; i < 7; i++)
            {
                Text tx = selectButton[i].transform.Find("Text").GetComponent<Text>();
                // Disabling the Text is what marks a slot as unused for ShowMotion and HideMotion.
                tx.text = "";
                tx.enabled = false;
                selectButton[i].SetActive(false);
            }
        }

        /// <summary>
        /// ラベルの設定
        /// </summary>
        public void selectSet(int j, string tx)
        {
            Text tex = selectButton[j].transform.Find("Text").GetComponent<Text>();
            tex.text = tx;
            // Enabling the Text marks this slot as a choice to show; j must be within 0 to 6.
            tex.enabled = true;
        }

        /// <summary>
        /// 選択肢を表示する
        /// </summary>
        public void selectShow(bool en)
        {

            this.gameObject.SetActive(true);
            if (en)
            {
                // The animated path unlocks input and ends the modal event when it is done. The
                // other path only parks the object at (0, 720) with every button hidden.
                base.StartCoroutine(ShowMotion());
            }
            else
            {
                this.transform.localPosition = new Vector3(0, 720, 0);
                for (int i = 0; i < 7; i++)
                {
                    selectButton[i].SetActive(false);
                }
            }
        }

        // 選択肢をクリックした
        public void onSelected(int n)
        {
            selectNum = n;
            CoreModalControl.Instance.restorModal(this.gameObject);
        }

        /// <summary>
        /// 下選択肢から戻ってきた時の処理
        /// </summary>
        public void onSelectedBack()
        {
            int cnt = 0;
            // Stops at the first button whose Toggle is on and gives it focus through
            // CoreModalControl.
            for (cnt = 0; cnt < selectButton.Length && !selectButton[cnt].GetComponent<Toggle>().isOn; cnt++)
            {
            }
            CoreModalControl.Instance.SetSelect(selectButton[cnt]);
        }
        
        /// <summary>
        /// 選ばれたオブジェクトを返す
        /// </summary>
        public GameObject GetSelectedBack()
        {
            int cnt = 0;
            for (cnt = 0; cnt < selectButton.Length && !selectButton[cnt].GetComponent<Toggle>().isOn; cnt++)
            {
            }
            return selectButton[cnt];
        }
        
        /// <summary>
        /// 選択肢を非表示にする
        /// </summary>
        public void selectHide(int en)
        {
            base.StartCoroutine(HideMotion(en));
        }

        IEnumerator ShowMotion()
        {
            isShow = true;
            m_BackPanel.SetActive(true);
            m_BackPanel.transform.localPosition = new Vector3(0, 0, 0);
            CoreModalControl.Instance.setLock(false);
            // The back panel starts fully transparent and fades to half alpha over 0.5 seconds.
            m_BackPanel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            m_BackPanel.GetComponent<Image>().DOFade(0.5f, 0.5f).SetEase(Ease.Linear);
            int cnt = 0;
            
            GameObject sf = null;
            for (int i = 0; i < 7; i++)
            {
                
                // Only slots with enabled Text appear. Each one scales in from zero width,
                // starting 0.1 seconds after the one before, and the first one shown becomes sf,
                // which gets focus.
                if (selectButton[i].transform.Find("Text").GetComponent<Text>().enabled)
                {
                    selectButton[i].SetActive(true);
                    selectButton[i].transform.localScale = new Vector3(0, 1, 1);
                    selectButton[i].transform.DOScale(1, 0.3f).SetDelay(0.1f * cnt).SetEase(Ease.OutCubic);
                    cnt++;
                    if(sf == null) {
                        sf = selectButton[i];
                    }
                }
                else
                {
                    selectButton[i].SetActive(false);
                }
            }
            // Waits until the last button's scale is done. With three choices the delays are 0,
            // 0.1 and 0.2 and each tween runs 0.3, so the last ends at 0.5 and the wait is 0.6.
            yield return new WaitForSeconds(0.3f + 0.1f * cnt);
            
            OnUnlockInputFirst(sf);
            EndModelEvent();
        }


        IEnumerator HideMotion(int en)
        {
            CoreModalControl.Instance.setLock(false);
            CoreModalControl.Instance.ResetFocus();
            // Unlike ShowMotion, these durations and delays are multiplied by AnimationSpeed.
            m_BackPanel.GetComponent<Image>().DOFade(0f, 0.5f*UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
            for (int i = 0; i < 7; i++)
            {
                if (selectButton[i].transform.Find("Text").GetComponent<Text>().enabled)
                {
                    // The chosen button shrinks after a 0.5 delay over 0.3, and the others shrink
                    // at once over 0.2, each time multiplied by AnimationSpeed. With en at -1, all
                    // of them shrink the fast way.
                    if (i == en)
                    {
                        selectButton[i].SetActive(true);
                        selectButton[i].transform.localScale = new Vector3(1, 1, 1);
                        selectButton[i].transform.DOScaleX(0, 0.3f*UIMod.Settings.Instance.Common.AnimationSpeed).SetDelay(0.5f*UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
                    }else{
                        selectButton[i].SetActive(true);
                        selectButton[i].transform.localScale = new Vector3(1, 1, 1);
                        selectButton[i].transform.DOScaleX(0, 0.2f*UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.OutCubic);
                    }
                }
            }
            // The 1-second wait, times AnimationSpeed, covers the chosen button's 0.5 delay plus
            // its 0.3 shrink, so the result is reported only after all the tweens end.
            yield return new WaitForSeconds(1f*UIMod.Settings.Instance.Common.AnimationSpeed);
            // selectNum is read here rather than en, and is then cleared, so a later hide without
            // a new click reports -1.
            avgDataModel.onSelected(selectNum);
            selectNum = -1;
            m_BackPanel.SetActive(false);
            m_BackPanel.transform.localPosition = new Vector3(-1280, 720, 0);
            isShow = false;
            OnUnlockInput();
            EndModelEvent();
        }
        
        public override void OnOpen()
        {
            // When the choices are already shown, only input is unlocked and the modal event
            // ended, without replaying the animation.
            if(!this.isShow) {
                StartCoroutine(ShowMotion());
            }else {
                OnUnlockInput();
                EndModelEvent();
            }
        }

        public override void OnClose()
        {
            StartCoroutine(HideMotion(selectNum));
        }

        public override void OnKeyUpdate()
        {
            CoreModalControl.GetPointerEventData();
            // Each branch checks one input and returns on the first match, so one action runs per
            // frame. A wheel turn up also clicks the LogButton.
            if (Input.GetButtonDown("HomeMode") || Input.GetAxisRaw("Mouse ScrollWheel") > 0) {
                CoreModalControl.ExecuteEventClick("BackPanel/SystemButton/LogButton");
                return;
            }
            if (Input.GetButtonDown("SaveMode")) {
                CoreModalControl.ExecuteEventClick("BackPanel/SystemButton/SaveButton");
                return;
            }
            if (Input.GetButtonDown("LoadMode")) {
                CoreModalControl.ExecuteEventClick("BackPanel/SystemButton/LoadButton");
                return;
            }
            if (Input.GetButtonDown("QuickSaveMode")) {
                CoreModalControl.ExecuteEventClick("BackPanel/SystemButton/QSaveButton");
                return;
            }
            if (Input.GetButtonDown("QuickLoadMode")) {
                CoreModalControl.ExecuteEventClick("BackPanel/SystemButton/QLoadButton");
                return;
            }
            if (Input.GetButtonDown("ConfigMode")) {
                CoreModalControl.ExecuteEventClick("BackPanel/SystemButton/OptionButton");
                return;
            }
            // Task only moves focus to the Save button rather than clicking it.
            if (Input.GetButtonDown("Task")) {
                CoreModalControl.SetfocusActiveSelect("BackPanel/SystemButton/SaveButton");
                return;
            }
            if (Input.GetButtonDown("HelpMode")) {
                CoreModalControl.ExecuteEventClick("uiInfo_bt_sque");
                return;
            }
        }

        public override void OnRightClick()
        {
            
        }

        public override void OnClick()
        {
            
        }


        public override void OnAddModal()
        {
            
        }
        
        public void OnHelpManuScene(coreButtonEventData ev) {
            // Does nothing when no help image name is set or no HelpScene modal is found.
            // Otherwise it passes the name to HelpControl before activating that modal.
            if(!string.IsNullOrEmpty(_helpImage)) {
                GameObject g = CoreModalControl.Instance.GetModal("HelpScene");
                if(g != null) {
                    g.GetComponent<HelpControl>().SetData(_helpImage);
                    CoreModalControl.Instance.activeModal(g);
                }
            }
        }
    }
}

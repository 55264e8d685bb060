/*
 * Drives a modal save/load screen: it tracks the chosen mode, the selected slot button and the
 * current page, turns a button index plus the page into a save number, and asks for confirmation
 * through queued dialogs before saving, loading or deleting through GameDatas. Each slot action
 * records the slot in m_targetNumber, copies it into m_isProcessNumber, then queues a yes/no
 * dialog whose yes branch queues a second dialog; the actual write, load or delete runs in that
 * second dialog's callback. The static _enableLoading flag is raised between those two dialogs,
 * and OnOpen does not unlock input while it is set. Quick save and quick load skip the page math
 * and use slot 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using CoreSystem;

public class SaveLoadControl : ControlBase {
    public enum ModeType {
        Save = 0,
        Load = 1
    }
    /// <summary>
    /// Set only through setMode; OnSaveLoad and OnSaveLoadSkip branch on it to decide whether the
    /// chosen slot is written or read.
    /// </summary>
    private ModeType m_mode;

    public ModeType mode {
        get {
            return this.m_mode;
        }
    }
    /// <summary>
    /// Button index of the selected slot on the current page, not a save number. Index 0 is the
    /// quick save slot, and -1 means no button is selected, which OnOpen checks before focusing
    /// pageButtons. OnAddModal replaces the initial 1 with the value from GetSaveTarget(10).
    /// </summary>
    private int m_targetNumber = 1;

    [SerializeField]
    private SaveLoadView m_ViewBase;

    [SerializeField, CheckComponent("Panel/ButtonPanel/ButtonH")]
    private Button m_HomeButtom;

    /// <summary>
    /// Indexed by save number from GetSaveNumber. A null entry is treated as an empty slot: it
    /// blocks loading and selects the plain save prompt instead of the overwrite prompt.
    /// </summary>
    private GameDatas.SaveLoadAttach[] dataList {
        get {
            return GameDatas.Instance.savedataList;
        }
    }

    /// <summary>
    /// Static, so the value is shared by every instance. Start and the first-show branch of OnOpen
    /// reset it to false.
    /// </summary>
    private static bool _enableLoading = false;
    public static bool enableLoading {
        get {
            return _enableLoading;
        }
    }
    /// <summary>
    /// Slot captured when an operation starts, so dialog callbacks that run later act on that slot
    /// even if the selection changes meanwhile. Stays -1 until the first save, load or delete.
    /// </summary>
    private int m_isProcessNumber = -1;

    /// <summary>
    /// Positive indices are offset by ten per page: page 2, button 3 gives 23. Zero (quick save)
    /// and negative values pass through unchanged. The page is read at call time, so a callback
    /// that calls this after the page changed gets the new page's number.
    /// </summary>
    public int GetSaveNumber(int n) {
        if (n > 0) {
            return GameDatas.Instance.systemData.currentUserPage * 10 + n;
        }

        return n;
    }

    public void SetHomeButton(bool b){
        m_HomeButtom.interactable = b;
    }

    /// <summary>
    /// Registering with CoreModalControl here is what lets Show later activate this object as a
    /// modal.
    /// </summary>
    void Start() {
        _enableLoading = false;
        CoreModalControl.Instance.addModal(gameObject);
        return;
    }

    void Update() {
    }

    /// <summary>
    /// Show calls this before activating the modal, so the view is initialised for the mode before
    /// OnOpen draws it.
    /// </summary>
    public void setMode(ModeType md) {
        m_mode = md;
        m_ViewBase.SetSnapEnable(true);
        m_ViewBase.SetInit(m_mode);
    }



    /// <summary>
    /// 表示
    /// </summary>
    public void Show(ModeType md) {
        setMode(md);
        CoreModalControl.Instance.activeModal(gameObject);
    }

    public override void OnOpen() {
        // Redraws the slots, moves the view to the stored page, then points the exec button and
        // info panel at the selected slot's save number.
        m_ViewBase.DrawUpdate();

        int t = GameDatas.Instance.systemData.currentUserPage;
        m_ViewBase.OnPageMove(t);

        m_ViewBase.SetExecButtom(GetSaveNumber(m_targetNumber), GetSaveNumber(m_targetNumber));
        m_ViewBase.SetInfoPanel(GetSaveNumber(m_targetNumber));

        // If the screen is already shown, input is unlocked at once, unless an operation is
        // pending. Otherwise the open and wait cues play first, and input is unlocked in their
        // completion callback. Both paths focus the selected page button when there is one, and
        // both end with EndModelEvent.
        if (isShow) {
            if (!_enableLoading) {
                if (m_targetNumber != -1) {
                    this.OnUnlockInputFirst(m_ViewBase.pageButtons[m_targetNumber]);
                } else {
                    this.OnUnlockInput();
                }
            }
            EndModelEvent();
        } else {
            _enableLoading = false;
            // Setting isShow here means a later OnOpen without an OnClose takes the immediate
            // branch instead of replaying the open animation.
            isShow = true;
            m_ViewBase.ResetCue();
            m_ViewBase.AddCue("open");
            m_ViewBase.AddCue("wait");
            m_ViewBase.ExecCue(() =>
            {
                if (m_targetNumber != -1)
                {
                    OnUnlockInputFirst(m_ViewBase.pageButtons[m_targetNumber]);
                }
                else
                {
                    OnUnlockInputFirst();
                }

                EndModelEvent();
            });
        }
    }

    /// <summary>
    /// 従来窓の復帰要求
    /// </summary>
    public void Hide() {
        CoreModalControl.Instance.restorModal();
    }

    public override void OnClose() {
        // Clearing isShow makes the next OnOpen replay the open cues. The panel is deactivated
        // only after the close and wait cues finish.
        isShow = false;
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue(() =>
        {
            m_ViewBase.SetPanelActive(false);
            EndModelEvent();
        });
    }


    private void OnCloseEnd() {
        m_ViewBase.SetPanelActive(false);
    }

    public void OnDeletSaveLoad(coreButtonEventData ev)
    {
        // The slot is selected and recorded before the drag and button checks, so a drag or a
        // right click still moves the selection.
        OnSelected(ev);
        m_isProcessNumber = m_targetNumber;

        // Only a left click that is not part of a drag opens the delete confirmation.
        if (ev.eventData.dragging)
            return;
        if (ev.eventData.button != PointerEventData.InputButton.Left)
            return;

        dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_clear"), (b) =>
        {
            if (b)
            {
                // Raised after the user confirms and kept up until the acknowledgement dialog's
                // callback has deleted the data.
                _enableLoading = true;

                dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_cleared"), (a) =>
                {
                    // The save number is recomputed here from the current page. Deleting the
                    // stored data and nulling the list entry makes the slot read as empty
                    // everywhere dataList is checked.
                    GameDatas.Instance.deleteSaveUserDatas(GetSaveNumber(m_isProcessNumber));
                    GameDatas.Instance.savedataList[GetSaveNumber(m_isProcessNumber)] = null;
                    _enableLoading = false;
                });
            }
        }, DialogControl.Mode.YesNo);
    }

    /// <summary>
    /// 削除コールバック
    /// </summary>
    /// <param name="b">Boolean.</param>
    public void DeletSaveCallbackExec(bool b) {

        // Ignores b. Deletes the recorded slot's data, empties its list entry, then redraws so the
        // slot shows as empty.
        GameDatas.Instance.deleteSaveUserDatas(GetSaveNumber(m_isProcessNumber));
        GameDatas.Instance.savedataList[GetSaveNumber(m_isProcessNumber)] = null;
        m_ViewBase.DrawUpdate();
    }

    /// <summary>
    /// ボタンを選択
    /// </summary>
    /// <param name="n">ボタン番号</param>
    public void OnSelected(int n) {
        // The exec button receives both the raw button index and the page-adjusted save number;
        // the info panel gets only the save number.
        m_targetNumber = n;
        m_ViewBase.SetExecButtom(m_targetNumber, GetSaveNumber(m_targetNumber));
        m_ViewBase.SetInfoPanel(GetSaveNumber(m_targetNumber));
    }


    public void OnSelected(coreButtonEventData ev) {
        // Same as OnSelected(int), taking the index from the clicked button's event data.
        m_targetNumber = ev.buttonIndex;
        m_ViewBase.SetExecButtom(m_targetNumber, GetSaveNumber(m_targetNumber));
        m_ViewBase.SetInfoPanel(GetSaveNumber(m_targetNumber));
    }


    /// <summary>
    /// 保存ロードの実行
    /// </summary>
    public void OnSaveLoad(coreButtonEventData ev) {
        // Selecting through the event first means the clicked slot, not any earlier selection, is
        // the one processed.
        OnSelected(ev);

        m_isProcessNumber = m_targetNumber;
        switch (m_mode) {
            case ModeType.Save:

                // Saving needs a non-zero index, so the quick save slot is never written here. The
                // save number must also be at most 100: page 9 button 5 gives 95 and is allowed,
                // while page 10 button 1 gives 101 and is refused with no dialog.
                if (m_isProcessNumber != 0 && GetSaveNumber(m_isProcessNumber) <= 100) 
                {

                    string str = TextResource.Get("system_saveload", "dialog_save");
                    // An existing entry switches the prompt to the overwrite text.
                    if (dataList[GetSaveNumber(m_isProcessNumber)] != null){
                        str = TextResource.Get("system_saveload", "dialog_overright");
                    }

                    dialogcontrol.QueueDialog(str, (b) =>
                    {
                        if (b)
                        {
                            _enableLoading = true;
                            dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quicksaved"), userSaveExecCallback);
                        }
                    }, DialogControl.Mode.YesNo);
                }
                break;
            case ModeType.Load:
                // An empty slot queues no dialog at all, so nothing happens when it is chosen for
                // loading.
                if (dataList[GetSaveNumber(m_isProcessNumber)] != null)
                {
                    dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_load"), (b) =>
                    {
                        if (b)
                        {
                            _enableLoading = true;
                            dialogcontrol.QueueDialog(TextResource.Get("system_saveload","dialog_quickloaded"), userLoadExecCallback);
                        }
                    }, DialogControl.Mode.YesNo);
                }
                break;
        }
    }

    /// <summary>
    /// 保存ロードの実行、ダイアログスキップ
    /// </summary>
    public void OnSaveLoadSkip(coreButtonEventData ev) {

        // Uses whatever m_targetNumber already holds; ev is not read. The yes/no step is skipped,
        // but the acknowledgement dialog still runs and its callback does the work.
        m_isProcessNumber = m_targetNumber;
        switch (m_mode) {
            case ModeType.Save:
                // This compares the page-adjusted save number against 100, as OnSaveLoad does.
                if (m_isProcessNumber != 0 && GetSaveNumber(m_isProcessNumber) <= 100) {
                    // セーブ
                    dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quicksaved"), userSaveExecCallback);
                }
                break;
            case ModeType.Load:
                if (dataList[GetSaveNumber(m_isProcessNumber)] != null)
                {
                    dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quickloaded"), userLoadExecCallback);
                }
                break;
        }
    }



    /// <summary>
    /// The dialog result is not read; the recorded slot is loaded through GameDatas.
    /// </summary>
    public void userLoadExecCallback(bool b)
    {
        GameDatas.Instance.loadProcess(GetSaveNumber(m_isProcessNumber));
    }

    public void userSaveExecCallback(bool b)
    {
        // The flag is cleared before writing. The slot's data is then saved with the view's shot,
        // the slot is passed to saveloadUserCheckAdd, and the system data is saved last.
        _enableLoading = false;

        GameDatas.Instance.saveUserDatas(GetSaveNumber(m_isProcessNumber), m_ViewBase.shot);
        GameDatas.Instance.saveloadUserCheckAdd(GetSaveNumber(m_isProcessNumber));
        GameDatas.Instance.saveSystemDatas();
    }

    /// <summary>
    /// クイックセーブの実行
    /// </summary>
    public void OnQuickSaveCall() {
        // Both overloads request the screen snapshot; obj is handed only to the yes/no dialog.
        StartCoroutine(OnQuickSaveShow(true, null));
    }

    public void OnQuickSaveCall(GameObject obj) {
        StartCoroutine(OnQuickSaveShow(true, obj));
    }

    private IEnumerator OnQuickSaveShow(bool sp, GameObject obj) {

        // Waits for the view's snapScreen coroutine to finish before any dialog is queued.
        if (sp){
        // 現在画面をスナップ
            yield return StartCoroutine(m_ViewBase.snapScreen());
        }

        // The quick-save option decides whether a yes/no confirmation comes before the
        // acknowledgement dialog.
        if (GameDatas.Instance.optoinData.defaultOption.quickSaveDialog)
        {
            dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quicksave"), (b) =>
            {
                if (b)
                {
                    dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quicksaved"), OnQuickSaveShowCallbackExec);
                }
            }, DialogControl.Mode.YesNo, obj);
        }
        else
        {
            dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quicksaved"), OnQuickSaveShowCallbackExec);
        }
    }

    public void OnQuickSaveShowCallbackExec(bool b) {
        // Quick save always writes slot 0, regardless of the current page, with the same three
        // steps as userSaveExecCallback.
        GameDatas.Instance.saveUserDatas(0, m_ViewBase.shot);
        GameDatas.Instance.saveloadUserCheckAdd(0);
        GameDatas.Instance.saveSystemDatas();
    }

    public void OnQuickLoad(coreButtonEventData ev) {
        OnQuickLoadCall();
    }

    public bool OnQuickLoadCall() {
        return OnQuickLoadCall(null);
    }

    public bool OnQuickLoadCall(GameObject obj) {
        // セーブデータがあるか
        if (dataList[0] == null) {
            return false;
        }
        if (GameDatas.Instance.optoinData.defaultOption.quickLoadDialog)
        {
            dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quickload"), (b) =>
            {
                if (b)
                {
                    dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quickloaded"), OnQuickLoadCallback);
                }
            }, DialogControl.Mode.YesNo, obj);
        }
        else
        {
            // With the confirmation option off, obj is not used.
            dialogcontrol.QueueDialog(TextResource.Get("system_saveload", "dialog_quickloaded"), OnQuickLoadCallback);
        }
        return true;
    }


    public IEnumerator OnQuickLoadCallback() {
        // Defers loading slot 0 until the current frame has finished rendering.
        yield return new WaitForEndOfFrame();
        GameDatas.Instance.loadProcess(0);
    }

    public void OnQuickLoadCallback(bool b) {
        // Only a true dialog result loads slot 0.
        if (false==b) {
            return;
        }

        GameDatas.Instance.loadProcess(0);
    }



    public void OnPageMove(int n) {

        // Pages wrap within 0 to 10: -1 becomes 10 and 11 becomes 0. The page is stored in
        // systemData so GetSaveNumber uses it, then the view, exec button and info panel are
        // refreshed.
        if(n<0) {
            n = 10;
        }
        if ( n>10) {
            n = 0;
        }

        GameDatas.Instance.systemData.currentUserPage = n;
        m_ViewBase.OnPageMove(GameDatas.Instance.systemData.currentUserPage);
        m_ViewBase.SetExecButtom(GetSaveNumber(m_targetNumber), GetSaveNumber(m_targetNumber));
        m_ViewBase.SetInfoPanel(GetSaveNumber(m_targetNumber));
    }



    public void OnPageMoveCount(int n) {

        // Relative move from the stored page: page 10 plus 1 gives 11, which wraps to 0; page 0
        // minus 1 gives 10. OnPageMove repeats the same wrap on the already valid value.
        n = GameDatas.Instance.systemData.currentUserPage + n;

        if (n < 0) {
            n = 10;
        }
        if (n > 10) {
            n = 0;
        }

        OnPageMove(n);

    }

    public void OnTitleGobback() {
        // Returns to the title only after the user answers yes.
        dialogcontrol.QueueDialog(TextResource.Get("system_system","dialog_title"), (b) =>
        {
            if (b)
            {
                RootManagers.RootManager.OnReturnTitle();
            }
        }, DialogControl.Mode.YesNo);
    }


    public void onQuit() {
        Application.Quit();
    }

    public override void OnKeyUpdate() {
        // The else-if chain fires at most one action per frame. Each key clicks a named UI button,
        // so keyboard input runs the same handlers as the mouse. Cancel, SaveMode and LoadMode all
        // click ButtonR; wheel up clicks the "<<-" tab and wheel down the "->>" tab.
        if (Input.GetButtonDown("PageSubmit")) {
            CoreModalControl.ExecuteEventClick("Panel/ButtonPanel/ButtonExec");
        } else if (Input.GetButtonDown("ResetMode")) {
            CoreModalControl.ExecuteEventClick("Panel/ButtonPanel/ButtonDel");
        } else if (Input.GetButtonDown("Cancel")) {
            CoreModalControl.ExecuteEventClick("Panel/ButtonPanel/ButtonR");
        } else if (Input.GetButtonDown("SaveMode")) {
            CoreModalControl.ExecuteEventClick("Panel/ButtonPanel/ButtonR");
        } else if (Input.GetButtonDown("LoadMode")) {
            CoreModalControl.ExecuteEventClick("Panel/ButtonPanel/ButtonR");
        } else if (Input.GetAxisRaw("Mouse ScrollWheel") > 0f) {
            CoreModalControl.ExecuteEventClick("Panel/ButtonPanel/Tab/<<-");
        } else if (Input.GetAxisRaw("Mouse ScrollWheel") < 0f) {
            CoreModalControl.ExecuteEventClick("Panel/ButtonPanel/Tab/->>");
        }
    }

    public override void OnRightClick() {
        // A right click triggers the same ButtonR as Cancel.
        CoreModalControl.ExecuteEventClick("Panel/ButtonPanel/ButtonR");
    }

    public override void OnClick() {
    }

    public override void OnAddModal() {
        // Sets the initial selection whenever this screen is added as a modal, before OnOpen reads
        // it.
        m_targetNumber = GameDatas.Instance.systemData.GetSaveTarget(10);
    }
}

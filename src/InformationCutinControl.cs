/*
 * Shows queued information cut-ins one at a time. QueueInfo adds an entry to a queue kept in the
 * user data and sets isDialog; each entry holds text, a log line and a class name. LateUpdate
 * takes the next entry when the modal manager is on standby, no loading is running and nothing is
 * showing. ShowDialog then picks the view whose Token equals the entry's class name and activates
 * this control as a modal. OnOpen writes the log line and runs the view's "open" and "wait" cues.
 * It then moves the stage off screen and restores the modal, passing whether more entries wait.
 */
using CoreSystem;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InformationCutinControl : ControlBase
{

    [SerializeField]
    [SetComponent("Stage")]
    private RectTransform _Stage;

    [SerializeField]
    private List<ViewBase> _cutins;

    private ViewBase _ViewBase;

    public static bool Quiting = false;

    /// <summary>
    /// The queue is read through the user data each time, not stored on this object.
    /// </summary>
    private static Queue<CutinQueueData> DialogQueue
    {
        get
        {
            return GameDatas.Instance.userData.DialogQueue;
        }
    }

    [System.Serializable]
    public class CutinQueueData
    {
        public string text;
        public string log;
        public string className;
        public CutinQueueData(string t, string l, string c)
        {
            text = t;
            log = l;
            className = c;
        }
    }

    public override void ResetControlComponents()
    {
        // The cut-in views are the ViewBase components found on the stage object itself.
        var hoge = _Stage.GetComponents<ViewBase>();
        _cutins = new List<ViewBase>(hoge);
    }

    public override void SetControlComponents()
    {
        var hoge = _Stage.GetComponents<ViewBase>();
        _cutins = new List<ViewBase>(hoge);
    }

    public CutinQueueData execQueue;

    void Awake()
    {
        isShow = false;
        isDialog = false;
    }

    public override void OnAddModal()
    {

    }

    void OnDestroy()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        execQueue = null;
        isDialog = false;
        CoreModalControl.Instance.addModal(this.gameObject);
    }

    public bool CheckDialog()
    {
        // True while an entry is waiting or a cut-in is on screen.
        return DialogQueue.Count > 0 || isShow;
    }

    public static bool isDialog = false;

    public static void QueueInfo(string t,string l,string c)
    {
        // Set on every enqueue and cleared by ClearQueue; LateUpdate dequeues only while it is
        // set.
        isDialog = true;
        DialogQueue.Enqueue(new CutinQueueData(t,l,c));
    }

    public static void ClearQueue()
    {
        DialogQueue.Clear();
        isDialog = false;
    }

    public void ShowDialog(CutinQueueData eq)
    {
        execQueue = eq;
        _ViewBase = _cutins.Find((ViewBase a) =>
        {

            // The class name in the entry selects the view, for example "cut1" for the view whose
            // token is cut1.
            return a.Token == execQueue.className;
        });

        if (_ViewBase != null)
            CoreModalControl.Instance.activeModal(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void LateUpdate()
    {
        // isShow blocks a second dequeue while one entry is still on screen; it is set before
        // ShowDialog runs.
        if (DialogQueue.Count > 0 && isDialog && !SaveLoadControl.enableLoading && CoreModalControl.Instance.IsStandby == true && isShow == false)
        {
            isShow = true;
            CutinQueueData eq = DialogQueue.Dequeue();
            ShowDialog(eq);
        }
    }

    public override void OnOpen()
    {
        isShow = true;
        if (!string.IsNullOrEmpty(execQueue.log))
            _userData.activeLogControl.AddActiveLog(execQueue.log);
        _Stage.anchoredPosition = Vector2.zero;

        _ViewBase.ResetCue();
        // The entry text is appended after "open,", so its comma-separated fields become the
        // view's cue arguments; for example, text "Hello,2,se" gives the cue "open,Hello,2,se".
        _ViewBase.AddCue("open," + execQueue.text);
        _ViewBase.AddCue("wait");
        _ViewBase.ExecCue(() =>
        {
            execQueue = null;
            // Moving the stage to y -1000 parks it out of view until the next entry sets it back
            // to zero.
            _Stage.anchoredPosition = new Vector2(0, -1000);
            // The second argument tells the modal manager whether the queue still holds entries.
            CoreModalControl.Instance.restorModal(this.gameObject, DialogQueue.Count > 0);


            EndModelEvent();
        });
    }

    public override void OnClose()
    {
        isShow = false;

        EndModelEvent();
    }

    public override void OnKeyUpdate()
    {
    }

    public override void OnRightClick()
    {


    }

    public override void OnClick()
    {


    }


}

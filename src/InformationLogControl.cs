/*
 * Keeps a scrolling stack of short log lines. QueueDialog queues text. Update shows at most one
 * queued line per frame while startCue is set and no scroll is running; it creates a line under
 * m_LogLines whose handler slides it into its row. When nothing is shown that frame, no line is
 * sliding and the oldest line has timed out, LogTimeOutMotion runs. It fades that line, slides the
 * block up 24 pixels, removes the line and moves the rest up one row. ClearLog stops the scroll
 * and destroys every line.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InformationLogControl : ComponentsBase
{
    [SerializeField]
    private GameObject m_LogLine;
    [SerializeField]
    private GameObject m_LogLines;

    /// <summary>
    /// Line objects in display order; index 0 is the oldest line and the only one checked for
    /// timeout.
    /// </summary>
    private List<GameObject> Logs = new List<GameObject>();

    public float TimeOut = 5;

    private Queue<DialogQueueData> DialogQueue = new Queue<DialogQueueData>();

    public class DialogQueueData
    {
        public string text;
        public DialogQueueData(string t)
        {
            text = t;
        }
    }

    public bool startCue = true;

    /// <summary>
    /// Static count of lines still sliding in, shared by all instances; handlers raise it when a
    /// slide starts and lower it when the slide ends.
    /// </summary>
    public static int moveLogs = 0;

    public bool isRight = false;

    public override void ResetControlComponents()
    {
        SetControlComponents();
    }

    public override void SetControlComponents()
    {

    }

    void Awake()
    {
        isShow = true;
        coroutine = null;
    }

    void OnDestroy()
    {

    }

    // Start is called before the first frame update
    void Start()
    {

    }

    public void ClearLog()
    {
        StopTimeOutMotion();
        for (int i = 0; i < Logs.Count; i++)
        {           
            // A destroyed line never finishes its slide, so its count is taken off here.
            if (Logs[i].GetComponent<InformationLogHandler>().isMoving) moveLogs--;
            Destroy(Logs[i]);
        }
        Logs.Clear();
    }

    public void ClearCue()
    {
        DialogQueue.Clear();
    }

    private void StopTimeOutMotion()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            RectTransform rt = m_LogLines.GetComponent<RectTransform>();
            rt.DOKill();
            // The block returns to its rest position, so a scroll that was cut short leaves no
            // offset behind.
            rt.anchoredPosition = new Vector2(0, 0);
            isMotion = false;
        }
        coroutine = null;
    }

    public void QueueDialog(string t)
    {
        DialogQueue.Enqueue(new DialogQueueData(t));
    }

    public void ShowDialog(DialogQueueData eq)
    {
        GameObject go = Instantiate(m_LogLine) as GameObject;
        go.transform.SetParent(m_LogLines.transform);
        // Names use the count before the add, so lines are named log0, log1 and so on from the
        // current list size.
        go.name = "log" + Logs.Count.ToString();
        Logs.Add(go);
        InformationLogHandler handler = go.GetComponent<InformationLogHandler>();
        handler.isRight = this.isRight;
        handler.TimeOut = this.TimeOut;
        // Passes the count after the add, so the first line sits in row 1 at y -24 and the third
        // in row 3 at y -72.
        handler.Show(eq, Logs.Count);
    }

    private IEnumerator coroutine = null;

    public void LogTimeOut()
    {
        // Update calls this only when Logs is non-empty, so index 0 exists; later lines wait for
        // the oldest one to time out.
        if (coroutine == null && Logs[0].GetComponent<InformationLogHandler>().isTimeOut)
        {
            coroutine = LogTimeOutMotion();
            StartCoroutine(coroutine);
        }
    }

    private IEnumerator LogTimeOutMotion()
    {
        if (!isMotion)
        {
            isMotion = true;
            if (Logs.Count > 0)
                Logs[0].GetComponent<InformationLogHandler>().Hide();
            // Slides the whole block up one 24-pixel row over 0.3 s, matching the wait below.
            m_LogLines.GetComponent<RectTransform>().DOAnchorPos(new Vector2(0, 24), 0.3f).SetEase(Ease.Linear);

            yield return new WaitForSeconds(0.3f);

            if (Logs.Count > 0)
            {
                Destroy(Logs[0]);
                Logs.RemoveAt(0);
            }
            // The block snaps back while each remaining line moves up 24 pixels, so the stack
            // stays in place on screen and the rows renumber: a line at -48 goes to -24.
            m_LogLines.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            for (int l = 0; l < Logs.Count; l++)
            {
                Logs[l].GetComponent<InformationLogHandler>().SideDown();
            }
            coroutine = null;
            isMotion = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A running scroll holds back new lines, so a line never appears mid-scroll.
        if (DialogQueue.Count > 0 && startCue && coroutine == null)
        {
            DialogQueueData eq = DialogQueue.Dequeue();
            ShowDialog(eq);
        }
        else if (Logs.Count > 0 && moveLogs == 0 && coroutine == null)
        {
            LogTimeOut();
        }
    }
}

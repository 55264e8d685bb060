/*
 * Animates one log line. Show stores the text and starts ShowExec. ShowExec waits one frame, sets
 * the line width to the text width plus 20, and slides the line horizontally into row c over 0.3
 * s. While sliding, the line counts itself in InformationLogControl.moveLogs and sets isMoving.
 * After TimeOut more seconds it sets isTimeOut, which the control reads to remove the line. Hide
 * fades the line out and SideDown raises it one row.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InformationLogHandler : ComponentsBase
{
    [SerializeField]
    private Text m_Text;

    public float TimeOut = 5;

    public InformationLogControl.DialogQueueData Data;

    public bool isTimeOut = false;

    public bool isMoving = false;

    public bool isRight = false;

    public override void ResetControlComponents()
    {
        SetControlComponents();
    }

    public override void SetControlComponents()
    {
        m_Text = this.SetCheckComponents<Text>(m_Text, "Text");
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Show(InformationLogControl.DialogQueueData dl, int c)
    {
        isTimeOut = false;
        Data = dl;
        StartCoroutine(ShowExec(c));
    }

    public void Hide()
    {
        // Clears the flag while the line fades, so it is not treated as timed out again.
        isTimeOut = false;
        GetComponent<CanvasGroup>().DOFade(0, 0.3f).SetEase(Ease.Linear);
    }

    public void SideDown()
    {
        RectTransform trn = GetComponent<RectTransform>();
        Vector2 as1 = trn.anchoredPosition;
        // Adds 24 to y, moving the line up one row: row 2 at -48 becomes -24.
        as1.y += 24;
        GetComponent<RectTransform>().anchoredPosition = as1;
    }

    private IEnumerator ShowExec(int c)
    {
        InformationLogControl.moveLogs++;
        isMoving = true;

        m_Text.text = Data.text;
        // The width below is read one frame after the text is assigned.
        yield return new WaitForEndOfFrame();

        float w = m_Text.GetComponent<RectTransform>().sizeDelta.x + 20;
        // Row 2 gives y = -48; every row is 24 pixels tall.
        float y = c * -24;

        float ss = 0;
        float se = -w;
        // For a text 100 wide, w is 120; the line slides from x 0 to -120, or on the right side
        // from -1400 to -1280.
        if (isRight)
        {
            ss = -1280-w;
            se = -1280;
        }
        GetComponent<RectTransform>().sizeDelta = new Vector2(w, 24);
        GetComponent<RectTransform>().anchoredPosition = new Vector2(ss, y);
        GetComponent<RectTransform>().DOAnchorPos(new Vector2(se, y), 0.3f).SetEase(Ease.OutCubic);
        // The 0.4 s wait outlasts the 0.3 s slide, so moveLogs drops only after the line has
        // settled.
        yield return new WaitForSeconds(0.4f);

        InformationLogControl.moveLogs--;
        isMoving = false;

        // The timeout counts from the end of the slide, not from Show.
        yield return new WaitForSeconds(TimeOut);
        isTimeOut = true;
    }
}

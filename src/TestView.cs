/*
 * Test view that turns cue tags into DOTween motions on a panel and three blocks, plus two
 * on-screen timers. Each motion coroutine calls EndSynchronized when its step is done. The endless
 * timer cues call it right away so the queue does not wait on them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class TestView : ViewBase {
	[SerializeField]
	[CheckComponent("Panel")]
	private GameObject	m_Panel;
	[SerializeField]
	[CheckComponent("Panel/Text")]
	private Text		m_Text;
	[SerializeField]
	[CheckComponent("Panel/Block1")]
	private GameObject	m_Block1;
	[SerializeField]
	[CheckComponent("Panel/Block2")]
	private GameObject	m_Block2;
	[SerializeField]
	[CheckComponent("Panel/Block3")]
	private GameObject	m_Block3;
	/// <summary>
	/// tm counts frames for the testtime cue; tm2 counts seconds for testtime2.
	/// </summary>
	private int		tm;
	private float	tm2;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator ShowMotion()
	{
		isShow = true;
		Vector2	ps = m_Panel.GetComponent<RectTransform>().localPosition;
		// Starts the panel 720 units up, then slides it to y = 0 over 1 second and signals after
		// the same second.
		ps.y = 720;
		m_Panel.GetComponent<RectTransform>().localPosition = ps;

		m_Panel.GetComponent<RectTransform>().DOAnchorPosY(0, 1).SetEase(Ease.OutQuint);
		yield return new WaitForSeconds(1);
		EndSynchronized();
	}
	IEnumerator TestMotion(string s, int p, float tm)
	{
		GameObject	go = null;
		// s must be block1, block2 or block3, since go stays null otherwise.
		switch(s)
		{
		case "block1":	go = m_Block1;	break;
		case "block2":	go = m_Block2;	break;
		case "block3":	go = m_Block3;	break;
		}
		go.GetComponent<RectTransform>().DOAnchorPosX(p, tm).SetEase(Ease.Linear);
		yield return new WaitForSeconds(tm);
		EndSynchronized();
	}
	IEnumerator TestEndMotion(string s)
	{
		GameObject	go = null;
		switch(s)
		{
		case "block1":	go = m_Block1;	break;
		case "block2":	go = m_Block2;	break;
		case "block3":	go = m_Block3;	break;
		}
		// DOComplete jumps the block's running tweens straight to their end position.
		go.GetComponent<RectTransform>().DOComplete();
		EndSynchronized();
		yield break;
	}
	IEnumerator TestTimeMotion(int n)
	{
		tm = n;
		while(true) {
			// With n = 99 the first frame shows 100; yield return 0 waits one frame.
			tm++;
			m_Text.text = tm.ToString();
			yield return 0;
		}
	}
	IEnumerator TestTime2Motion()
	{
		tm2 = 0;
		while(true) {
			tm2 += Time.deltaTime;
			// Minutes and seconds: tm2 = 125.4 shows 02:05.
			m_Text.text = string.Format("時間 {0:00}:{1:00}", (int)(tm2 / 60), (int)(tm2 % 60));
			yield return 0;
		}
	}
	IEnumerator CloseMotion()
	{
		EndSynchronized();
		yield break;
	}
	public override void OnExecCue(string[] tag)
	{
		switch(tag[0]) {
			case "open":			StartCoroutine(ShowMotion());										break;
			case "close":			StartCoroutine(CloseMotion());										break;
			// Stops every coroutine, including the endless timers started by earlier cues.
			case "init":			ResetCoroutineList(); StopAllCoroutines(); EndSynchronized();		break;
			case "test":			AddCoroutineList(TestMotion(tag[1], int.Parse(tag[2]), float.Parse(tag[3])));		break;
			case "testend":			StartCoroutine(TestEndMotion(tag[1]));								break;
			case "testtime":		StartCoroutine(TestTimeMotion(int.Parse(tag[1])));		EndSynchronized();			break;
			case "testtime2":		AddCoroutineList(TestTime2Motion());					EndSynchronized();			break;
		}
	}
	public override void SetInitialize(object obj)
	{

	}
	public override void DrawUpdate()
	{
	}
}

/*
 * Animates a two-step day and a week dial once per frame. time grows by 0.001 a frame and, once
 * past 1, flips days between 0 and 1, tilting m_Sun to 80 or 10 degrees, so each phase lasts about
 * 1000 frames. weeks turns m_week by 0.1 degree a frame and wraps after 360.
 */
using UnityEngine;

public class DayTimerHandler : ComponentsBase {

    public float time;
    public int days;
    public float weeks;

    [SerializeField] private RectTransform m_week;
    [SerializeField] private GameObject m_Sun;

   	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
    {
        time += 0.001f;
        if (time > 1.0f)
        {
            time = 0.0f;
            days++;
            if (days > 1) days = 0;
        }

        if (days == 0)
        {
            m_Sun.transform.localEulerAngles = new Vector3(80.0f, 0, 0);
        }
        else
        {
            m_Sun.transform.localEulerAngles = new Vector3(10.0f, 0, 0);
        }

        weeks += 0.1f;
        if (weeks > 360.0f) weeks = 0.0f;
        Vector3 v = m_week.localEulerAngles;
        v.z = weeks;
        m_week.localEulerAngles = v;
    }

}

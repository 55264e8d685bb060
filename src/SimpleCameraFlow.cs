/*
 * Once started, turns and tilts this object each frame to follow the mouse pointer.
 */
using UnityEngine;

public class SimpleCameraFlow : MonoBehaviour
{
    public float limitAngleW=30f;
    public float limitAngleH=30f;

    public bool IsStarted;

    // Use this for initialization
    void Start()
    {

    }

    public void SetStart(bool s)
    {
        this.IsStarted = s;
    }

    // Update is called once per frame
    void Update()
    {
        if (IsStarted)
        {
            var mp = Input.mousePosition;
            // Measures from a 1280x720 centre: at x 1280 the yaw is limitAngleW, and at y 0 the
            // pitch is limitAngleH.
            var ax = (mp.x - 640f) / 640f * limitAngleW;
            var ay = -(mp.y - 360f) / 360f * limitAngleH;
            transform.localEulerAngles = new Vector3(ay, ax, 0f);
        }
    }
}

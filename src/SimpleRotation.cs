/*
 * Spins or sways this object every frame once SetStart(true) is called. Left and Right turn around
 * the local up axis at time degrees per second. PanLR and PanUD ease the yaw or the pitch from 0
 * to angles and back, with each sweep lasting time seconds. Start clears the sweep timer and
 * direction.
 */
using UnityEngine;

public class SimpleRotation : MonoBehaviour
{
    public enum SimpleRotationType
    {
        Left,
        Right,
        PanLR,
        PanUD,
        PanLRUD
    }

    public SimpleRotationType switchw;
    public float time = 1.0f;
    /// <summary>
    /// +-45f is -45, so panning swings toward negative angles by default.
    /// </summary>
    public float angles = +-45f;

    private float timeCount = 0f;
    private bool flip;

    public bool IsStarted;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        timeCount = 0f;
        flip = false;
    }

    public void SetStart(bool s)
    {
        this.IsStarted = s;
    }

    void Update()
    {
        if (IsStarted)
        {
            switch (switchw)
            {
                case SimpleRotationType.Left:
                    transform.Rotate(Vector3.up * time * Time.deltaTime);
                    break;
                case SimpleRotationType.Right:
                    transform.Rotate(-Vector3.up * time * Time.deltaTime);
                    break;
                case SimpleRotationType.PanLR:
                    // The reset runs before deltaTime is added, so a sweep ends on the frame after
                    // timeCount passes time; flip then reverses direction.
                    if (timeCount > time)
                    {
                        timeCount = 0.0f;
                        flip = !flip;
                    }
                    timeCount += Time.deltaTime;
                    float t_LR = timeCount / time;
                    // Clamped because timeCount can overshoot time by up to one frame. Example:
                    // with time 2 and timeCount 0.5, t is 0.25, and the eased value then blends 0
                    // toward angles.
                    if (t_LR > 1f)
                    {
                        t_LR = 1f;
                    }
                    float z = EasingUtil.Easing.EaseInOut(t_LR, EasingUtil.EasingType.Sine);
                    float x_LR = (!flip) ? Mathf.Lerp(0.0f, angles, z) : Mathf.Lerp(angles, 0.0f, z);
                    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, x_LR, transform.localEulerAngles.z);
                    break;
                case SimpleRotationType.PanUD:
                    if (timeCount > time)
                    {
                        timeCount = 0.0f;
                        flip = !flip;
                    }
                    timeCount += Time.deltaTime;
                    float t_UD = timeCount / time;
                    if (t_UD > 1f)
                    {
                        t_UD = 1f;
                    }
                    float _z = EasingUtil.Easing.EaseInOut(t_UD, EasingUtil.EasingType.Sine);
                    // Same sweep as PanLR, applied to the local x angle while keeping y and z.
                    float x_UD = (!flip) ? Mathf.Lerp(0.0f, angles, _z) : Mathf.Lerp(angles, 0.0f, _z);
                    transform.localEulerAngles = new Vector3(x_UD, transform.localEulerAngles.y, transform.localEulerAngles.z);
                    break;
                case SimpleRotationType.PanLRUD:
                    break;
            }
        }
    }
}

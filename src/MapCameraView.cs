using UnityEngine;

public class MapCameraView : ComponentsBase {

    [SerializeField]
    private Transform LookTarget = null;

    /// <summary>
    /// カメラの移動値
    /// </summary>
    public float targetSlide = 80f;
    public float targetTop = 50f;
    
    /// <summary>
    /// カメラの角度の最低
    /// </summary>
    public float minAngle = 45.0f;

    /// <summary>
    /// カメラの角度の最大
    /// </summary>
    public float maxAngle = 65.0f;

    [SerializeField]
    private Transform markTarget = null;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {

        // Keeps the camera a fixed offset from LookTarget, raised by targetTop and moved back by
        // targetSlide on z, and copies its rotation every frame.
        transform.position = new Vector3(LookTarget.position.x
            , LookTarget.position.y + targetTop
            , LookTarget.position.z - targetSlide);

        transform.localEulerAngles = new Vector3(
            LookTarget.localEulerAngles.x  ,
            LookTarget.localEulerAngles.y ,
            LookTarget.localEulerAngles.z);

    }
}

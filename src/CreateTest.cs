using UnityEngine;

public class CreateTest : MonoBehaviour
{

    public GameObject start;

    // Use this for initialization
    void Start()
    {
        // This only queues the opening. It runs once CoreModalControl reaches Standby after the
        // extra scenes load.
        CoreModalControl.Instance.activeModal(start);
    }

    // Update is called once per frame
    void Update()
    {

    }


}

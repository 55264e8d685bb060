/*
 * Fades a Light from intensity 5 to zero, then destroys its GameObject.
 */
using UnityEngine;

public class lightScriptLong : MonoBehaviour
{
    bool Impact;
    public float Sqr;

    void Start()
    {

        Impact = true;
        GetComponent<Light>().intensity = 5.0f;

        Sqr = GetComponent<Light>().intensity * GetComponent<Light>().intensity * (GetComponent<Light>().intensity < 0 ? -1 : 1);
    }

    void Update()
    {

        if (Impact)
        {
            // At 60 fps this removes 60 × 25 × 0.00005 = 0.075 per frame, reaching zero in about
            // 67 frames.
            GetComponent<Light>().intensity -= (1.0f / Time.deltaTime) * Sqr * 0.00005f;

            if (GetComponent<Light>().intensity <= 0.0f)
            {
                Destroy(this.gameObject);
            }
        }
    }
}

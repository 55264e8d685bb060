/*
 * Fades a Light from intensity 7 to zero, then destroys its GameObject.
 */
using UnityEngine;

public class lightScript : MonoBehaviour
{
    bool Impact;
    public float Sqr;

    void Start()
    {

        Impact = true;
        GetComponent<Light>().intensity = 7.0f;

        Sqr = GetComponent<Light>().intensity * GetComponent<Light>().intensity * (GetComponent<Light>().intensity < 0 ? -1 : 1);
    }

    void Update()
    {

        if (Impact)
        {
            // At 60 fps this removes 60 × 49 × 0.0001 ≈ 0.29 per frame, reaching zero in about 24
            // frames.
            GetComponent<Light>().intensity -= (1.0f / Time.deltaTime) * Sqr * 0.0001f;

            if (GetComponent<Light>().intensity <= 0.0f)
            {
                Destroy(this.gameObject);
            }
        }
    }
}

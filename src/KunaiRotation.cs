/*
 * Spins the GameObject about its local axes at xSpeed, ySpeed and zSpeed degrees per second,
 * scaled by Time.deltaTime so the rate holds at any frame rate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CoreSystem;

/// <summary>
/// オブジェクトの回転処理
/// </summary>
public class KunaiRotation : MonoBehaviour
{
    public float xSpeed;
    public float ySpeed;
    public float zSpeed;

    void Start()
    {

    }

    void Update()
    {

        gameObject.transform.Rotate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);

    }
}

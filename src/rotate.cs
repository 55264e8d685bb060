using UnityEngine;

public class rotate : MonoBehaviour {
  public float speedX = 10f;
  public float speedY = 10f;
  public float speedZ = 10f;

  // Use this for initialization
  void Start() {

  }

  // Update is called once per frame
  void FixedUpdate() {
    // Uses deltaTime inside FixedUpdate, so the speeds are in degrees per second.
    this.transform.Rotate(this.speedX * Time.deltaTime, this.speedY * Time.deltaTime, this.speedZ * Time.deltaTime);
  }
}

/*
 * Finds the object named Explosion at Start and plays its particle system each time more than two
 * seconds have passed.
 */
using UnityEngine;

public class ResetExplosion : MonoBehaviour {

  private ParticleSystem Explosion;
  private float TimeElapsed;

  void Start() {
    this.Explosion = GameObject.Find("Explosion").GetComponent<ParticleSystem>();
  }

  void PlayExplosion() {
    if (this.Explosion != null) {
      this.Explosion.Play();
    }
  }

  void Update() {
    this.TimeElapsed += Time.deltaTime;

    if (this.TimeElapsed > 2.0f) {
      this.TimeElapsed = 0f;
      this.PlayExplosion();
    }
  }
}

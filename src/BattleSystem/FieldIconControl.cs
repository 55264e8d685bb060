/*
 * Holds a UI text and a particle object; Death destroys the particle and this object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace BattleSystem {
public class FieldIconControl : MonoBehaviour {
	public Text text;
	public GameObject particle;

	public void Death() {
		Destroy(particle);
		Destroy(this.gameObject);
	}

}
}

/*
 * Makes the object bob between y 6 and 5 in an endless 10-second cycle and scrolls its texture
 * diagonally.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class seaMoves : MonoBehaviour {

	// Use this for initialization
	Renderer ren;
	void Start () {
		ren = GetComponent<Renderer>();

		var s = transform.position;
		s.y = 6;
		transform.position = s;


		var sequence = DOTween.Sequence()
			.Append(transform.DOLocalMoveY(5, 6).SetEase(Ease.InOutCubic))
			.Append(transform.DOLocalMoveY(6, 4).SetEase(Ease.InOutCubic))
			.SetLoops(-1)
			.Play();
	}
	
	// Update is called once per frame
	void Update () {
		// Accessing ren.material gives this renderer its own material instance; the offset moves
		// -0.01 per second and wraps into [0,1).
		float x = ren.material.mainTextureOffset.x + 0.01f * Time.deltaTime * -1;
		x -= Mathf.Floor(x); // 0～1の間で収める

		float y = ren.material.mainTextureOffset.y + 0.01f * Time.deltaTime * -1;
		y -= Mathf.Floor(y); // 0～1の間で収める

		ren.material.mainTextureOffset = new Vector2(x, y);
	}
}

/*
 * Plays a timed camera fly-through over a black overlay that fades in and out, then returns to the
 * title through RootManager.OnReturnTitle. Start calls Show, which builds and plays one DOTween
 * sequence and keeps it in m_Sequence so that a click can kill it and jump straight to the same
 * end step.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class SplashControl : MonoBehaviour, IPointerClickHandler {

	[SerializeField]
	private Transform m_Camera;
	[SerializeField]
	private Image m_Image;

	public bool IsShow;

	private Sequence m_Sequence;

	// Use this for initialization
	void Start () {
		Show ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Show()
	{
		// Puts the camera and the overlay back to opaque black, so each Show starts from the same
		// state.
		m_Camera.localPosition = new Vector3 (0, 0, -5);
		m_Image.color = new Color (0, 0, 0, 1);

		var sequence = DOTween.Sequence ();
		m_Sequence = sequence;
		// Traced timeline: the camera moves from 1 to 3 s while the overlay clears from 1 to 1.5
		// s, then holds to 6 s. Two 1 s moves take it to 8 s, it holds to 11 s, and the final move
		// ends at 13 s.
		sequence.Append (m_Camera.DOLocalMove (new Vector3 (0, 0, -17), 2.0f).SetDelay(1.0f).SetEase (Ease.OutCubic));
		sequence.Join (m_Image.DOFade (0.0f, 0.5f).SetDelay (1.0f).SetEase(Ease.Linear));
		sequence.AppendInterval (3.0f);
		sequence.Append (m_Camera.transform.DOLocalMove (new Vector3 (0, 0, -30.4f), 1.0f).SetEase (Ease.InQuart));
		sequence.Join (m_Image.DOFade (1.0f, 1.0f).SetEase(Ease.Linear).SetEase(Ease.Linear));
		sequence.Append (m_Camera.transform.DOLocalMove (new Vector3 (0, 0, -43.4f), 1.0f).SetEase (Ease.OutQuart));
		sequence.Join (m_Image.DOFade (0.0f, 1.0f).SetEase(Ease.Linear).SetEase(Ease.Linear));
		sequence.AppendInterval (3.0f);
		sequence.Append (m_Camera.transform.DOLocalMove (new Vector3 (0, 0, -200.0f), 2.0f).SetEase (Ease.InQuart));
		sequence.Join (m_Image.DOFade (1.0f, 1.0f).SetDelay (0.5f).SetEase (Ease.Linear));
		// ShowEnd runs only when the whole sequence completes; a click stops the sequence and
		// calls it directly.
		sequence.AppendCallback (ShowEnd);
		sequence.Play ();
	}

	public void ShowEnd()
	{
		RootManagers.RootManager.OnReturnTitle ();
	}

	public void OnPointerClick( PointerEventData eventData )
	{
		if (m_Sequence != null) {
			// Kill does not complete the tweens, so the appended ShowEnd callback cannot fire a
			// second time after this direct call.
			m_Sequence.Kill ();
			m_Sequence = null;
		}
		ShowEnd ();
	}

}

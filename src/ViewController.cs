/*
 * A view whose cue hooks and setup overrides are empty; its only behaviour is damageView, which
 * starts a coroutine that shows a random number over a random unit. The coroutine creates a text
 * popup under the HUD, places it over the unit's screen position, shakes the unit's image, and
 * plays two animators on the popup in turn before destroying it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

public class ViewController : ViewBase {

	public	GameObject	HUD;

	public List<GameObject>     divi = new List<GameObject>();
	public int targetDivi;
	public int targetUnit;

	public string panelName;

	public Camera viweCamera;

	public Font damage;
	public Font recovery;

	public GameObject fontPrefab;

	public GameObject panelsPrefab;
	GameObject panels;

	// Use this for initialization
	void Start () {
	}

	public void damageView(){
		StartCoroutine (ActionCoroutine ());
	}

	IEnumerator ActionCoroutine() {


		// Hidden until its text and position are set.
		GameObject damages = Instantiate(fontPrefab);
		damages.transform.parent = HUD.transform;
		damages.gameObject.SetActive(false);


		// Integer Random.Range excludes its maximum, so this picks division 0 or 1 and unit 0 to
		// 5; divi needs at least two entries, each with children "unit0" to "unit5" holding an
		// "image".
		targetDivi = UnityEngine.Random.Range(0, 2);
		targetUnit = UnityEngine.Random.Range(0, 6);

		//対象
		var unitTarget = divi [targetDivi].transform.Find ("unit" + targetUnit.ToString () + "/image");

		//アニメ座標決定
		var parentPos = divi [targetDivi].transform.Find ("unit" + targetUnit.ToString ()).transform;



		//ダメージ0かリカバリーか
		if (UnityEngine.Random.Range (0, 2) == 0) {
			fontPrefab.GetComponent<UnityEngine.UI.Text>().font = recovery;
		}
		else{
			fontPrefab.GetComponent<UnityEngine.UI.Text>().font = damage;
		}


		//Unit座標計算
		RectTransform canvasRectTransform = HUD.GetComponent<RectTransform>();
		// Viewport values from 0 to 1 are shifted so the HUD centre is zero, e.g. x 0.75 on an
		// 800-wide canvas gives 0.75*800-400 = 200.
		Vector2 viweportPosition = viweCamera.WorldToViewportPoint (parentPos.position);
		Vector2 proportlonPosition = new Vector2(viweportPosition.x * canvasRectTransform.sizeDelta.x - canvasRectTransform.sizeDelta.x * 0.5f,
			viweportPosition.y * canvasRectTransform.sizeDelta.y - canvasRectTransform.sizeDelta.y * 0.5f);
		damages.GetComponent<RectTransform> ().anchoredPosition = proportlonPosition;




		//ランダムで待機
		float wait;
		wait = UnityEngine.Random.Range (0f, 1.5f);

		// The random pause of up to 1.5 seconds is also written to a "TextTest" label under the
		// HUD.
		HUD.transform.Find ("TextTest").GetComponent<UnityEngine.UI.Text> ().text = "うえいとたいむ\n" + wait.ToString();


		//ランダムでダメージ数
		string num = "0";
			// Picks a digit band; integer upper bounds are exclusive, so band 0 yields 0 to 998
			// and band 3 yields 100000 to 999998.
			switch( UnityEngine.Random.Range(0, 4)){
			case 0:
				num = UnityEngine.Random.Range (0, 999).ToString ();
				break;
			case 1:
				num = UnityEngine.Random.Range (1000, 9999).ToString ();
				break;
			case 2:
				num = UnityEngine.Random.Range (10000, 99999).ToString ();
				break;
			case 3:
				num = UnityEngine.Random.Range (100000, 999999).ToString ();
				break;
			default:
				break;
			}

		unitTarget.DOShakePosition(0.75f, new Vector3(1,1,1), 60, 60, false, true);

		damages.gameObject.SetActive(true);
		damages.GetComponent<UnityEngine.UI.Text> ().text = num;

		// Expects at least two TypefaceAnimator components on the popup: the first is awaited
		// frame by frame here, and the second is played and awaited after the pause.
		while (damages.GetComponents<TypefaceAnimator>()[0].isPlaying) {
			yield return 0;
		}

		//終わるまで待機
		yield return new WaitForSeconds (wait);

		// フェードアウトが前提
		damages.GetComponents<TypefaceAnimator>()[1].Play();

		while (damages.GetComponents<TypefaceAnimator>()[1].isPlaying) {
			yield return 0;
		}
		// Each call destroys its own popup once the second animation stops.
		Destroy( damages );
	}

	public override void	ResetControlComponents() {
	}

	public override void SetControlComponents()
	{
	}

	/// <summary>
	/// 個別実装
	/// </summary>
	/// <param name="str">Str.</param>
	public override void	OnExecCue(string[] str)
	{
	}


	/// <summary>
	/// Setups the object.
	/// </summary>
	public override void	SetInitialize(System.Object obj)
	{
	}

	/// <summary>
	/// 表示処理更新を監視する処理
	/// </summary>
	public override void DrawUpdate()
	{
	}

}

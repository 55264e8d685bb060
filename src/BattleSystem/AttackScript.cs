using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

namespace BattleSystem
{
	/// <summary>
	/// Speech panel over a unit (UnitControl.ViewScript): the speaker's name and one line. It stays
	/// up until Hide.
	/// </summary>
	public class AttackScript : PanelViewBase
	{
		public Text namePlate;
		public Text lines;

		public void Init(Camera cam, GameObject obj, Transform target, Vector2 offset)
		{
			SetCamera(cam, obj);
			OnConvert(target, offset);
		}

		/// <summary>
		/// script[0] is the name and script[1] the line.
		/// </summary>
		public IEnumerator View(List<string> script)
		{
			namePlate.text = script[0];
			lines.text = script[1];
			OnView();
			GetComponent<RectTransform>().DOScaleY(0f, BV.SetMove(0.25f)).From();
			yield return new WaitForSeconds(BV.SetMove(0.25f));
		}

		public void Hide()
		{
			OnDelete(0);
			GetComponent<RectTransform>().DOScaleY(0f, BV.SetMove(0.25f)).OnComplete(() => OnClose());
		}
	}
}

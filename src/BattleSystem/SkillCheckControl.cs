/*
 * Fills and animates a battle panel that lists terrain effects and each side's skills. Init writes
 * tribe-based terrain entries. For each division it also writes six icons and the skill texts into
 * the set of slots chosen by powerd. ShowMotion and HideMotion then slide and fade the plate,
 * scaling every duration by the shared animation speed setting and locking or restoring the modal
 * afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using DG.Tweening;
using BattleSystem;


namespace BattleSystem
{
	public class SkillCheckControl : ControlBase
	{
		[SerializeField] BattleView m_ViewBase;

		public GameObject plate;
		public List<GameObject> _div0;
		public List<GameObject> _div1;
		public List<Text> _txt0;
		public List<Text> _txt1;
		public List<GeographicControl> geographic;
		public List<Sprite> tribeIconsList;



		public override void ResetControlComponents()
		{
			SetControlComponents();
		}
		public override void OnAddModal()
		{

		}

		void Start ()
		{

		}

		public void Init(List<DiviSionInfoCode> _div,GeographicCode _geo)
		{

			foreach(Text txt in _txt0){txt.text = string.Empty;}
			foreach(Text txt in _txt1){txt.text = string.Empty;}
			foreach(GeographicControl geo in geographic){geo.gameObject.SetActive(false);}

			// geographic needs at least as many entries as _geo.name. Each name must be an
			// ENUMTRIBE member, and its numeric value indexes tribeIconsList, so that list must
			// follow the enum's order.
			for(int i = 0;i < _geo.name.Count;++i)
			{
				// Non-negative terrain values are shown in cyan and negative ones in pink.
				string col = _geo.value[i] >= 0 ? "cyan" : "#ffc0cb";
				var data = tribeIconsList[(int)Enum.Parse(typeof(HDDataSetDef.ENUMTRIBE),_geo.name[i])];
				geographic[i].gameObject.SetActive(true);
				geographic[i].Set(data,_geo.name[i],_geo.value[i],col);
				geographic[i].View();
			}

			foreach(DiviSionInfoCode val in _div)
			{
				for(int i = 0;i < 6;++i)
				{
					// An empty icon name leaves the slot's previous sprite in place, since Init
					// does not clear the icon images.
					if(val.icon[i] != string.Empty)
					{
						// powerd 0 writes to the _div0 and _txt0 slots, and any other value writes
						// to _div1 and _txt1.
						if(val.powerd == 0)
						{
							_div0[i].GetComponent<Image>().sprite = Resources.Load<Sprite>(val.icon[i]);
						}
						else
						{
							_div1[i].GetComponent<Image>().sprite = Resources.Load<Sprite>(val.icon[i]);
						}
					}
				}
				var ary = new List<Text>();
				for(int i = 0;i < 2;++i)
				{
					if(val.powerd == 0)
					{
						ary.Add(_txt0[i]);
					}
					else
					{
						ary.Add(_txt1[i]);
					}
				}

				for(int i = 0;i < val.skills.Count;++i)
				{
					string text = val.skills[i].SetText() + "\n";

					// The first 16 skills go to the first text column and the rest to the second,
					// so 20 skills put 16 in one and 4 in the other. Texts are appended, so two
					// divisions with the same powerd share the columns.
					if(i < 16)
					{
						ary[0].text += text;
					}
					else
					{
						ary[1].text += text;
					}
				}
			}
		}
		public void onTestCallback()
		{
			OnUnlockInput();
		}

		public IEnumerator ShowMotion()
		{
			isShow = true;
			gameObject.SetActive(true);
			// Pixel-perfect snapping is off during the tweens and turned back on once they finish.
			GetComponent<Canvas>().pixelPerfect = false;
			canvasGroup.alpha = 0;
			plate.GetComponent<RectTransform>().DOAnchorPosY(100f,0.5f* UIMod.Settings.Instance.Common.AnimationSpeed,false).SetEase(Ease.OutBounce);
			canvasGroup.DOFade(1,0.2f* UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
			yield return new WaitForSeconds(0.5f* UIMod.Settings.Instance.Common.AnimationSpeed);
			GetComponent<Canvas>().pixelPerfect = true;
			CoreModalControl.Instance.setLock(true);
		}
		public IEnumerator HideMotion()
		{
			// System data is saved before the plate leaves.
			GameDatas.Instance.saveSystemDatas();
			GetComponent<Canvas>().pixelPerfect = false;
			plate.GetComponent<RectTransform>().DOAnchorPosY(620f,1f* UIMod.Settings.Instance.Common.AnimationSpeed,false).SetEase(Ease.OutCubic);
			canvasGroup.DOFade(0,0.2f* UIMod.Settings.Instance.Common.AnimationSpeed).SetEase(Ease.Linear);
			yield return new WaitForSeconds(1f* UIMod.Settings.Instance.Common.AnimationSpeed);
			GetComponent<Canvas>().pixelPerfect = true;
			isShow = false;
			CoreModalControl.Instance.restorModal(gameObject);
		}


		public override void OnOpen()
		{
			if(isShow) OnUnlockInput();
			else
			{
				isShow = true;
				m_ViewBase.SetInitialize();
			}
			EndModelEvent();
		}
		public override void OnClose()
		{
			isShow = false;
			EndModelEvent();
		}
		public override void OnKeyUpdate()
		{
		}
		public override void OnRightClick()
		{
		}
		public override void OnClick()
		{
		}
	}
}

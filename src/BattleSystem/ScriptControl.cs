/*
 * Shows one ScriptCode line in the battle dialogue box. ViewScript clears both portrait slots,
 * places the speaker name, slides in the speaker's portrait, plays the voice and types out the
 * text. It returns once typing ends or a key is pressed. OnOpen, OnClose and HideScript handle the
 * panel's modal lifecycle, and OnNext forwards to BattleView.WaitReleaser.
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
	public class ScriptControl : ControlBase
	{

		[SerializeField] BattleView m_ViewBase;

		[SerializeField] public bool clickWait {get;private set;}
		public List<GameObject> image;
		public Text namePlate;
		public GameObject lines;

		DataSet.GameData gamedata => GameDatas.Instance.userData.gameData;

		public override void ResetControlComponents()
		{
			SetControlComponents();
		}
		public override void SetControlComponents()
		{

		}


		void Awake()
		{

		}

		/// <summary>
		/// Blanks both portraits by clearing the sprite and setting alpha to 0, so a side not used
		/// by the next line stays invisible.
		/// </summary>
		public void Init()
		{
			image[0].GetComponent<Image>().sprite = null;
			image[1].GetComponent<Image>().sprite = null;
			image[0].GetComponent<Image>().color = new Color(1f,1f,1f,0f);
			image[1].GetComponent<Image>().color = new Color(1f,1f,1f,0f);
			namePlate.text = string.Empty;
			lines.GetComponent<Text>().text = string.Empty;
			gameObject.SetActive(true);
		}

		public IEnumerator ViewScript(ScriptCode SC)
		{
			Init();
			// Side 0 right-aligns the name and uses image[0], side 1 left-aligns it and uses
			// image[1], and side 2 centers it with no portrait.
			switch(SC.side)
			{
				case 0:{namePlate.alignment = TextAnchor.UpperRight;}break;
				case 1:{namePlate.alignment = TextAnchor.UpperLeft;}break;
				case 2:{namePlate.alignment = TextAnchor.UpperCenter;}break;
			}
			namePlate.text = SC.name;

			if(SC.side != 2)
			{
				//新立ち絵をロード
				image[SC.side].GetComponent<Image>().sprite = BinaryLoad.LoadSprite("unit/"+SC.image);
				image[SC.side].GetComponent<Image>().color = new Color(1f,1f,1f,1f);
				// From() makes the portrait start at anchored x of +540 for side 0 or -540 for
				// side 1 and slide back to its current position.
				image[SC.side].GetComponent<RectTransform>().DOAnchorPosX(SC.side == 0 ? +540 : -540,m_ViewBase.SetWait(0.5f),false).From();
			}

			yield return  new WaitForSeconds(m_ViewBase.SetWait(0.5f));

			//音声を再生
			if(SC.voice != "none" && SC.voice != null){SoundManager5.Instance.PlaySound(string.Empty,SC.voice);}

			//台詞表示
			lines.GetComponent<TypefaceAnimator>().duration = SC.lines.Length * m_ViewBase.SetMove(0.075f,false);
			// Semicolons in the text mark line breaks.
			lines.GetComponent<Text>().text = SC.lines.Replace(";","\n");
			lines.GetComponent<TypefaceAnimator>().Play();

			while(lines.GetComponent<TypefaceAnimator>().isPlaying)
			{
				// Any key completes the typing at once by setting progress to 1 before stopping.
				if (Input.anyKeyDown)
				{
					lines.GetComponent<TypefaceAnimator>().progress = 1;
					lines.GetComponent<TypefaceAnimator>().Stop();
					break;
				}
				yield return null;
			}

		}

		public void HideScript()
		{
			CoreModalControl.Instance.restorModal(this.gameObject);
			gameObject.SetActive(false);
		}


		public override void OnOpen()
		{
			// The first open initializes the view and clears the box; later opens only unlock
			// input.
			if (!isShow)
			{
				isShow = true;
				m_ViewBase.SetInitialize();

				Init();
				EndModelEvent();
			}
			else
			{
				OnUnlockInput();
				EndModelEvent();
			}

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
		public override void OnAddModal()
		{

		}
		public void OnNext()
		{
			m_ViewBase.WaitReleaser();
		}
	}
}

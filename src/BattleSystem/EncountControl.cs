/*
 * Drives the encounter window: two flags, four status bars for each side, the result image, unit
 * deaths and floating damage numbers. ShowEncount resets the bars and activates the window before
 * ViewStatus animates them, and sprites are loaded from Resources under the folder named by
 * TextResource.mode.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;

namespace BattleSystem
{
	public class EncountControl : MonoBehaviour
	{
		public GameObject window;

		public List<GameObject> flags;

		public List<GameObject> views;

		public List<GameObject> units;

		public GameObject textImage;

		public GameObject fontPrefab;

		public GameObject result;

		public List<GameObject> player;

		public List<GameObject> enemy;

		private float _R;

		private float _G;

		private float _B;

		public float R
		{
			get
			{
				return _R;
			}
			set
			{
				_R = value;
			}
		}

		public float G
		{
			get
			{
				return _G;
			}
			set
			{
				_G = value;
			}
		}

		public float B
		{
			get
			{
				return _B;
			}
			set
			{
				_B = value;
			}
		}

		/// <summary>
		/// Expects f to hold at least two sprite names, one for each flag.
		/// </summary>
		public void ShowEncount(string[] f)
		{
			// Empties all eight bars first, so the later fill animation always starts from zero.
			for (int i = 0; i < 4; i++)
			{
				player[i].GetComponent<Image>().fillAmount = 0f;
				enemy[i].GetComponent<Image>().fillAmount = 0f;
			}
			base.gameObject.SetActive(true);
			for (int j = 0; j < 2; j++)
			{
				flags[j].GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/" + f[j]);
			}
			window.GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/encount");
			textImage.GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/encountText");
		}

		public void ViewStatus(List<int> pl, List<int> en)
		{
			for (int i = 0; i < 4; i++)
			{
				// Bars are scaled against 999, so a value of 500 fills about 0.5 of a bar over one
				// second. Both lists need at least four entries.
				player[i].GetComponent<Image>().DOFillAmount((float)pl[i] / 999f, 1f);
				enemy[i].GetComponent<Image>().DOFillAmount((float)en[i] / 999f, 1f);
			}
		}

		public void HideEncount()
		{
			base.gameObject.SetActive(false);
		}

		public void DelUnits(List<int> del)
		{
			for (int i = 0; i < del.Count; i++)
			{
				// Ids up to 9 are used as they are, and larger ids are shifted down by 4; id 12
				// selects units[8].
				int index = del[i] <= 9 ? del[i] : (del[i] - 4);
				units[index].GetComponent<UnitControl>().Death(null);
			}
		}

		public void ViewResult(int r)
		{
			string path;
			// -1 loads the victory image, -2 the win image and 1 the annihilation image; 0 and
			// every other value load the defeat image.
			switch (r)
			{
			default:
				path = "battles/enc_defeat";
				break;
			case -1:
				path = "battles/enc_victory";
				break;
			case -2:
				path = "battles/enc_win";
				break;
			case 1:
				path = "battles/enc_annihilation";
				break;
			}
			result.GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/" + path);
		}

		public void ViewDamage(int value, string font, Camera cam, GameObject obj, int divi)
		{
			GameObject obj2 = UnityEngine.Object.Instantiate(fontPrefab);
			// The copy stays inactive while it is set up, and it is activated only just before
			// Play starts.
			obj2.gameObject.SetActive(false);
			DamageView component = obj2.GetComponent<DamageView>();
			component.Init(cam, obj, views[divi].transform, new Vector2(0f, 10f));
			component.name = $"{divi}.Encount{font} [{value}]";
			component.SetFont(font);
			component.SetDamage(value);
			obj2.gameObject.SetActive(true);
			component.Play(2.5f, true, 0, divi);
		}

		private void Start()
		{
		}

		private void Update()
		{
		}
	}
}

/*
 * Keeps a row of skill icons for each side, index 0 for the player field and 1 for the enemy
 * field, capped at 12 per side. CreateIcon adds an icon or updates the value of one with the same
 * sprite. Delete removes one icon and slides the rest to close the gap, and AllClear destroys all
 * of them. Start must run first because it creates both per-side lists.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace BattleSystem
{
	public class SkillField : MonoBehaviour
	{
		class Icons
		{
			public List<GameObject> skillIcon;
			public Icons()
			{
				skillIcon = new List<GameObject>();
			}
		}

		public GameObject playerField;
		public GameObject enemyField;
		public GameObject iconPrefab;
		private Icons[] icon;
		/// <summary>
		/// Player icons start at x=px (0 unless set) and step right by sx, while enemy icons start
		/// at x=ex and step left, so the fourth enemy icon sits at 390 - 3*32 = 294.
		/// </summary>
		private int ex = 390;
		private int sx = 32;
		private int px;

		void Start ()
		{
			icon = new Icons[]{new Icons(),new Icons()};
		}

		//そのスキルを初めて使用した場合はtrueを返す
		public bool CreateIcon(int d,Sprite sprite,string value)
		{
			// At the cap the oldest icon is removed before the sprite lookup, so this also happens
			// when only an existing icon's value gets updated.
			if(icon[d].skillIcon.Count == 12)
			{
				Delete(d,icon[d].skillIcon,0);
			}

			int px = d != 0 ? ex : this.px;
			int sx = d != 0 ? -this.sx : this.sx;
			px += icon[d].skillIcon.Count * sx;
			int id;
			bool ret = false;
			// Icons are matched by sprite reference; a match only changes its text, and the method
			// then returns false.
			if((id = icon[d].skillIcon.FindIndex(a => a.GetComponent<Image>().sprite == sprite)) != -1)
			{
				icon[d].skillIcon[id].GetComponent<FieldIconControl>().text.text = value;
			}
			else
			{
				icon[d].skillIcon.Add(Instantiate(iconPrefab));
				icon[d].skillIcon.Last().transform.SetParent(d != 0 ? enemyField.transform : playerField.transform);
				icon[d].skillIcon.Last().SetActive(false);
				icon[d].skillIcon.Last().GetComponent<Image>().sprite = sprite;
				icon[d].skillIcon.Last().GetComponent<FieldIconControl>().text.text = value;
				icon[d].skillIcon.Last().transform.localPosition = Vector3.zero;
				icon[d].skillIcon.Last().transform.localScale = Vector3.one;
				icon[d].skillIcon.Last().GetComponent<RectTransform>().anchoredPosition = new Vector3(px,40,0);
				icon[d].skillIcon.Last().SetActive(true);
				// New icons fade from full alpha and drop from y=40 to y=0.
				icon[d].skillIcon.Last().GetComponent<Image>().DOFade(1,0.5f).SetEase(Ease.OutExpo).From();
				icon[d].skillIcon.Last().GetComponent<RectTransform>().DOAnchorPosY(0,0.5f,false).SetEase(Ease.OutExpo);

				ret = true;
			}

			return ret;
		}
		//引数に取ったスキル名がFieldに存在しているか否か
		public int GetIcons(int d,string fn)
		{
			// Matches by sprite name and returns -1 when no icon has it.
			return icon[d].skillIcon.FindIndex(x => x.GetComponent<Image>().sprite.name == fn);
		}
		public void AllClear()
		{
			for(int i = 0;i < icon.Length;++i)
			{
				for(int j = 0;j < icon[i].skillIcon.Count;++j)
				{
					// Icons are destroyed, then the lists are emptied.
					icon[i].skillIcon[j].GetComponent<FieldIconControl>().Death();
				}
				icon[i].skillIcon.Clear();
			}
		}

		public void DelIcons(int d,int id)
		{
			Delete(d,icon[d].skillIcon,id);
		}

		public void Delete(int d,List<GameObject> icon,int id)
		{
			// Out-of-range ids do nothing.
			if(icon.Count > id)
			{
				icon[id].GetComponent<FieldIconControl>().Death();
				icon.RemoveAt(id);
				int px = d != 0 ? ex : this.px;
				int sx = d != 0 ? -this.sx : this.sx;
				for(int i = 0; i < icon.Count;++i)
				{
					icon[i].GetComponent<RectTransform>().DOAnchorPosX(px + (i * sx),0.5f,false);
				}
			}
		}
	}
}

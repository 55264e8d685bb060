/*
 * Holds ten character sprite slots, each with a sub-sprite child, and applies, clears and captures
 * their display state. SetControlComponents finds each slot by the child names SpriteN and
 * SpriteN/subSpriteN and links each sub-sprite to its main sprite. SetSprite and SetSubSprite then
 * apply a list of image data by slot id and blank every slot the list leaves out. GetSprite and
 * GetSubSprite capture each slot's transform.
 */
using UnityEngine;

namespace AvgSystem
{
	public class AvgCharsStageHandler : ComponentsBase
	{
		[SerializeField]
		private AvgMoveHandler[] m_Sprites = new AvgMoveHandler[10];
		[SerializeField]
		private AvgMoveHandler[] m_subSprites = new AvgMoveHandler[10];
		public AvgMoveHandler[] Sprites
		{
			get { return m_Sprites; }
		}
		public AvgMoveHandler[] subSprites
		{
			get { return m_subSprites; }
		}
		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}
		/// <summary>
		/// Runs moveInit on each main sprite, then hides both sprites of every slot and resets
		/// their position, scale and rotation. The loop assumes ten slots in both arrays.
		/// </summary>
		public void SetClear()
		{
			for (int ii = 0; ii < 10; ii++)
			{
				m_Sprites[ii].moveInit();
				setClearSprite(m_Sprites[ii]);
				setClearSprite(m_subSprites[ii]);
			}
		}
		public void setClearSprite(AvgMoveHandler sp)
		{
			if (sp != null)
			{
				sp.spriteRenderer.enabled = false;
				sp.spriteRenderer.sprite = null;
				sp.transform.localPosition = Vector3.zero;
				sp.transform.localScale = Vector3.one;
				sp.transform.localEulerAngles = Vector3.zero;
			}
		}
		/// <summary>
		/// Each entry's id selects the slot, so ids must lie within the array bounds or the lookup
		/// throws. With a repeated id, the later entry is applied last. When sk is true, transform
		/// and color are also copied, and ed is passed on to updateSpriteData.
		/// </summary>
		public void SetSprite(System.Collections.Generic.List<avgViewImageData> listobj, bool sk, bool ed)
		{
			// Flags which slots the list touched. For example, ids 2 and 5 mark only those two,
			// and the final loop blanks slots 0, 1, 3, 4 and 6 to 9.
			System.Collections.Generic.List<bool> spbl = new System.Collections.Generic.List<bool>();
			for (int ii = 0; ii < m_Sprites.Length; ii++)
			{
				spbl.Add(false);
			}
			for (int ii = 0; ii < listobj.Count; ii++)
			{
				avgViewImageData imgData = listobj[ii];
				if (imgData != null)
				{
					int id = imgData.id;
					if (m_Sprites[id] != null)
					{
						m_Sprites[id].updateSpriteData(imgData, imgData.pivot.x, imgData.pivot.y, BinaryLoad.LoadType.Auto, ed);
						m_Sprites[id].spriteRenderer.enabled = imgData.enable;
						m_Sprites[id].spriteBillboard.enabled = imgData.bill;
						if (sk)
						{
							m_Sprites[id].setData2Transform(imgData);
							m_Sprites[id].setData2Color(imgData);
						}
						spbl[id] = true;
					}
				}
			}
			for (int ii = 0; ii < spbl.Count; ii++)
			{
				if (!spbl[ii])
				{
					m_Sprites[ii].spriteRenderer.sprite = null;
					m_Sprites[ii].spriteRenderer.enabled = false;
				}
			}
		}
		/// <summary>
		/// Works like SetSprite for the sub-sprites, with three differences: when sk is true it
		/// copies only color, not transform; it leaves the billboard untouched; and it skips null
		/// slots when blanking untouched ones.
		/// </summary>
		public void SetSubSprite(System.Collections.Generic.List<avgViewImageData> listobj, bool sk, bool ed)
		{
			System.Collections.Generic.List<bool> spbl = new System.Collections.Generic.List<bool>();
			for (int ii = 0; ii < m_subSprites.Length; ii++)
			{
				spbl.Add(false);
			}
			for (int ii = 0; ii < listobj.Count; ii++)
			{
				avgViewImageData imgData = listobj[ii];
				if (imgData != null)
				{
					int id = imgData.id;
					if (m_subSprites[id] != null)
					{
						m_subSprites[id].updateSpriteData(imgData, imgData.pivot.x, imgData.pivot.y, BinaryLoad.LoadType.Auto, ed);
						m_subSprites[id].spriteRenderer.enabled = imgData.enable;
						if (sk)
						{
							m_subSprites[id].setData2Color(imgData);
						}
						spbl[id] = true;
					}
				}
			}
			for (int ii = 0; ii < spbl.Count; ii++)
			{
				if (!spbl[ii] && m_subSprites[ii] != null)
				{
					m_subSprites[ii].spriteRenderer.sprite = null;
					m_subSprites[ii].spriteRenderer.enabled = false;
				}
			}
		}
		/// <summary>
		/// Returns ten new entries in which only transform is filled from the matching main sprite;
		/// all other fields keep their constructor defaults.
		/// </summary>
		public System.Collections.Generic.List<avgViewImageData> GetSprite()
		{
			System.Collections.Generic.List<avgViewImageData> listobj = new System.Collections.Generic.List<avgViewImageData>();
			for (int ii = 0; ii < 10; ii++)
			{
				avgViewImageData temp = new avgViewImageData();
				listobj.Add(temp);
				temp.transform = new TransformSerializer(m_Sprites[ii].transform);
			}
			return listobj;
		}
		public System.Collections.Generic.List<avgViewImageData> GetSubSprite()
		{
			System.Collections.Generic.List<avgViewImageData> listobj = new System.Collections.Generic.List<avgViewImageData>();
			for (int ii = 0; ii < 10; ii++)
			{
				avgViewImageData temp = new avgViewImageData();
				listobj.Add(temp);
				temp.transform = new TransformSerializer(m_subSprites[ii].transform);
			}
			return listobj;
		}

		public override void ResetControlComponents()
		{
			for (int ii = 0;ii < 10 ;ii ++)
			{
				m_Sprites[ii] = null;
				m_subSprites[ii] = null;
			}
			SetControlComponents();
		}

		public override void SetControlComponents()
		{
			for (int ii = 0; ii < 10; ii++)
			{
				m_Sprites[ii] = CheckComponents(m_Sprites[ii], "Sprite" + ii);
				// Each sub-sprite is looked up under its own main sprite's child, and the two are
				// linked only when both are found.
				m_subSprites[ii] = CheckComponents(m_subSprites[ii], "Sprite" + ii + "/subSprite" + ii);
				if (m_Sprites[ii] != null && m_subSprites[ii] != null)
				{
					m_Sprites[ii].SetSpriteParent(m_subSprites[ii]);
				}
			}
		}

	}

}

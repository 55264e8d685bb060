/*
 * Sets the battle background sprite from an advBgs asset and starts the battle BGM; MusicPlay
 * keeps the current music when given an empty name.
 */
using UnityEngine;
using CoreSystem;

namespace BattleSystem
{
	public class StageData : MonoBehaviour
	{
		private BattleView BV;
		private void Awake()
		{
			BV = GameObject.Find("CanvasUi").GetComponent<BattleView>();
		}


		public void CreateStage(string fn)
		{
			Sprite image = BinaryLoad.LoadSprite("advBgs/"+fn,0.5f,0.5f);

			GetComponent<SpriteRenderer>().sprite = image;
		}
		//戦場用BGM
		public void MusicPlay(string fn)
		{
			if(fn != string.Empty)
			{
				SoundManager5.Instance.bgm.Play(fn);
			}
		}
	}
}

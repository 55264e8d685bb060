/*
 * Shows a label and flips between two sprites until the object is hidden. A positive val is
 * appended to the text. Stop ends the loop by deactivating the object, which in Unity also stops
 * its coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
	public class SpriteAnims : MonoBehaviour
	{
		public List<Sprite> image;

		public IEnumerator Play(string txt,int val)
		{
			gameObject.SetActive(true);
			transform.Find("TextAB").GetComponent<Text>().text = txt;
			if(val > 0)
			{
				transform.Find("TextAB").GetComponent<Text>().text += val;
			}

			do
			{
				gameObject.GetComponent<Image>().sprite = image[0];
				yield return new WaitForSeconds(0.25f);
				gameObject.GetComponent<Image>().sprite = image[1];
				yield return new WaitForSeconds(0.5f);
			}
			while(gameObject.activeSelf);
		}
		public void Stop()
		{
			gameObject.SetActive(false);
		}
	}
}

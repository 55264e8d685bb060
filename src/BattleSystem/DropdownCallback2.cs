/*
 * Fills a dropdown with every loaded unit and turns the chosen option into the cut-in unit shown
 * by the BattleControl referenced in BC. Start loads the unit list, and Init builds one option per
 * unit in list order, so an option index is also an index into unitList. Choosing an option calls
 * Play and stores a scroll offset. CallBackClick opens the list and then scrolls it to that
 * offset. SetScript later reads the stored cut-in image back to choose a line of text.
 */
using DataSet;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CoreSystem;
using DG.Tweening;

namespace BattleSystem
{
	public class DropdownCallback2 : MonoBehaviour
	{
		public BattleControl BC;

		private int index;

		private float ysize = 20f;

		private int posion;

		private List<UnitDataSet> unitList;

		private GameObject MainCamera;

		private void Start()
		{
			MainCamera = GameObject.Find("Main Camera");
			unitList = BinaryLoad.ReadDataSet<UnitDataSet>();
			Init();
		}

		public void Init()
		{
			GetComponent<Dropdown>().options.Clear();
			for (int i = 0; i < unitList.Count; i++)
			{
				// Each option reads as list index, id and name, each number padded to three
				// digits; list position 5 with id 12 shows "[005](ID:012) " followed by the name.
				GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}](ID:{1:000}) {2}", i, unitList[i].id, unitList[i].name)));
			}
			GetComponent<Dropdown>().RefreshShownValue();
		}

		public void OnValueChanged(int result)
		{
			Play(result);
			index = result;
			// Clamps the scroll offset so the opened list never scrolls past its end; with 100
			// options, value 50 stays 50, while value 90 (above 79) becomes 78.
			posion = ((GetComponent<Dropdown>().value <= GetComponent<Dropdown>().options.Count - 21) ? GetComponent<Dropdown>().value : (GetComponent<Dropdown>().options.Count - 22));
		}

		public void CallBackClick()
		{
			PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
			pointerEventData.button = PointerEventData.InputButton.Left;
			// A simulated left click opens the dropdown before the coroutine looks for its list.
			ExecuteEvents.Execute(base.gameObject, pointerEventData, ExecuteEvents.pointerClickHandler);
			StartCoroutine("ChangePosition");
		}

		private IEnumerator ChangePosition()
		{
			GameObject listObj;
			// The object named "Content" may not exist yet in the frame of the click, so the
			// search repeats once per frame until it is found.
			while (true)
			{
				listObj = GameObject.Find("Content");
				if (listObj != null)
				{
					break;
				}
				yield return 0;
			}
			// Each option is treated as 20 units high, so offset 78 places the list at y = 1560.
			listObj.transform.localPosition = new Vector3(listObj.transform.localPosition.x, (float)posion * ysize, listObj.transform.localPosition.z);
		}

		public void OnRepeat()
		{
			Play(index);
		}

		public void Play(int id)
		{
			BC.cutinUnitID = unitList[id].image1[0];
		}

		public void SetScript()
		{
			// Finds the first unit whose first image1 entry matches the current cut-in; Play sets
			// the cut-in from the same field.
			int num = unitList.FindIndex((UnitDataSet a) => a.image1[0] == BC.cutinUnitID);
			// Random.Range with integer bounds returns 0, 1 or 2, and each ';' in the chosen text
			// becomes a line break.
			BC.cutinUnitScript = unitList[num].winComm[TextResource.iMode(UnityEngine.Random.Range(0, 3), 3)].Replace(";", "\n");
		}

		private void CameraMotion(float y, Vector3 r)
		{
			MainCamera.transform.DOMoveY(y, 0.5f).SetEase(Ease.OutQuad);
			MainCamera.transform.DOLocalRotate(r, 0.75f).SetEase(Ease.OutQuad);
		}
	}
}

/*
 * Wraps one text field for item skills; the tooltip opens or closes by activating its game object.
 */
#pragma warning disable IDE1006 // Naming Styles

using UIWidgets;
using UnityEngine;

namespace UIMod.Unity.Components {
	public class ItemSkillsTooltip : MonoBehaviour {
		[SerializeField]
		TextAdapter skills;

		public string Skills {
			get => skills.text;
			set => skills.text = value;
		}

		public bool Open {
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}
	}
}

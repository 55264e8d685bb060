/*
 * Exposes skills and tactics text fields for a unit tooltip, which opens or closes by activating
 * its game object.
 */
#pragma warning disable IDE1006 // Naming Styles

using UIWidgets;
using UnityEngine;

namespace UIMod.Unity.Components {
	public class UnitSkillsTooltip : MonoBehaviour {
		[SerializeField]
		TextAdapter skills;
		[SerializeField]
		TextAdapter tactics;

		public string Skills {
			get => skills.text;
			set => skills.text = value;
		}

		public string Tactics {
			get => tactics.text;
			set => tactics.text = value;
		}

		public bool Open {
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}
	}
}

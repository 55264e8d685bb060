/*
 * Component that exposes an assigned autocomplete widget from its game object.
 */
using UIMod.Unity.Widgets;
using UnityEngine;

namespace UIMod.Unity.Components {
	public class AutocompleteRoot : MonoBehaviour {
		public AutocompleteNamedEntity Autocomplete;
	}
}

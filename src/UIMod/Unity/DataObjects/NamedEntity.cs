/*
 * Serializable pair of an id and a display name. ToString returns the name, so string conversion
 * shows the name rather than the id.
 */
using System;
using UnityEngine;

namespace UIMod.Unity.DataObjects {
	[Serializable]
	public struct NamedEntity {
		[SerializeField]
		private string id;
		[SerializeField]
		private string name;

		public string Id {
			get { return id; }
		}

		public string Name {
			get { return name; }
		}

		public NamedEntity(string id, string name) {
			this.id = id;
			this.name = name;
		}

		public override string ToString() {
			return Name;
		}
	}
}

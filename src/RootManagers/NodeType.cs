/*
 * NodeType is a serializable record of three strings, and its copy constructor gives an
 * independent entry with the same values.
 */
using UnityEngine;

namespace RootManagers
{
	[System.Serializable]
	public class NodeType {
		public NodeType(){
			Types = string.Empty;
			Events = string.Empty;
			Files = string.Empty;
		}
		public NodeType( NodeType d ){
			Types = d.Types;
			Events = d.Events;
			Files = d.Files;
		}
		public string Types;
		public string Events;
		public string Files;
	}
}

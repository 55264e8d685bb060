/*
 * NodeEditProject is a serializable record of a system file, a root file and a list of sub files,
 * all empty when first constructed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RootManagers {
	[System.Serializable]
	public class NodeEditProject {

		public NodeEditProject(){
			systemFile = string.Empty;
			rootFile = string.Empty;
			subFile = new List<string> ();
		}

		public string systemFile;

		public string rootFile;

		public List<string> subFile;
	}
}

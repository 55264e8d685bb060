/*
 * NodeEditSystemData holds serializable editor settings: name lists, scene types, two fixed
 * 50-slot arrays, version numbers and screen size. Set overwrites this instance from another one
 * but keeps its own containers. It leaves startNode, rootFile and subFile unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RootManagers {
	[System.Serializable]
	public class NodeEditSystemData  {
		public NodeEditSystemData(){
			startNode = "rootnode";
			saveTitle = new List<string> ();
			sceneTypes = new List<NodeType> ();
			selectNames = new List<string> ();
			eventClass = new List<string> ();
			// Set copies exactly 50 entries from each array, so both sides need at least 50.
			sflg = new int[ 50 ];
			ssflg = new string[ 50 ];
			gameVersions = new GameVersions ();
			rootFile = string.Empty;
			subFile = new List<string> ();
			screenSize = new int[ 2 ];
			screenSize [ 0 ] = 10000;
			screenSize [ 1 ] = 10000;
		}

		public string startNode;
		public List<string> saveTitle;

		public List<NodeType> sceneTypes;

		public List<string> selectNames;

		public List<string> eventClass;

		public int[] sflg;

		public string [] ssflg;

		public GameVersions gameVersions;

		[System.Serializable]
		public class GameVersions
		{
			public GameVersions(){
				gameMajor = 0;
				gameMiner = 0;
				gameString = string.Empty;
				systemMajor = 1;
				systemMiner = 5;
			}
			public int gameMajor;
			public int gameMiner;
			public string gameString;
			public int systemMajor;
			public int systemMiner;
			public void Set( GameVersions d )
			{
				gameMajor = d.gameMajor;
				gameMiner = d.gameMiner;
				gameString = d.gameString;
				systemMajor = d.systemMajor;
				systemMiner = d.systemMiner;
			}
		};

		public string rootFile;

		public List<string> subFile;

		public int[] screenSize;

		public void Set( NodeEditSystemData d )
		{
			// Each list is cleared and refilled instead of replaced, so references to it held
			// elsewhere see the new contents.
			saveTitle.Clear ();
			foreach ( string s in d.saveTitle ) {
				saveTitle.Add ( s );
			}
			selectNames.Clear ();
			foreach ( string s in d.selectNames ) {
				selectNames.Add ( s );
			}
			eventClass.Clear ();
			foreach ( string s in d.eventClass ) {
				eventClass.Add ( s );
			}

			sceneTypes.Clear ();
			foreach ( NodeType s in d.sceneTypes ) {
				// Scene types are copied entry by entry, so the two instances do not share
				// NodeType objects.
				sceneTypes.Add ( new NodeType( s ) );
			}
			for (int i = 0; i < 50; i++) {
				sflg [i] = d.sflg[ i ];
			}
			for (int i = 0; i < 50; i++) {
				ssflg [i] = d.ssflg [i];
			}

			gameVersions.Set ( d.gameVersions );
			// Only the first two entries are copied.
			screenSize [ 0 ] = d.screenSize [ 0 ];
			screenSize [ 1 ] = d.screenSize [ 1 ];
		}
	}
}

/*
 * NodeEditDataSave is a serializable snapshot of NodeEditData. One constructor captures the
 * counter, the subNode flag and each node's fields, and set rebuilds live Nodes from the snapshot
 * and then rebuilds the id lookup. NodeSave holds references to the node's own objects, so the
 * snapshot stays tied to the live nodes until it is serialized.
 */
using UnityEngine;
using System.Collections.Generic;


namespace RootManagers {
	[System.Serializable]
	public class NodeEditDataSave  {
		public int idcounter;
		public NodeEditDataSave(){
			nodes = new List<NodeSave> ();
			subNode = false;
		}

		[System.Serializable]
		public class NodeSave
		{
			public Vector2Serializer position;
			public List<int> groupList;
			public int group;
			public Vector2Serializer groupSize;
			public RootManagerDataNode data;

			public NodeSave(){
				position = null;
				data = null;
				groupList = null;
				group = -1;
				groupSize = null;
			}
			public NodeSave( Node n ){
				position = n.position;
				data = n.data;
				groupList = n.groupList;
				group = n.group;
				groupSize = n.groupSize;
			
			}
		};



		public List<NodeSave> nodes;
		public bool subNode;


		public NodeEditDataSave( NodeEditData d ){
			idcounter = d.idcounter;
			subNode = d.subNode;
			nodes = new List<NodeSave> ();
			foreach( Node n in d.nodes )
			{
				nodes.Add ( new NodeSave( n ) );
			}
		}

		public void set( NodeEditData d , NodeEditSystemData s ){
			d.idcounter = idcounter;
			d.subNode = subNode;
			d.nodes = new List<Node> ();
			foreach (NodeSave n in nodes) {
				// The Node constructor sets up fresh group fields, so the saved ones are copied in
				// afterwards, and null checks let snapshots without them load.
				Node ns = new Node ( n.position.x , n.position.y , n.data , d , s );
				if (n.groupList != null) {
					foreach ( int gn in  n.groupList )
					{
						ns.groupList.Add ( gn );
					}
				}
				ns.group = n.group;
				if (n.groupSize != null) {
					ns.groupSize = new Vector2Serializer (n.groupSize);
				}
				d.nodes.Add (ns);
			}
			// The id lookup works again, but every node's TargetNodes cache stays empty until
			// TargetNodesUpdate is called.
			d.createTemp ();
		}


		public NodeSave findNodes( int id ){
			return nodes.Find ( (NodeSave a ) => a.data.id == id );
		}

		public int findNodes( string s ){
			// Returns the index of the first name match, or -1 if there is none.
			return nodes.FindIndex ( (NodeSave a ) => a.data.Name == s );
		}

		public RootManagerDataNode findNodeDatas( int id ){
			NodeSave n = nodes.Find ( (NodeSave a ) => a.data.id == id );
			if (n != null) {
				return n.data;
			}
			return null;
		}

	}

}

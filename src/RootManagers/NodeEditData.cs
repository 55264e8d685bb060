/*
 * NodeEditData owns the editor's node list and an id-to-Node dictionary used for every lookup by
 * id. Each create and delete rebuilds the dictionary with createTemp. Because the dictionary is
 * not serialized, it must be rebuilt after loading before findNodes can succeed.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RootManagers {
	public class NodeEditData  {
		
		public Node selection;
		public Node tagetSelection;
		public int connecting;

		/// <summary>
		/// Goes up after each creation and never goes down, so ids of deleted nodes are not reused.
		/// </summary>
		public int idcounter;

		public List<Node> nodes;
		[System.NonSerialized]
		public Dictionary<int,Node> tempnodes;

		public bool viewMemo;
		public bool subNode;

		public int addCount;

		public NodeEditData( NodeEditSystemData sd ){
			selection = null;
			tagetSelection = null;
			connecting = -1;
			idcounter = 0;
			nodes = new List<Node> ();
			tempnodes = new Dictionary<int, Node> ();
			subNode = false;
			addCount = 0;
		}

		public Node findNodes( int id ){
			if ( tempnodes.ContainsKey ( id ) ) {
				return tempnodes [ id ];
			}
			return null;
		}

		public Node nodeCreate( float x , float y ,string nm , NodeEditSystemData s){
			// With idcounter 3, the new node gets id 3 and the counter becomes 4.
			RootManagerDataNode data = new RootManagerDataNode ( idcounter );
			data.Name = nm;
			Node n = new Node ( x , y , data , this , s );
			nodes.Add ( n );
			nodes.Sort ();
			createTemp ();
			idcounter++;
			return n;
		}


		public Node nodeReset( int i , string nm ){
			if ( tempnodes.ContainsKey ( i )) {
				Node n = tempnodes[ i ];
				// The node gets a fresh data record, so its out links are dropped, while its
				// position and group settings stay.
				n.data = new RootManagerDataNode ( i );
				n.data.Name = nm;
				return n;
			}
			return null;
		}

		public void nodeDelete( int d ){
			if ( tempnodes.ContainsKey ( d ) ) {
				Node n = tempnodes [ d ];
				// delTargets only changes outNode ids, so the TargetNodes caches of the other
				// nodes keep their old entries until TargetNodesUpdate runs.
				foreach (Node n2 in nodes) {
					n2.delTargets (n);
				}
				nodes.Remove ( n );
				createTemp ();
			}
		}

		public void nodeDelete( Node ts ){
			int d = ts.data.id;
			if ( tempnodes.ContainsKey ( d ) ) {
				foreach (Node n2 in nodes) {
					n2.delTargets (ts);
				}
				nodes.Remove ( ts );
				createTemp ();
			}
		}

		public void createTemp(){
			// If two nodes share an id, the later one in the list wins.
			tempnodes.Clear ();
			foreach (Node n in nodes) {
				tempnodes [ n.data.id ] = n;
			}
		}
	}
}

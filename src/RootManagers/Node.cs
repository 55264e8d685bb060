/*
 * Node is one box in a node-graph editor: a position, a data record whose outNode entries link to
 * other nodes by id, a cached list of the Node objects those ids resolve to, and group settings.
 * Links live as ids in data.outNode, and TargetNodesUpdate turns them into Node references through
 * the owning NodeEditData lookup, so that lookup has to be rebuilt before targets can resolve. The
 * Rect helpers lay out the header, the value rows and the group box in unscaled units and multiply
 * by pf. Nodes sort by data id.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RootManagers
{
	public class Node : System.IComparable
	{
		/// <summary>
		/// Reads convert the serializable field to a Vector2, and writes swap in a new
		/// Vector2Serializer rather than changing the old one.
		/// </summary>
		public Vector2 Position{
			get { return position.toVector2(); }
			set {
				position = new Vector2Serializer( value );
			}
		}
		public Vector2Serializer position;

		private NodeEditData m_nodeedit;

		private NodeEditSystemData m_nodesystem;

		public RootManagerDataNode data;

		public UnityEngine.Vector2 nodeRect{ get { return new UnityEngine.Vector2 ( 128f , 15f ); } }

		/// <summary>
		/// Kept parallel to data.outNode by index, so entry i belongs to outNode[i] and is null
		/// when that id does not resolve.
		/// </summary>
		private List<Node> TargetNodesList = new List<Node>() { };

		public List<Node> TargetNodes()
		{
			return TargetNodesList;
		}

		public void TargetNodesUpdate()
		{
			// findNodes returns null for unknown ids, including -1, and the null is still added so
			// the indices stay aligned with outNode.
			TargetNodesList.Clear ();
			foreach( OutNodes o in data.outNode ){
				Node n = m_nodeedit.findNodes ( o.id );
				TargetNodesList.Add ( n );
			}
		}

		public int FindThisNodesIndex( Node n )
		{
			// Returns -1 when n is not linked from this node.
			return data.outNode.FindIndex ( ( OutNodes a) => { return a.id == n.data.id; } );
		}

		public bool TargetCheck( int n ){
			return ! ( data.outNode.FindIndex ( ( OutNodes a) => { return a.id == n; } ) == -1 );
		}

		public void ConnectTo( Node target , int n)
		{
			// A target that is already linked is ignored. Otherwise slot n is overwritten if it
			// exists, or a "next" link is appended: with two slots and n = 5, the new link goes to
			// index 2, not 5.
			if ( data.outNode.FindIndex ( ( OutNodes a) => { return a.id == target.data.id; } ) == -1 ) {
				if ( n < data.outNode.Count ) {
					data.outNode [ n ].id = target.data.id;
				} else {
					data.outNode.Add ( new OutNodes ( "next" , target.data.id ) );	
				}
				TargetNodesUpdate ();
			}
		}

		public List<int> groupList;

		public Color[] groupColors = new Color[]{
			Color.white ,
			new Color ( 0.5f , 0.5f , 1f ) ,
			new Color ( 0.8f , 0.5f , 1f ) ,
			new Color ( 0.5f , 0.8f , 1f ) ,
			new Color ( 0.8f , 0.8f , 1f ) ,
			new Color ( 1f , 0.5f , 0.5f ) ,
			new Color ( 1f , 0.8f , 0.5f ) ,
			new Color ( 1f , 0.5f , 0.8f ) ,
			new Color ( 1f , 0.8f , 0.8f ) ,
			new Color ( 0.5f , 1f , 0.5f ) ,
			new Color ( 0.8f , 1f , 0.5f ) ,
			new Color ( 0.5f , 1f , 0.8f ) ,
			new Color ( 0.8f , 1f , 0.8f ) ,
			new Color ( 0.5f , 1f , 1f ) ,
			new Color ( 0.8f , 1f , 1f ) ,
			new Color ( 1f , 0.5f , 1f ) ,
			new Color ( 1f , 0.8f , 1f ) ,
			new Color ( 1f , 1f , 0.5f ) ,
			new Color ( 0f , 0.8f , 0f ) ,
		};

		public int group;
		public Vector2Serializer groupSize;

		public Node( float x , float y,  RootManagerDataNode da , NodeEditData ow , NodeEditSystemData st){
			data = new RootManagerDataNode ( da );
			position = new Vector2Serializer ( x , y );
			m_nodeedit = ow;
			m_nodesystem = st;
			groupList = new List<int> ();
			group = -1;
			groupSize = new Vector2Serializer ( 200f, 200f );
		}

		public Rect getValusTarget( int n , bool b , float pf , float hf ){
			// Row n sits below the header: with position (10,20), n = 0 and pf = hf = 1, this
			// gives (10, 35, 128, 15).
			return new Rect ( position.x * pf , ( position.y + nodeRect.y * ( n + 1 ) ) * pf , nodeRect.x * pf , nodeRect.y * hf * pf );
		}

		public Rect getHeadRect( float pf ){
			return new Rect (position.x * pf , position.y * pf , nodeRect.x * pf , nodeRect.y * pf );
		}

		public Rect getWindowHeadRect( float pf ){
			return new Rect (position.x * pf , position.y * pf , nodeRect.x * pf , ( nodeRect.y + 15f ) * pf );
		}

		public Rect getWindowRectValusTarget( int n , float pf ){
			// Height is 30 + 15·n + 20, so a node with two out links is 80·pf tall.
			return new Rect ( position.x * pf , position.y * pf , nodeRect.x * pf , ( 30f + nodeRect.y * n + 20f ) * pf );
		}

		public Rect getWindowValusTarget( int n , float pf ){
			// Rows start 21 units down and step by 15, and each row is inset 4 units from the
			// left.
			return new Rect ( ( position.x + 4f ) * pf , ( position.y + 21f + nodeRect.y * ( n + 1 ) ) * pf , nodeRect.x * pf , 13f * pf );
		}

		public Rect getWindowBlankValusTarget( int n , float pf ){
			return new Rect ( ( position.x + 5f ) * pf , ( position.y + 25f + nodeRect.y * ( n + 1 ) ) * pf , ( nodeRect.x - 10f ) * pf , 6f * pf );
		}


		public Rect getHeadRectHit( float pf ){
			// Centred horizontally on position, with its top 22.5 units above it and a height of
			// 30: position (100,100) with pf 1 gives (36, 77.5, 128, 30).
			return new Rect ( ( position.x - nodeRect.x * 0.5f ) * pf , ( position.y - nodeRect.y - nodeRect.y * 0.5f )* pf , nodeRect.x * pf , ( nodeRect.y + nodeRect.y )* pf );
		}

		public Rect getHeadRectGrp( float pf ){
			return new Rect (position.x * pf , position.y * pf , groupSize.x * pf , groupSize.y * pf );
		}

		public bool testBoxRect( Vector2 xy , Rect wh , Vector2 xwh , float pf )
		{
			// The selection comes in screen units; dividing by pf brings it into node units, where
			// the node's own box is built with pf 1.
			float x = (wh.width - xwh.x) / pf;
			float y = (wh.height - xwh.y) / pf;
			float xx = xy.x / pf;
			float yy = xy.y / pf;
			Rect selection = new Rect (xx, yy , x, y);

			// Node box test
			Rect bf = getWindowRectValusTarget ( data.outNode.Count , 1 );
			// Nodes with mode 8 are tested against their group box instead of the window box.
			if (data.nodeModeType == 8) {
				bf = getHeadRectGrp (1);
			}

			// The inequalities are strict, so a selection that only touches an edge does not
			// select the node.
			if (
				bf.x + bf.width > xx && bf.x < xx + x  &&
				bf.y + bf.height > yy && bf.y < yy + y
			) {
				return true;
			}
			return false;
		}

		public void delTargets( Node n )
		{
			int idx = data.outNode.FindIndex ( ( OutNodes a) => { return a.id == n.data.id; } );
			if (idx != -1) {
				// The slot is set to -1 instead of being removed, so the indices of the other
				// links keep their places.
				data.outNode [ idx ].id = -1;
			}
		}

		public void OnGUI( float pf )
		{
		}

		public void OnDrawBlock( float pf )
		{
		}

		public void DrugDrawConnection( Vector2 from , Vector2 to , int i , float pf){
		}



		public void GetDrawConnectionNode( float pf , Texture2D al , Texture2D ar ){
			// The same set is handed to every GetDrawConnection call for this node.
			HashSet<Vector3> alist = new HashSet<Vector3> ();
			for (int i = 0; i < TargetNodesList.Count; i++) {
				if (TargetNodesList [i] != null ) {
					GetDrawConnection (TargetNodesList [i], i, pf, al, ar, alist);
				}
			}
		}

		public void GetDrawConnection( Node n , int i , float pf , Texture2D al, Texture2D ar , object alist)
		{
		}

		//Implement IComparable CompareTo method
		public int CompareTo(object obj)
		{
			if(obj == null) return 1;

			//比較対象がNodeではないならここで弾く
			if(this.GetType() != obj.GetType())
			{
				throw new System.ArgumentException("別の型とは比較できません。","obj");
			}

			// A positive result means this node has the higher id, so List.Sort puts nodes in
			// ascending id order.
			return data.id - ((Node)obj).data.id;

		}
	}
}

/*
 * Draws a LineRenderer path from this object, which is moved to startPos, through optional
 * waypoint transforms to endPos, and hides the line when either end is missing or inactive.
 * SetControlComponents and SetLineObject rebuild the points, and the colour setters pick entries
 * from a small fixed palette.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class AutoLiner : ComponentsBase
{
	[SerializeField] LineRenderer	line;
	[SerializeField] Transform		startPos;
	[SerializeField] Transform      endPos;
	[SerializeField] Transform[]    Positions;
	
    [SerializeField] Color startColor = ComponentsBase.exColor(1f,164f,0f,1f);
	[SerializeField] Color endColor = ComponentsBase.exColor(1f,164f,0f,1f);

	override public void ResetControlComponents()
	{
		line = GetComponent<LineRenderer>();
	}
	
	public override void SetControlComponents()
	{

		LineUpdate();
        line.startColor = startColor;
        line.endColor   = endColor;
		
	}

    /// <summary>
    /// Only the two end points are drawn 5 units below their transforms; the waypoints keep their
    /// own positions.
    /// </summary>
    Vector3 SetVec(Vector3 v)
    {
        v.y = v.y - 5;
        return v;
    }


    void LineUpdate()
    {
        if (startPos != null)
        {
            transform.position = startPos.position;
        }


        var pos = GetLinePosition();

        if (pos != null) {
            line.positionCount = pos.Length;
            line.SetPositions(pos);
            line.enabled = true;
        }
        else {
            line.enabled = false;
        }
    }

	public Vector3[] GetLinePosition(){

		List<Vector3> listPos = new List<Vector3> ();

		// Returns null unless the renderer and both end transforms exist and are active in the
		// hierarchy; LineUpdate turns a null result into a disabled line. Null waypoints are
		// skipped.
		if(line != null && endPos != null && (endPos.gameObject.activeInHierarchy) && startPos != null && (startPos.gameObject.activeInHierarchy)){


			listPos.Add (SetVec(this.transform.position));

			foreach(Transform p in Positions){

				if(p != null)listPos.Add (p.position);

			}

			listPos.Add (SetVec(endPos.position));


			return listPos.ToArray ();

		}

		return null;
	}


	void Start () {
	
	}
	
	void Update () {
	
	}

	public void SetLineObject(Transform start,Transform end){

		startPos = start;
		endPos = end;

		LineUpdate ();

	}

	public void SetColors(int n){

		SetColors (n,n);

	}

	public void SetColors(int[] n){

		// Uses only the first two entries, so the array needs at least two.
		SetColors (n[0],n[1]);

	}
	public void SetColors(int n1,int n2){



		// Valid indices run from 0 to 4; any other index throws.
		Color[] colData = new Color[]{
			Color.white,
			new Color(0f,1.64f,1f,1f),
			new Color(1f,1.64f,0f,1f),
			Color.red,
			Color.black,
		};


		startColor = colData [n1];
		endColor   = colData [n2];

		line.startColor = startColor;
		line.endColor   = endColor;


	}
}

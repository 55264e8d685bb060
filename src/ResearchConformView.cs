/*
 * Turns cue tags into slide animations: "open" slides in and "close" slides out. Other tags, such
 * as "wait", match no case here.
 */
using UnityEngine;

public class ResearchConformView : ViewStandardBase
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	public override void OnExecCue(string[] tag)
	{
		switch(tag[0])
		{
			case "open":
				StartCoroutine(ShowSlideMotionStandard());
				break;

			case "close":
				StartCoroutine(CloseSlideMotionStandard());
				break;
		}
	}
}

/*
 * Each frame, this object turns to face the target's position at its own height, so it turns only
 * about the vertical axis. setTarget chooses the target by index into a fixed list of object
 * names.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    public Transform target;
    /// <summary>
    /// Index 0 is empty and stands for no target in setTarget.
    /// </summary>
    string[] targetName = new[] { "", "bg3d", "bg_Sprite0", "bg_Sprite1", "bg_Sprite2", "bg_Sprite3", "bg_Sprite4", "bg_Sprite5", "bg_Sprite6", "bg_Sprite7", "Sprite0", "Sprite1", "Sprite2", "Sprite3", "Sprite4", "Sprite5", "Sprite6", "Sprite7", "Sprite8", "Sprite9" };
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
        if (target != null)
		{
			Vector3 targetPos = this.target.transform.position;
			// Using this object's own height keeps the look direction level.
			targetPos.y = transform.position.y;
			transform.LookAt(targetPos);
		}
	}

    /// <summary>
    /// An n outside 0–19 throws IndexOutOfRangeException.
    /// </summary>
    public void setTarget(int n)
    {
        if (n != 0)
        {
            // GameObject.Find sees only active objects. When none matches, it returns null and
            // the current target is kept.
            GameObject found = GameObject.Find(targetName[n]);
            if (found != null)
            {
                target = found.GetComponent<Transform>();
            }
        }
        else
        {
            // With no target, Update stops turning the object, and it keeps its last rotation.
            target = null;
        }
    }
}

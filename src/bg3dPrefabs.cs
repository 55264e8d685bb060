/*
 * On Awake, spawns the "shops" resource at this object's position and parents it here.
 */
using UnityEngine;

public class bg3dPrefabs : MonoBehaviour {

	void Awake () {
	    GameObject obj =(GameObject)Instantiate(Resources.Load("shops"), transform.position, Quaternion.identity);
        obj.transform.parent = transform;
	}
	
	void Start () {
	
	}
    void Update()
    {
        
    }
}

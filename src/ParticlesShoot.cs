/*
 * Each Space press spawns the current particles prefab at this transform, plays its ParticleSystem
 * and advances the index, wrapping to 0 after the last. OnGUI shows the prefab that fires next.
 */
using UnityEngine;

public class ParticlesShoot : MonoBehaviour {

	public GameObject bulletGO;
	public float speed;
	private int a=0;
	public GameObject[] particles;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space))
		{
			print(particles[a].name);
			GameObject GO = (GameObject)Instantiate(particles[a],transform.position,transform.rotation);

			GO.GetComponent<ParticleSystem>().Play ();
			a++;
			if(a>=particles.Length)
			{
				a=0;
			}
		}

	}



	void OnGUI()
	{
		
		GUI.Label(new Rect(10,10,150,150),particles[a].ToString());
		
	}
}

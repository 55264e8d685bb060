/*
 * Plays the MovieTexture once, then destroys its GameObject 0.25 seconds after the clip's
 * duration, or after the duration field when the clip reports none.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovieControl : MonoBehaviour
{
	public MovieTexture movie;
	public float duration;
	bool isDestroy;
	Coroutine col;
	// Use this for initialization
	void Start ()
	{
		col = StartCoroutine(moviePlay());
	}

	IEnumerator moviePlay()
	{
		movie.Play();
		float delay = movie.duration;

		if(delay <= 0.0f)
		{
			delay = this.duration;
		}

		yield return new WaitForSeconds(delay + 0.25f);
		movie.Stop();
		isDestroy = true;

		yield return null;
	}


	// Update is called once per frame
	void Update ()
	{
		// Destruction happens here in Update, through the isDestroy flag the coroutine sets.
		if(this.isDestroy == true)
		{
			this.isDestroy = false;
			this.StopCoroutine(col);
			Object.Destroy(base.gameObject);
		}
	}
}

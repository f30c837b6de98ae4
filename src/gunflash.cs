/*
 * Shows a short muzzle-flash sequence on every frame where guncontrol.fireend is set. Update
 * starts a coroutine that shows flash2, then this object's renderer, then flash1, and then plays
 * the smoke animation. LateUpdate clears the flag.
 */
using UnityEngine;
using System.Collections;

public class gunflash : MonoBehaviour {

	public GameObject flash1;
	public GameObject flash2;
	public GameObject animeSmoke;
	Animator anime;
	

	void Start () {
	
		anime = animeSmoke.GetComponent<Animator> ();
		// All three renderers start hidden, so only the coroutine makes them visible.
		GetComponent<Renderer> ().enabled = false;
		flash1.GetComponent<Renderer> ().enabled = false;
		flash2.GetComponent<Renderer> ().enabled = false;
	}
	

	void Update () 
	{

		if ( guncontrol.fireend )
		{
			firesprite();
		}
	}

	// The shot's flag is cleared only after every Update of the frame, gunshake's too, has read it.
	void LateUpdate ()
	{
		guncontrol.fireend = false;
	}



	public void firesprite ()
	{
		StartCoroutine ("firespritewait");
	}

	
	/// <summary>
	/// Timing: flash2 shows for 0.02 s, a 0.03 s gap follows, then this renderer for 0.03 s and
	/// flash1 for 0.04 s, about 0.12 s in all. Shots close together run separate coroutines that
	/// toggle the same renderers.
	/// </summary>
	IEnumerator firespritewait ()
	{
		flash2.GetComponent<Renderer> ().enabled = true;
		yield return new WaitForSeconds (0.02f);
		flash2.GetComponent<Renderer> ().enabled = false;
		yield return new WaitForSeconds (0.03f);
		GetComponent<Renderer> ().enabled = true;
		yield return new WaitForSeconds (0.03f);
		GetComponent<Renderer> ().enabled = false;
		flash1.GetComponent<Renderer> ().enabled = true;
		yield return new WaitForSeconds (0.04f);
		flash1.GetComponent<Renderer> ().enabled = false;
		anime.Play ("smokestart");
	}
	
}

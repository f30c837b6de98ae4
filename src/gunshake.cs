using UnityEngine;
using System.Collections;

public class gunshake : MonoBehaviour 
{

	Animator animeshake;

	void Start () 
	{
	
		animeshake = GetComponent<Animator> ();


	}

	void Update () 
	{
		// This is true only until gunflash clears it, so the order of the Update calls decides
		// whether the shake plays.
		if ( guncontrol.fireend )
		{
			animeshake.Play ("gunshake");
			StartCoroutine ("gunshakewait");
		}
	}
	
	IEnumerator gunshakewait ()
	{
		yield return new WaitForSeconds (0.2f);
		animeshake.Play ("iddlegun");
	}
}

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
		// This is true for the frame of the shot: gunflash clears it in LateUpdate.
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

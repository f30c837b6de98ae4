/*
 * Spawns a hole prefab as a child of this object whenever positionSR.firestart is set. The flag is
 * cleared at once, so each shot gives one hole.
 */
using UnityEngine;
using System.Collections;

public class meta : MonoBehaviour {

	public GameObject hole;
	Vector3 position;
	public GameObject childObject;

	void Start ()
	{
		position = new Vector3 (0f, 0f, 0f);
	}


	void Update ()
	{
	
		if ( positionSR.firestart ) 
		{
			StartCoroutine ("holewait");
		}
	}

	IEnumerator holewait ()
	{
		GameObject childObject = Instantiate(hole) as GameObject;
		childObject.transform.parent = gameObject.transform;
		positionSR.firestart = false;
		yield return new WaitForSeconds (0.1f);
	}


}

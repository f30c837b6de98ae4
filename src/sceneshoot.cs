/*
 * Click handler with an empty body: clicking this object's collider does nothing.
 */
using UnityEngine;

public class sceneshoot : MonoBehaviour {

	void OnMouseDown ()
	{
	}


}

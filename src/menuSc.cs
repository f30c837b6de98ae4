/*
 * Each click on this object raises menuint, stopping at 9, and plays the holder animator state
 * named by that number.
 */
using UnityEngine;

public class menuSc : MonoBehaviour {

	public GameObject menuHolder;
	public int menuint;
	Animator animeMenu;

	void Start () 
	{
		menuint = 0;
		animeMenu = menuHolder.GetComponent<Animator> ();
	}

	
	void Update () {
	
	}


	void OnMouseDown ()
	{
		if ( menuint < 9  )
		{
			menuint += 1;
		}
		animeMenu.Play ("" + menuint);

	}
}

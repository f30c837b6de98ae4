/*
 * Handles scene navigation. Escape quits the application. A click on scPlus, scMinus or scShoot
 * loads the next build index, index 0 or the scene named "shooting". Start copies the inspector
 * value gunInt into the static GunInt so that other scripts can read it.
 */
using UnityEngine;

public class scene : MonoBehaviour {

	public GameObject scPlus;
	public GameObject scMinus;
	public GameObject scShoot;
	public static int GunInt;
	public int gunInt;
	

	void Start ()
	{
		GunInt = gunInt;
	}

	void Update () 
	{
		
		
		

		if ( Input.GetKeyDown ( KeyCode.Escape ) )
		{
			Application.Quit ();
		}
		if ( Input.GetMouseButtonDown(0) )
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay ( Input.mousePosition );
			if ( Physics.Raycast ( ray , out hit ) )
			{
				if (hit.collider.gameObject.name == scPlus.name)
				{
					Application.LoadLevel (Application.loadedLevel + 1);
				}
				if (hit.collider.gameObject.name == scMinus.name)
				{
					Application.LoadLevel (0);
				}
				if (hit.collider.gameObject.name == scShoot.name)
				{
					Application.LoadLevel ("shooting");
				}


				
			}
		}


	}
}

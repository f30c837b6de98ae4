/*
 * Runs the start screen. Start greys the background object named "Pozadina", plays the idle
 * animation and shows PlayText. Every frame, inputSc raycasts a click and dispatches on the name
 * of the object it hits. Clicking select starts startwait, which plays the "play" animation, waits
 * one second, then sets thegame.menuInt to 2 and restores the background to white. more, rate and
 * share each call the method of the same name on the current Android activity.
 */
using UnityEngine;
using System.Collections;

public class startScene : MonoBehaviour {

	public GameObject startObj;
	public GameObject more;
	public GameObject rate;
	public GameObject share;
	GameObject pozadina;
	public GameObject PlayText;
	Animator animestart;
	public GameObject select;

	void Start () 
	{

		// GameObject.Find returns null when no active object has this name, and the next line
		// would then throw.
		pozadina = GameObject.Find ("Pozadina");
		pozadina.GetComponent<SpriteRenderer> ().color = Color.gray;
		animestart = startObj.GetComponent<Animator> ();
		animestart.Play ("iddle");
		thegame.loaded = true;
		// Sets the text's sorting layer by name, so a sorting layer called "1000" must exist.
		PlayText.GetComponent<MeshRenderer> ().sortingLayerName = "1000";
		PlayText.GetComponent<MeshRenderer> ().enabled = true;

	}
	
	void Update ()
	{

		inputSc ();
	}

	IEnumerator startwait ()
	{
		// loaded is cleared before the one-second wait. Clicking select again during the wait
		// starts another coroutine.
		thegame.loaded = false;
		animestart.Play ("play");
		PlayText.GetComponent<MeshRenderer> ().enabled = true;
		yield return new WaitForSeconds (1);
		thegame.menuInt = 2;
		pozadina.GetComponent<SpriteRenderer> ().color = Color.white;
	}

	void inputSc ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if ( hit.collider.gameObject.name == select.name )
				{
					StartCoroutine ("startwait");
				}

				if ( hit.collider.gameObject.name == more.name )
				{
					Debug.Log ("more");
					if (!Application.isEditor)
					{
						// These Android calls are skipped in the editor, and the using blocks
						// release both Java references after the call.
						using (var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
							using (var activity = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
							activity.Call("more", "");
					}
				}
				if ( hit.collider.gameObject.name == rate.name )
				{
					Debug.Log ("rate");
					if (!Application.isEditor)
					{
						using (var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
							using (var activity = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
							activity.Call("rate", "");
					}
				}
				if ( hit.collider.gameObject.name == share.name )
				{
					Debug.Log ("share");
					if (!Application.isEditor)
					{
						using (var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
							using (var activity = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
							activity.Call("share", "");
					}
				}

			}
		}
	}
}

/*
 * Runs the shooting-range screen. Each frame, Gyro moves the shootingRange target by accelerometer
 * or virtual-joystick input. A click raycasts into the scene, and the object it hits is matched by
 * name: it toggles the input mode, zooms, fires or goes back. Firing sets the static firestart
 * flag, which meta reads to spawn a hole. It also plays the shot sound and briefly shows the flash
 * sprite while lifting the hand.
 */
using UnityEngine;
using System.Collections;

public class positionSR : MonoBehaviour {

	public AudioSource audio1;
	public GameObject handObj;
	public GameObject inputAcc;
	public GameObject fireSprite;
	public GameObject zoomObj;
	public GameObject zoomP;
	public GameObject zoomM;
	public GameObject shootingRange;
	public GameObject childObject;
	public GameObject meta;
	public GameObject hole;
	Vector3 position;
	public GameObject applicationback;
	/// <summary>
	/// Set here on a shot and cleared by meta once it has spawned a hole.
	/// </summary>
	public static bool firestart;
	public GameObject shootObj;
	public static bool shoot;
	public float speed = 0.5f;
	float aa;


	Animator zoomanim;
	bool Acc;
	public float XxTemp;
	public float YYTemp; 


	void Start () 
	{
		fireSprite.GetComponent<SpriteRenderer> ().enabled = false;
		zoomanim = zoomObj.GetComponent<Animator> ();
		// Speed 0 freezes the zoom animation in place. Pressing zoomP or zoomM sets the speed to 1
		// or -1, so the animation runs forward or backward until the mouse button is released.
		zoomanim.speed = 0f;
		thegame.loaded = true;
		inputAcc.GetComponent<SpriteRenderer> ().color = Color.white;
		Acc = false;


	}

	void Update ()
	{
		Gyro ();



		if ( Input.GetMouseButtonDown(0) )
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay ( Input.mousePosition );
			if ( Physics.Raycast ( ray , out hit ) )
			{
				
				// Buttons are matched by GameObject name, so any collider whose object shares a
				// button's name triggers that button too.
				if (hit.collider.gameObject.name == inputAcc.name)
				{
					Acc = !Acc;
					if ( Acc == true )
					{
						inputAcc.GetComponent<SpriteRenderer> ().color = Color.gray;
					} else {inputAcc.GetComponent<SpriteRenderer> ().color = Color.white;}
				}


				if (hit.collider.gameObject.name == zoomP.name)
				{
					zoomanim.speed = 1f;
				}
				if (hit.collider.gameObject.name == zoomM.name)
				{
					zoomanim.speed = -1f;
				}
				if ( hit.collider.gameObject.name == shootObj.name )
				{
					firestart = true;
					audio1.Play();
					StartCoroutine ("firespritewait");
		
				}
				if ( hit.collider.gameObject.name == applicationback.name )
				{
					thegame.loaded = false;
					thegame.menuInt = 3;
				}

			}
	}

		if ( Input.GetMouseButtonUp(0) )
		{
			zoomanim.speed = 0f;
		}
	}



	
	IEnumerator firespritewait ()
	{
		// Lifts the hand 0.1 up and lowers it again after 0.01 s, about one frame. Overlapping
		// shots each add and remove their own offset, so the hand returns to where it started.
		handObj.transform.position = handObj.transform.position + new Vector3 (0f, 0.1f, 0f);
		fireSprite.GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (0.01f);
		fireSprite.GetComponent<SpriteRenderer> ().enabled = false;
		handObj.transform.position = handObj.transform.position + new Vector3 (0f, -0.1f, 0f);
	}
	IEnumerator animeplus ()
	{
		zoomanim.speed = 1f;
		zoomanim.Play ("meta zoom1");
		yield return new WaitForSeconds (0.4f);
		zoomanim.speed = 0f;
	}

	IEnumerator animeminus ()
	{
		zoomanim.speed = -1f;
		zoomanim.Play ("meta zoom1");
		yield return new WaitForSeconds (0.4f);
		zoomanim.speed = 0f;
	}

	public void Gyro ()
	{
		
		if ( Acc == true ) 
		{
			// Dividing by -50 scales the tilt down and inverts x. For example, acceleration x 0.5
			// gives -0.01, so the target moves 0.01 left every frame while the device is tilted.
			XxTemp = Input.acceleration.x /  -50;
			YYTemp = Input.acceleration.y /  50;
				
			Vector3 pos = new Vector3 ( XxTemp , YYTemp );
			Vector3 temp12 = shootingRange.transform.position;
			// The current position is clamped to ±2 before the offset is added. The target can
			// therefore sit just past the limit by one frame's offset, for example 2 + 0.01.
			temp12.x = Mathf.Clamp (temp12.x, -2f, 2f);
			temp12.y = Mathf.Clamp (temp12.y, -2f, 2f);
			shootingRange.transform.position = pos + temp12;
		}

		
		if ( Acc == false ) 
		{
			XxTemp = VirtualJoystickRegion.x / -50;
			YYTemp = VirtualJoystickRegion.y / 50;

			
			// A NaN from the joystick is replaced with zero, so a NaN never reaches the target's
			// position.
			if ( float.IsNaN(XxTemp) == true ){XxTemp = 0f;}
			if ( float.IsNaN(YYTemp) == true ){YYTemp = 0f;}
		
			Vector3 pos = new Vector3 ( XxTemp , YYTemp );
			Vector3 temp12 = shootingRange.transform.position;
			temp12.x = Mathf.Clamp (temp12.x, -2f, 2f);
			temp12.y = Mathf.Clamp (temp12.y, -2f, 2f);
			shootingRange.transform.position = pos + temp12;

		}
		
	}
}

/*
 * Keeps one static ammo count shared by all instances, changed by the increment, decrement and set
 * methods and shown each frame in the Text on txt_bullets_num.
 */
using UnityEngine;
using UnityEngine.UI;

public class bazuka_bullets : MonoBehaviour {

	public static int Bullets_BZ = 1;


	public static void inc_bulets_bz() {

		Bullets_BZ = Bullets_BZ + 1;
	}


	private bazuka_bullets bullets_bz;

	void Start () {

		GameObject textBullets = GameObject.Find ("txt_bullets_num");
		if (textBullets == null) 
		{
			Debug.LogError ("Couldn't find an object with tag 'txt_bullets_num' . ");
		}
		
		bullets_bz = textBullets.GetComponent<bazuka_bullets> ();
		// Start overrides the initializer, so the count begins at 0 once a scene instance starts.
		Bullets_BZ = 0;
	
	}


	void Update () {

		GameObject textBullets = GameObject.Find ("txt_bullets_num");

		Text t = textBullets.GetComponent<Text>();		

		t.text = Bullets_BZ.ToString();

	}

	public void dec_bulets_bz()
	{
		if (!main_init._unlimitAmmo)
		{
			Bullets_BZ = Bullets_BZ - 1;

			if (Bullets_BZ < 0) {
				Bullets_BZ = 0;
			} 
		}
	}
	public void set_bulets_bz(int i){
		Bullets_BZ = i;
	}
}

/*
 * Tracks a pistol's ammo count in static fields shared by every instance, and play starts at zero.
 * Each frame it shows "count/max" in a UI text and clears the reload script's flag once ammo runs
 * out.
 */
using UnityEngine;
using UnityEngine.UI;   //needed to reference unity UI gameObects


public class p226_bullets : MonoBehaviour {
    private p226_bullets bullets_p226;


    //bullet count variable
    public static int Bullets_P226 = 12;
    public static int max_bullets =12;

    public static void inc_bulets_p226(){
        Bullets_P226++;
     }

	void Start () {
		GameObject go = GameObject.Find("txt_bullets_num");
		if (go == null) {
			Debug.LogError("Couldn't find an object with tag 'txt_bullets_num' . ");
		}
		else {
			bullets_p226 = go.GetComponent<p226_bullets>();
		}
        // Overrides the initializer of 12, so play starts with no bullets.
        Bullets_P226=0;
	}

	// Update is called once per frame
	void Update () {
		

            // With 5 bullets left, the text reads "5/12".
            GameObject.Find("txt_bullets_num").GetComponent<Text>().text = Bullets_P226.ToString() + "/" + max_bullets.ToString();

            if (Bullets_P226 == 0) {
                p226_reload_script.p226_OnceReloaded = false;
            }

    }

    public void dec_bulets_p226(){
        // When unlimited ammo is on, firing leaves the count unchanged.
        if (!main_init._unlimitAmmo)
        {
            Bullets_P226--;
            // Keeps the count from going below zero.
            if (Bullets_P226 < 0)
            {
                Bullets_P226 = 0;
            }
        }
    }

    public void set_bulets_p226(int i){
		Bullets_P226 = i;
        // The reload flag is cleared only when the count is set to exactly 9.
        if (Bullets_P226==9)
        {
            p226_reload_script.p226_OnceReloaded = false;
        }
    }
}

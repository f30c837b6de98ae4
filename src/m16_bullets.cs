/*
 * Holds an ammo count in a static field shared by all instances, shows it each frame as count/max
 * in the Text on txt_bullets_num, and clears the reload flag when empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class m16_bullets : MonoBehaviour {

	public static int Bullets_M16 = 30;
	public static int max_bullets = 30;
	
	
	public static void inc_bulets_m() {
		
		Bullets_M16 = Bullets_M16 + 1;
	}
	
	
	private m16_bullets bullets_m;
	
	void Start () {
		
		GameObject textBullets = GameObject.Find ("txt_bullets_num");
		if (textBullets == null) 
		{
			Debug.LogError ("Couldn't find an object with tag 'txt_bullets_num' . ");
		}
		
		bullets_m = textBullets.GetComponent<m16_bullets> ();
		Bullets_M16 = 0;
		
	}	
	void Update () {
		
		GameObject textBullets = GameObject.Find ("txt_bullets_num");
		
		Text t = textBullets.GetComponent<Text>();		
		
		t.text = Bullets_M16.ToString() + "/" + max_bullets.ToString();

		// Checked every frame, so the flag is cleared again for as long as the count stays at 0.
		if (Bullets_M16==0)
		{
			m16_reload_script.m16_OnceReloaded = false;
		}
		
	}
	
	public void dec_bulets_m()
	{
		// With unlimited ammo on, shots leave the count unchanged.
		if (!main_init._unlimitAmmo)
		{
		Bullets_M16 = Bullets_M16 - 1;
		
		if (Bullets_M16 < 0) {
			Bullets_M16 = 0;
		} 
		}
	}
	public void set_bulets_m(int i){
		Bullets_M16 = i;

		// Only a refill to exactly max_bullets re-arms the reload; any other value leaves the flag
		// as it is.
		if (Bullets_M16==max_bullets)
		{
			m16_reload_script.m16_OnceReloaded = false;
		}
	}
	
	
}

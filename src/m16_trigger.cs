using UnityEngine;

/// <summary>
/// The rifle's trigger: a tap fires one round once the handle is pulled and rounds are left. P counts
/// the rounds fired.
/// </summary>
public class m16_trigger : MonoBehaviour {

	public static int P;

	void Start ()
	{
		P = 0;
	}

	void OnMouseDown ()
	{
		if (m16_reload_script.m16_reloaded == true && m16_bullets.Bullets_M16 > 0)
		{
			P++;
			GameObject c1 = GameObject.Find("m16_gui_bullets");
			m16_bullets c1s = c1.GetComponent<m16_bullets>();
			c1s.dec_bulets_m();
		}
	}
}

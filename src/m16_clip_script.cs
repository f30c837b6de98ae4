/*
 * Toggles the M16 magazine on mouse press. Inserting it plays the clip-up animation and sound,
 * shakes the view and refills the m16_bullets count. Removing it plays clip-down, clears
 * m16_reload_script.m16_reloaded and empties the count, and it sends "ZoviReklamu" once
 * m16_trigger.P reaches 120. The static m16_clip flag is also read by the grenade trigger.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class m16_clip_script : MonoBehaviour 
{
	
	public  static bool m16_clip = false;

	public AudioClip ClipUp;
	public AudioClip ClipDown;
	
	void Start()
	{
		
		m16_clip = false;
		
		
	}
	
	void OnMouseDown()
	{
		
		GameObject m16_i = GameObject.Find("m16_016_clip_empty");
		Animation m16_ian = m16_i.GetComponent<Animation>();


		
		AudioSource m16s = m16_i.GetComponent<AudioSource>();
		
		
		if(m16_clip == false)
		{
			m16_clip = true;
			m16_ian.Play("m16_clip_up");
			m16s.PlayOneShot(ClipUp);
			StartCoroutine ("Shake"); 
			
			GameObject c1 = GameObject.Find("m16_gui_bullets");
			m16_bullets c1s = c1.GetComponent<m16_bullets>();
			
			// An empty gun gets max_bullets and a gun with one round gets 31; other counts are
			// left unchanged.
			if(m16_bullets.Bullets_M16 == 0 )
			{
				c1s.set_bulets_m(m16_bullets.max_bullets);
			}
			if(m16_bullets.Bullets_M16 == 1 )
			{
				c1s.set_bulets_m(31);
			}
			
			
		}
		else if(m16_clip == true)
		{
			
			m16_ian.Play("m16_clip_down");
			
			m16_clip = false;

			m16s.PlayOneShot(ClipDown);
			m16_reload_script.m16_reloaded = false;

			if(m16_trigger.P >= 120)
			{
				Transform init = GameObject.Find("_init").transform;
				init.SendMessage("ZoviReklamu");

				m16_trigger.P = 0;
			}
			
			shakeRotate.rotateFloat = 0.12f; 
			shakeRotate.rotate = 0.4f;
			
			
			GameObject c2 = GameObject.Find("m16_gui_bullets");
			m16_bullets c2s = c2.GetComponent<m16_bullets>();            
			
			c2s.set_bulets_m(0);
			
			
			// When m16_reload_script.m16_OnceReloaded is set, the count of 0 just written is
			// replaced with 1.
			if(m16_reload_script.m16_OnceReloaded == true)
			{
				c2s.set_bulets_m(1);
			}
		}
	}
	
	
	IEnumerator Shake ()
	{
		
		yield return new WaitForSeconds(0.09f);
		shakeRotate.rotateFloat = 0.09f; 
		shakeRotate.rotate = -1.1f;
		
		yield return new WaitForSeconds(0.13f);
		shakeRotate.rotateFloat = 0.2f; 
		shakeRotate.rotate = 0f;
		
	}
	
}

/*
 * Lets the player insert a grenade by clicking it. On release, if none is loaded and the lever is
 * forward, it sets the static m16_grenade_loaded flag, plays the insert animation, disables the
 * collider and plays the insert sound 0.1 s later. If the lever is back, the Locked clip plays
 * instead. UnistiME destroys this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class m16_grenade_script : MonoBehaviour 
{
	
	public  static bool m16_grenade_loaded = false;
	private AudioSource grs;
	public AudioClip Grenade_In;
	public AudioClip Locked;



	void Start()
	{
		
		m16_grenade_loaded = false;
		
		// Start expects a "m16_016_grenade(Clone)" in the scene and takes its AudioSource.
		GameObject gr_go = GameObject.Find("m16_016_grenade(Clone)");
		grs = gr_go.GetComponent<AudioSource>();


		
	}
	
	void UnistiME() 
	{
		Debug.Log("UnistiME");
		Destroy(gameObject);
		
	}
	
	void OnMouseUp()
	{

		if(m16_grenade_loaded == false)
		{
			if(m16_grenade_reload.m16_Grenade_reloaded == false)
			{

				m16_grenade_loaded = true;

			
				GameObject gr_go = GameObject.Find("m16_016_grenade(Clone)");
				Animation gr_an = gr_go.GetComponent<Animation>();
				gr_an.Play("m16_grenade_in");
				
				StartCoroutine (SoundGr());
				
				
				//disable colider
				
				BoxCollider gr_coll = gr_go.GetComponent<BoxCollider>();
				gr_coll.enabled = false;
				
				StartCoroutine (Loading());
			}
			
			// didn't reload
			
			else if(m16_grenade_reload.m16_Grenade_reloaded == true)
			{
				
				grs.PlayOneShot(Locked);
			}
		}
		
		
		
	}
	
	IEnumerator SoundGr ()
	{
		
		yield return new WaitForSeconds(0.1f);
		
		GameObject gr_go = GameObject.Find("m16_016_grenade(Clone)");
		grs = gr_go.GetComponent<AudioSource>();
		grs.PlayOneShot(Grenade_In);
		
		m16_grenade_loaded = true;
		
		
	}
	
	
	
	IEnumerator Loading ()
	{
		
		yield return new WaitForSeconds(1f);
		
		m16_grenade_loaded = true;
		
		
	}
	
	
	
}

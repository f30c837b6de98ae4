/*
 * Fires the M16 grenade launcher. Start spawns the first grenade under "M-16" at an
 * aspect-dependent offset from MasterParent_drag. A mouse press fires only when the lever is back,
 * a grenade is loaded and no shot is pending: it plays effects, hides the grenade and shell
 * sprites, plays recoil, counts the shot in P and sets m16_grenade_trigger. The following release
 * sets rel_ok, which lets m16_grenade_reload push the lever forward.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class m16_grenade_trigger_script : MonoBehaviour 
{
	
	public  static bool m16_grenade_trigger = false;
	/// <summary>
	/// Set by the release after a shot and cleared by m16_grenade_reload when the lever goes
	/// forward; while it is true no new shot can fire.
	/// </summary>
	public static bool rel_ok;

	public Transform M16;
	public GameObject m16_016_grenade;
	private GameObject go;

	public AudioClip Shells_falls;
	public AudioClip Grenade_Launch;
	public AudioClip Grenade_Explode;
	public AudioClip Locked;

	/// <summary>
	/// Shot count that m16_grenade_reload reads and resets once it reaches 4.
	/// </summary>
	public static int P;
	void Start()
	{
		
		m16_grenade_trigger = false;
		rel_ok = false;
		P = 0;

		if(Camera.main.aspect >= 1.55)
		{

			Transform MPDt = GameObject.Find("MasterParent_drag").transform;
			Vector3 MPDp = MPDt.position;

			Vector3 v1 = new Vector3(3f+MPDp.x, -2.85f+MPDp.y, 0);
			GameObject go1 = Instantiate(m16_016_grenade, v1, Quaternion.identity) as GameObject;
			go1.transform.parent = GameObject.Find("M-16").transform;
			go1.transform.localScale = new Vector3(1f,1f,1f);
		

		}
		else
		{


			Transform MPDt = GameObject.Find("MasterParent_drag").transform;
			Vector3 MPDp = MPDt.position;

			Vector3 v1 = new Vector3(1.67f+MPDp.x, -1.58f+MPDp.y, 0);
			GameObject go1 = Instantiate(m16_016_grenade, v1, Quaternion.identity) as GameObject;
			go1.transform.parent = GameObject.Find("M-16").transform;
			go1.transform.localScale = new Vector3(1f,1f,1f);

		}
		
		
		
	}
	
	
	void OnMouseDown()
	{
		
		GameObject m16_trigger_go = GameObject.Find("m16_016_grenade_trigger");
		Animation m16_trigger_an = m16_trigger_go.GetComponent<Animation>();
		AudioSource m16s = m16_trigger_go.GetComponent<AudioSource>();
		
		
		m16_trigger_an.Play("m16_grenade_trigger_pull_up");
		
		// Firing needs m16_grenade_trigger and rel_ok both false, the lever back and a grenade
		// loaded.
		if(m16_grenade_trigger == false && rel_ok == false )
		{
			if(m16_grenade_reload.m16_Grenade_reloaded == true )
			{
				if(m16_grenade_script.m16_grenade_loaded == true )
				{
					
					// eff
					transform.parent.transform.Find("eff_pucaj_2").GetComponent<ParticleSystem>().Play();
					
					// play launch sound
					m16s.PlayOneShot(Grenade_Launch);
					
					m16_trigger_an.Play("m16_grenade_trigger_pull_up");
					
					
					P++;
					GameObject go_1 = GameObject.Find("m16_016_grenade(Clone)");
					SpriteRenderer go_1_sr = go_1.GetComponent<SpriteRenderer>();
					go_1_sr.enabled = false;
					
					// condition - Attention!
					m16_grenade_trigger = true;
					
					
					// togling
					m16_grenade_script.m16_grenade_loaded = false;
					// The lever stays back after firing, so the next reload goes through the
					// lever's forward press.
					m16_grenade_reload.m16_Grenade_reloaded = true;
					
					
					GameObject mp = GameObject.Find("MasterParent");
					Animation mp_recoil = mp.GetComponent<Animation>();
					
					mp_recoil.Play("m16_granade_recoil_back");
					// Queues the forward recoil clip to play after the back clip ends.
					mp_recoil.PlayQueued("m16_granade_recoil_fwd");
					
					
					// prikaz granata
					GameObject m16_1_go = GameObject.Find("m16_016_grenade_shell");
					SpriteRenderer m16_1_sr = m16_1_go.GetComponent<SpriteRenderer>();
					m16_1_sr.enabled = false;
					
					StartCoroutine (Wait());
					return;
					
				}
			}
		}
		// Reached only when no shot fired. Each failing condition plays Locked, so several clips
		// can overlap, and a removed magazine also plays it.
		if( m16_grenade_trigger == true )
		{
			m16s.PlayOneShot(Locked);
		}
		if( rel_ok == true )
		{
			m16s.PlayOneShot(Locked);
		}
		if( m16_grenade_reload.m16_Grenade_reloaded == false )
		{
			m16s.PlayOneShot(Locked);
		}
		if( m16_grenade_script.m16_grenade_loaded == false )
		{
			m16s.PlayOneShot(Locked);
		}
		
		if( m16_clip_script.m16_clip == false )
		{
			m16s.PlayOneShot(Locked);
		}
		
	}
	
	/// <summary>
	/// After 0.9 s, shows the shell sprite again and plays the explosion sound.
	/// </summary>
	IEnumerator Wait ()
	{
		
		yield return new WaitForSeconds(0.9f);
		
		// prikaz zrna nakon eksplozije
		GameObject m16_1_go1 = GameObject.Find("m16_016_grenade_shell");
		SpriteRenderer m16_1_sr1 = m16_1_go1.GetComponent<SpriteRenderer>();
		m16_1_sr1.enabled = true;
		
		
		// local
		GameObject m16_03 = GameObject.Find("m16_016_grenade_trigger");
		AudioSource grs = m16_03.GetComponent<AudioSource>();
		
		grs.PlayOneShot(Grenade_Explode);
		
	}

	void OnMouseUp()
	{
		
		GameObject m16_trigger_go = GameObject.Find("m16_016_grenade_trigger");
		Animation m16_trigger_an = m16_trigger_go.GetComponent<Animation>();
		m16_trigger_an.Play("m16_grenade_trigger_pull_off");
		
		// Only the release after a shot sets rel_ok; any other release just plays the pull-off
		// animation.
		if(m16_grenade_trigger == true && rel_ok == false && m16_grenade_reload.m16_Grenade_reloaded == true)
		{
			m16_trigger_an.Play("m16_grenade_trigger_pull_off");
			rel_ok = true;
			m16_grenade_trigger = false;
			
			
		}
		
	}
}

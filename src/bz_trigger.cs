/*
 * Fires the bazooka while the mouse is held over the trigger. A shot fires only when bz_bullet has
 * marked the round loaded and bz_clicked is clear; it launches the spawned round, plays effects
 * and the gunshot, and starts coroutines for recoil, round respawn and the delayed explosion.
 * Releasing the mouse after a shot clears bz_clicked and sets the ammo text to "0/1". Start spawns
 * the first round under "Bazooka", offset from "MasterParent_drag" by screen aspect, and Search
 * repeats that spawn once the launched round is gone.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class bz_trigger : MonoBehaviour 
{
	
	public Transform Bazooka;
	public GameObject bz_011_bulletB;
	public AudioClip GunShot;
	public AudioClip Locked;
	public AudioClip Explosion;
	
	/// <summary>
	/// Set on a shot and cleared by OnMouseUp here or by bz_bullet's Loading; while it is true a
	/// held button cannot fire again.
	/// </summary>
	public static bool bz_clicked = false;
	/// <summary>
	/// Time.time before which OnMouseOver ignores the held button; with fireRate 0.15, a shot at
	/// t=2.0 blocks further shots until 2.15.
	/// </summary>
	private float nextFire;
	public float fireRate = 0.15f;
	

	/// <summary>
	/// Guards against re-entering the firing code; it is set and cleared within the same call.
	/// </summary>
	bool opalio_cekaj = false; 
	bool opalio_single_ne_pucaj_vise = false; 
	static bool pressed;

	void OnMouseOver()
	{
		if (Input.GetButton("Fire1") && Time.time > nextFire)
		{
			nextFire = Time.time + fireRate;
			Pucaj();
		}	
	}


	void	Pucaj()
	{
	if (opalio_cekaj) return;
		opalio_cekaj = true; 

		GameObject bz = GameObject.Find("bz_011_trigger");
		Animation bz_an = bz.GetComponent<Animation>();

		AudioSource bzrs = bz.GetComponent<AudioSource>();

	
			// If the round is loaded but bz_clicked is still set, only the loaded flag is cleared
			// and nothing fires.
			if(bz_bullet.bz_loaded == true)
			{
				if (bz_clicked == false)
				{			
				transform.parent.Find("eff_pucaj").GetComponent<ParticleSystem>().Play();
				// The back-blast effect played depends on main_init.checkKontrole_b[3].
				if (main_init.checkKontrole_b[3] == true)
				transform.parent.Find("eff_pucaj_back2").GetComponent<ParticleSystem>().Play();
				else
				transform.parent.Find("eff_pucaj_back").GetComponent<ParticleSystem>().Play();
				// Any exception from this call is ignored, so the shot still goes ahead.
				try{_initScript_globalVar.a_PucajnEfekti();}catch(System.Exception){}

					bz_an.Play("bz_trigger_pull_up");

					P++;
					GameObject go = GameObject.Find("bz_011_bulletB(Clone)");

					go.transform.GetChild(0).gameObject.SetActive(true);

						Animation bz_an2 = go.GetComponent<Animation>();
						bz_an2.Play("bz_bullet_launch");
						StartCoroutine (WaitAnim());

				bz_clicked = true;
				// Clearing the loaded flag means a new round must be loaded through bz_bullet
				// before the next shot.
				bz_bullet.bz_loaded = false;
				bzrs.PlayOneShot(GunShot);
				StartCoroutine (Search());
				StartCoroutine (Explosion_Sound());
				}
				else
				{
					bz_bullet.bz_loaded = false;
				}
			}
			opalio_cekaj = false; 

	}
	
	void OnMouseUp()
	{
		
		GameObject bz = GameObject.Find("bz_011_trigger");
		Animation bz_an = bz.GetComponent<Animation>();
		
		
		if(bz_clicked == true)
		{
			bz_an.Play("bz_trigger_pull_off");
			bz_clicked = false;
			GameObject txt_bullets = GameObject.Find("txt_bullets_num");
			Text txt_bullets_text = txt_bullets.GetComponent<Text>();
			txt_bullets_text.text = "0/1";
		}
		
	}
	
	
	int P;
	GameObject mp;
	Animation mp_recoil;
	
	private void Start()
	{
		P = 0;


		mp = GameObject.Find("MasterParent");
		mp_recoil = mp.GetComponent<Animation>();


		// Wide screens (aspect 1.55 or more, e.g. 16:9 = 1.78) place the round 3 units below
		// MasterParent_drag; narrower ones such as 4:3 = 1.33 use 1.67.
		if(Camera.main.aspect >= 1.55)
			{
				Transform MPDt = GameObject.Find("MasterParent_drag").transform;
				Vector3 MPDp = MPDt.position;

				//Spawns
				Vector3 v1 = new Vector3(-0.02f+MPDp.x, -3f+MPDp.y, 0);
				GameObject go1 = Instantiate(bz_011_bulletB, v1, Quaternion.identity) as GameObject;
				go1.transform.parent = GameObject.Find("Bazooka").transform;
				go1.transform.localScale = new Vector3(1f,1f,1f);

				//Spawns
			}
			else
			{
				Transform MPDt = GameObject.Find("MasterParent_drag").transform;
				Vector3 MPDp = MPDt.position;

				//Spawns
				Vector3 v1 = new Vector3(-0.02f+MPDp.x, -1.67f+MPDp.y, 0);
				GameObject go1 = Instantiate(bz_011_bulletB, v1, Quaternion.identity) as GameObject;
				go1.transform.parent = GameObject.Find("Bazooka").transform;
				go1.transform.localScale = new Vector3(1f,1f,1f);
				//Spawns
			}


	


		GameObject txt_bullets = GameObject.Find("txt_bullets_num");
		Text txt_bullets_text = txt_bullets.GetComponent<Text>();
		txt_bullets_text.text = "0/1";

		
	}
	

	/// <summary>
	/// Plays the recoil clip forward at speed 5 from its start, then after 0.155 s plays it
	/// backward at speed 1.5 from its end to bring the weapon back.
	/// </summary>
	IEnumerator WaitAnim ()
	{
		
		mp_recoil["bazooka_recoil"].normalizedTime = 0f;
		mp_recoil["bazooka_recoil"].speed = 5f;
		mp_recoil.CrossFade("bazooka_recoil");
		
		yield return new WaitForSeconds(0.155f);
		mp_recoil["bazooka_recoil"].normalizedTime = 1f;
		mp_recoil["bazooka_recoil"].speed = -1.5f;
		mp_recoil.CrossFade("bazooka_recoil");
	}
	

	/// <summary>
	/// After 3 s, spawns a fresh round only if no "bz_011_bulletB(Clone)" exists, using the same
	/// aspect-based offsets as Start and setting the x scale sign from main_init.checkKontrole_b[3]
	/// before parenting.
	/// </summary>
	IEnumerator Search ()
	{
		
		yield return new WaitForSeconds(3f);
		
		GameObject bz_go = GameObject.Find("bz_011_bulletB(Clone)");
		
		// GENERATING
		if( bz_go == null)
		{


			Transform MPDt = GameObject.Find("MasterParent_drag").transform;
			Vector3 MPDp = MPDt.position;

			if(Camera.main.aspect < 1.55)
			{
				//Spawns
				Vector3 v1 = new Vector3(-0.02f+MPDp.x, -1.67f+MPDp.y, 0);
				GameObject go1 = Instantiate(bz_011_bulletB, v1, Quaternion.identity) as GameObject;
				//Spawns

				#region desna

				if(main_init.checkKontrole_b[3] == true)	
				{
					Vector3 tmpV;

					#region localScale

					tmpV = go1.transform.localScale;
					go1.transform.localScale = new Vector3(-Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);

					#endregion
				}
				else
				{
					Vector3 tmpV;
					
					#region localScale
					
					tmpV = go1.transform.localScale;
					go1.transform.localScale = new Vector3(Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
				}

				go1.transform.parent = GameObject.Find("Bazooka").transform;
				go1.transform.localScale = new Vector3(1f,1f,1f);
				

				#endregion

			}
			else
			{
				//Spawns
				Vector3 v1 = new Vector3(-0.02f+MPDp.x, -3f+MPDp.y, 0);
				GameObject go1 = Instantiate(bz_011_bulletB, v1, Quaternion.identity) as GameObject;
				//Spawns
				#region desna
				
				if(main_init.checkKontrole_b[3] == true)	
				{
					Vector3 tmpV;
					
					#region localScale
					
					tmpV = go1.transform.localScale;
					go1.transform.localScale = new Vector3(-Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
				}
				else
				{
					Vector3 tmpV;
					
					#region localScale
					
					tmpV = go1.transform.localScale;
					go1.transform.localScale = new Vector3(Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
				}
				
				go1.transform.parent = GameObject.Find("Bazooka").transform;
				go1.transform.localScale = new Vector3(1f,1f,1f);
				
				#endregion
			}
		
		}
		
	}
	
	/// <summary>
	/// Enables the child of the "Camera" sibling and waits 0.9 s. It then plays the explosion sound
	/// and particles with that camera enabled, and disables the camera 3 s later: 3.9 s in all, or
	/// 4.8 s when the message to "_init" is sent.
	/// </summary>
	IEnumerator Explosion_Sound ()
	{
		
		GameObject bz_go2 = GameObject.Find("bz_011_trigger");
		bz_go2.transform.parent.Find("Camera").GetChild(0).gameObject.SetActive(true);
		AudioSource sr2 = bz_go2.GetComponent<AudioSource>();
		
		yield return new WaitForSeconds(0.9f);
		sr2.PlayOneShot(Explosion);
		
		bz_go2.transform.parent.Find("Camera").GetComponent<Camera>().enabled = true;
		GameObject go_t01 = bz_go2.transform.parent.Find("Camera").GetChild(0).gameObject;
		go_t01.SetActive(true);
		go_t01.GetComponent<ParticleSystem>().Play();

		// Once P reaches 4, it waits another 0.9 s, sends "ZoviReklamu" to "_init" and restarts
		// the count at 0.
		if(P >= 4)
		{
			yield return new WaitForSeconds(0.9f);

			Transform init = GameObject.Find("_init").transform;
			init.SendMessage("ZoviReklamu");
			
			P = 0;
		}
		
		yield return new WaitForSeconds(3f);
		bz_go2.transform.parent.Find("Camera").GetComponent<Camera>().enabled = false;
		
	}
	

}

/*
 * Drives the grenade launcher's two-step reload lever. Releasing the mouse pulls the lever back
 * only when m16_grenade_script reports a grenade loaded, which sets the static
 * m16_Grenade_reloaded flag. Pressing again pushes it forward only after the trigger has set
 * rel_ok; that clears both flags, may send "ZoviReklamu" and starts coroutines that eject the
 * shell, play its fall sound and spawn a new grenade if none remains. When either step is blocked,
 * the Locked clip plays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class m16_grenade_reload : MonoBehaviour 
{

	/// <summary>
	/// Set true by pulling the lever back and by the grenade trigger on firing, cleared by pushing
	/// the lever forward, and reset in Start.
	/// </summary>
	public  static bool m16_Grenade_reloaded = false;
	public Transform M16;
	public GameObject m16_016_grenade;
	public AudioClip Gun_Reload_Back;
	public AudioClip Gun_Reload_Fwd;
	public AudioClip Grenade_Fall;
	public AudioClip Locked;


	void Start()
	{
		
		m16_Grenade_reloaded = false;
		
	}
	
	void OnMouseUp()
	{
		
		// animation anims
		
		GameObject m16_an_go = GameObject.Find("m16_016_grenade_reload_part");
		Animation m16_an_an = m16_an_go.GetComponent<Animation>();
		
		// audio anims
		
		AudioSource m16_an_s = m16_an_go.GetComponent<AudioSource>();
		
		
		// clicked?
		if(m16_Grenade_reloaded == false)
		{
			if(m16_grenade_script.m16_grenade_loaded == true)
			{
				
				m16_an_an.Play("m16_grenade_reload_back");
				m16_an_s.PlayOneShot(Gun_Reload_Back);
				
				StartCoroutine ("Shake"); 
				
				m16_Grenade_reloaded = true;
			}
			else if (m16_grenade_script.m16_grenade_loaded == false)
			{
				m16_an_s.PlayOneShot(Locked);
			}
		}
	}

	IEnumerator Shake ()
	{
		
		yield return new WaitForSeconds(0.09f);
		shakeRotate.rotateFloat = 0.09f; 
		shakeRotate.rotate = 1.2f;
		
		yield return new WaitForSeconds(0.13f);
		shakeRotate.rotateFloat = 0.2f; 
		shakeRotate.rotate = 0f;
		
	}

	void OnMouseDown()
	{
		
		// animation anims
		GameObject m16_an_go = GameObject.Find("m16_016_grenade_reload_part");
		Animation m16_an_an = m16_an_go.GetComponent<Animation>();
		
		// audio anims
		AudioSource m16_an_s = m16_an_go.GetComponent<AudioSource>();
		
		// clicked?
		if(m16_Grenade_reloaded == true)
		{
			// rel_ok is set by the grenade trigger's mouse release after a shot, so the lever can
			// only go forward once a grenade has been fired.
			if(m16_grenade_trigger_script.rel_ok == true)
			{
				
				m16_grenade_trigger_script.rel_ok = false;
				m16_an_an.Play("m16_grenade_reload_fwd");
				m16_an_s.PlayOneShot(Gun_Reload_Fwd);
				m16_Grenade_reloaded = false;
				
				m16_grenade_trigger_script.rel_ok = false;


				// Once the grenade trigger's shot count reaches 4, the message is sent and the
				// count restarts at 0.
				if(m16_grenade_trigger_script.P >= 4)
				{
					Transform init = GameObject.Find("_init").transform;
					init.SendMessage("ZoviReklamu");

					m16_grenade_trigger_script.P = 0;
				}
				
				StartCoroutine (Search());
				StartCoroutine (Shell_Out());
				StartCoroutine (Shell_Fall());
				
			}
			else
			{
				m16_an_s.PlayOneShot(Locked);
			}
		}
	}
	
	/// <summary>
	/// After 1.9 s, spawns a new grenade under "M-16" only if no "m16_016_grenade(Clone)" exists.
	/// Wide screens (aspect 1.55 or more) offset it by (3, -2.85) from MasterParent_drag, others by
	/// (1.67, -1.58).
	/// </summary>
	IEnumerator Search ()
	{
		
		yield return new WaitForSeconds(1.9f);
		
		GameObject gr_go = GameObject.Find("m16_016_grenade(Clone)");
		
		// GENERATING
		if( gr_go == null)
		{
			
			if(Camera.main.aspect >= 1.55)
			{


			
				Transform MPDt = GameObject.Find("MasterParent_drag").transform;
				Vector3 MPDp = MPDt.position;

				Vector3 v1 = new Vector3(3f+MPDp.x, -2.85f+MPDp.y, 0);
				GameObject go = Instantiate(m16_016_grenade, v1, Quaternion.identity) as GameObject;
				#region desna

				// Forces the x scale and x local position negative when
				// main_init.checkKontrole_b[3] is true and positive otherwise, before the object
				// is parented.
				if(main_init.checkKontrole_b[3] == true)	
				{
					Vector3 tmpV;
					
					#region localScale
					
					tmpV = go.transform.localScale;
					go.transform.localScale = new Vector3(-Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
					#region localPosition
					
					tmpV = go.transform.localPosition;
					go.transform.localPosition = new Vector3(-Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
				}
				else
				{
					Vector3 tmpV;
					
					#region localScale
					
					tmpV = go.transform.localScale;
					go.transform.localScale = new Vector3(Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
					#region localPosition
					
					tmpV = go.transform.localPosition;
					go.transform.localPosition = new Vector3(Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
				}

				go.transform.parent = GameObject.Find("M-16").transform;
				go.transform.localScale = new Vector3(1f,1f,1f);
				
				#endregion
			}
			
			else
			{
				Transform MPDt = GameObject.Find("MasterParent_drag").transform;
				Vector3 MPDp = MPDt.position;


				Vector3 v1 = new Vector3(1.67f+MPDp.x, -1.58f+MPDp.y, 0);
				GameObject go = Instantiate(m16_016_grenade, v1, Quaternion.identity) as GameObject;

				#region desna
				
				if(main_init.checkKontrole_b[3] == true)	
				{
					Vector3 tmpV;
					
					#region localScale
					
					tmpV = go.transform.localScale;
					go.transform.localScale = new Vector3(-Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
					#region localPosition

					tmpV = go.transform.localPosition;
					go.transform.localPosition = new Vector3(-Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
				}
				else
				{
					Vector3 tmpV;
					
					#region localScale
					
					tmpV = go.transform.localScale;
					go.transform.localScale = new Vector3(Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
					#region localPosition

					tmpV = go.transform.localPosition;
					go.transform.localPosition = new Vector3(Mathf.Abs(tmpV.x),tmpV.y,tmpV.z);
					
					#endregion
				}

				go.transform.parent = GameObject.Find("M-16").transform;
				go.transform.localScale = new Vector3(1f,1f,1f);
				
				#endregion
			}
		}
	}

	/// <summary>
	/// At 0.8 s, plays the shell-out animation on the existing grenade object and disables its
	/// collider so the spent shell can't be clicked; this happens before Search checks at 1.9 s.
	/// </summary>
	IEnumerator Shell_Out ()
	{
		
		yield return new WaitForSeconds(0.8f);
		
		// animation pool
		GameObject gr_go = GameObject.Find("m16_016_grenade(Clone)");
		Animation gr_an = gr_go.GetComponent<Animation>();
		
		gr_an.Play("m16_grenade_shell_out");
		
		// disableCollider
		BoxCollider gr_coll = gr_go.GetComponent<BoxCollider>();
		gr_coll.enabled = false;
		
	}
	
	
	/// <summary>
	/// Plays the fall sound 2 s after the lever goes forward.
	/// </summary>
	IEnumerator Shell_Fall ()
	{
		
		yield return new WaitForSeconds(2f);
		
		GameObject gr_go2 = GameObject.Find("m16_016_grenade_reload_part");
		AudioSource gr_s = gr_go2.GetComponent<AudioSource>();
		gr_s.PlayOneShot(Grenade_Fall);
		
	}	
}

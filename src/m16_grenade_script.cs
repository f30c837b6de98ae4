using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class m16_grenade_script : MonoBehaviour 
{
	
	/// <summary>
	/// Set when a grenade is tapped in; the grenade trigger clears it when it fires.
	/// </summary>
	public  static bool m16_grenade_loaded = false;
	private AudioSource bzs;
	public AudioClip Grenade_In;
	public AudioClip Locked;



	void Start()
	{
		
		m16_grenade_loaded = false;
		
		GameObject bzg = GameObject.Find("m16_016_grenade(Clone)");
		bzs = bzg.GetComponent<AudioSource>();


		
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
			// Loading is allowed only while the launcher is not pulled back.
			if(m16_grenade_reload.m16_Grenade_reloaded == false)
			{

				m16_grenade_loaded = true;

			
				GameObject bz = GameObject.Find("m16_016_grenade(Clone)");
				Animation bz_an = bz.GetComponent<Animation>();
				bz_an.Play("m16_grenade_in");
				
				StartCoroutine (SoundGr());
				
				
				//disable colider
				
				GameObject go_kol = GameObject.Find("m16_016_grenade(Clone)");
				BoxCollider go_kol2 = go_kol.GetComponent<BoxCollider>();
				// The collider is disabled at once so the inserted grenade cannot be tapped again.
				go_kol2.enabled = false;
				
				StartCoroutine (Loading());
				
				// disable colider
				
				GameObject go_smeta = GameObject.Find("m16_016_grenade(Clone)");
				BoxCollider go_smeta2 = go_smeta.GetComponent<BoxCollider>();
				go_smeta2.enabled = false;
			}
			
			// didn't reload
			
			else if(m16_grenade_reload.m16_Grenade_reloaded == true)
			{
				
				bzs.PlayOneShot(Locked);
			}
		}
		
		
		
	}
	
	IEnumerator SoundGr ()
	{
		
		yield return new WaitForSeconds(0.1f);
		
		GameObject bz_go3 = GameObject.Find("m16_016_grenade(Clone)");
		// The AudioSource is fetched again from whichever grenade clone Find returns now.
		bzs = bz_go3.GetComponent<AudioSource>();
		bzs.PlayOneShot(Grenade_In);
		
		m16_grenade_loaded = true;
		
		
	}
	
	
	
	IEnumerator Loading ()
	{
		
		yield return new WaitForSeconds(1f);
		
		m16_grenade_loaded = true;
		
		
	}
	
	
	
}

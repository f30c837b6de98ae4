/*
 * Lets the player load the bazooka round by clicking it. A mouse release plays the load animation
 * and shows "1/1" ammo. After 1.05 s it sets the static bz_loaded flag that bz_trigger checks
 * before firing, clears bz_trigger.bz_clicked and shakes the view through shakeRotate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bz_bullet : MonoBehaviour 
{
	
	public  static bool bz_loaded = false;
	public AudioClip BzLoad;
	
	
	
	
	void Start()
	{

		bz_loaded = false;
		
	}

	void UnistiME() 
	{

		Destroy(gameObject);

	}
	
	void OnMouseUp()
	{
		if(bz_loaded == false)
		{
			GameObject bz = GameObject.Find("bz_011_bulletB(Clone)");
			Animation bz_an = bz.GetComponent<Animation>();
			bz_an.Play("bz_bullet_load");
			
			GameObject txt_bullets = GameObject.Find("txt_bullets_num");
			Text txt_bullets_text = txt_bullets.GetComponent<Text>();
			txt_bullets_text.text = "1/1";
			StartCoroutine (Loading());
		}
		
		// This runs even when the round is already loaded, so any release turns off the round's
		// collider and it can't be clicked again.
		GameObject bz_go_smeta = GameObject.Find("bz_011_bulletB(Clone)");
		BoxCollider bz_coll = bz_go_smeta.GetComponent<BoxCollider>();
		bz_coll.enabled = false;
		
	}
	
	
	IEnumerator Loading ()
	{
		
		GameObject bzs = GameObject.Find("bz_011_bulletB(Clone)");
		AudioSource bzss = bzs.GetComponent<AudioSource>();
		yield return new WaitForSeconds(1.05f);
		
		bz_loaded = true;
		bz_trigger.bz_clicked = false;
		bzss.PlayOneShot(BzLoad);
		StartCoroutine ("Shake"); 
	}
	
	IEnumerator Shake ()
	{
		
		yield return new WaitForSeconds(0.09f);
		shakeRotate.rotateFloat = 0.08f; 
		shakeRotate.rotate = 1.4f;
		
		yield return new WaitForSeconds(0.13f);
		shakeRotate.rotateFloat = 0.23f; 
		shakeRotate.rotate = 0f;
		
	}
	
}

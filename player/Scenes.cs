/*
 * Builds each scene's objects when the engine loads it. Each builder creates objects by name with
 * the listed component types, then assigns the scripts' fields to objects it has just made. The
 * order of all fixes each scene's build index, and Player registers the list so that both "load 0"
 * and "load start" refer to it. Objects passed through Engine.Prefab leave the scene, so they can
 * only be reached through the fields that hold them, and copies of them are named with "(Clone)".
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in build order, as the host would load them: every object that a script finds
/// by name, with the parts that script asks of it, and the scripts' public fields wired. Art is left
/// out; sounds are clips named after the fields that hold them.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index 0 is StartScreen and index 5 is Shooting; the first names are what "load NAME"
	/// matches.
	/// </summary>
	public static readonly (string, Action)[] all =
	{
		("start", StartScreen), ("gun", Gun), ("m16", M16), ("bazooka", Bazooka), ("p226", P226), ("shooting", Shooting),
	};

	/// <summary>
	/// Parenting goes through the setter, which keeps the world position: a new object under a
	/// parent at (2, 0, 0) gets a local position of (-2, 0, 0). The parents built here start at the
	/// origin, so local positions stay zero.
	/// </summary>
	static GameObject Obj (string name, GameObject parent, params Type[] parts)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		foreach (Type part in parts)
		{
			// Parts are added in the order given, and GetComponent returns the first one that
			// matches.
			Component c = go.AddComponent (part);
			// GetFields with no flags also returns public static fields, and SetValue ignores the
			// instance for those, so a static AudioClip field is filled as well.
			foreach (FieldInfo f in part.GetFields ())
				if (f.FieldType == typeof (AudioClip))
					f.SetValue (c, new AudioClip { name = f.Name });
		}
		return go;
	}

	/// <summary>
	/// Appends T after the other parts and returns that component. For example,
	/// Obj&lt;AudioSource&gt;("shot", null) yields an object with only its transform and an
	/// AudioSource.
	/// </summary>
	static T Obj<T> (string name, GameObject parent, params Type[] parts) => Obj (name, parent, [.. parts, typeof (T)]).GetComponent<T> ();

	/// <summary>
	/// Engine.Hit only reaches objects with an enabled Collider, so this BoxCollider is what lets
	/// the pointer tap a button.
	/// </summary>
	static GameObject Button (string name) => Obj (name, null, typeof (BoxCollider));

	static void StartScreen ()
	{
		Obj ("Main Camera", null, typeof (Camera));
		Obj ("Pozadina", null, typeof (SpriteRenderer));
		startScene s = Obj<startScene> ("startScene", null);
		s.startObj = Obj ("startObj", null, typeof (Animator));
		s.PlayText = Obj ("PlayText", null, typeof (MeshRenderer));
		s.select = Button ("select");
		s.more = Button ("more");
		s.rate = Button ("rate");
		s.share = Button ("share");
	}

	static void Gun ()
	{
		Obj ("Main Camera", null, typeof (Camera));
		// All six parts sit on one object, so a tap sends OnMouseDown to guncontrol, gunflash and
		// gunshake alike.
		gunflash flash = Obj ("gun", null, typeof (SpriteRenderer), typeof (Animator), typeof (BoxCollider), typeof (guncontrol), typeof (gunflash), typeof (gunshake)).GetComponent<gunflash> ();
		flash.flash1 = Obj ("flash1", null, typeof (SpriteRenderer));
		flash.flash2 = Obj ("flash2", null, typeof (SpriteRenderer));
		flash.animeSmoke = Obj ("animeSmoke", null, typeof (Animator));
		Obj<menuSc> ("menu", null, typeof (BoxCollider)).menuHolder = Obj ("menuHolder", null, typeof (Animator));
		scene s = Obj<scene> ("scene", null);
		s.scPlus = Button ("scPlus");
		s.scMinus = Button ("scMinus");
		s.scShoot = Obj ("scShoot", null, typeof (BoxCollider), typeof (sceneshoot));
		Obj ("floating", null, typeof (test));
	}

	static void M16 ()
	{
		Obj ("Main Camera", null, typeof (Camera));
		// MasterParent is built first as the argument, and M-16 becomes its child; the parts later
		// given m16 as parent become M-16's children.
		GameObject m16 = Obj ("M-16", Obj ("MasterParent", null, typeof (Animation), typeof (shakeRotate)));
		Obj ("MasterParent_drag", null);
		Obj ("m16_016_clip_empty", m16, typeof (Animation), typeof (AudioSource), typeof (BoxCollider), typeof (m16_clip_script));
		Obj ("m16_gui_bullets", null, typeof (m16_bullets));
		Obj ("txt_bullets_num", null, typeof (Text));
		Obj ("m16_016_trigger", m16, typeof (BoxCollider), typeof (m16_trigger));
		Obj ("m16_016_charging_handle", m16, typeof (BoxCollider), typeof (m16_reload_script));
		Obj ("eff_pucaj_2", m16, typeof (ParticleSystem));
		Obj ("m16_016_grenade_shell", m16, typeof (SpriteRenderer));
		// The grenade is removed from the scene right after it is built, so only Instantiate
		// copies named "m16_016_grenade(Clone)" can be tapped.
		GameObject grenade = Engine.Prefab (Obj ("m16_016_grenade", null, typeof (Animation), typeof (AudioSource), typeof (SpriteRenderer), typeof (BoxCollider), typeof (m16_grenade_script)));
		// The shell-out clip sends "UnistiME" to the grenade's behaviours 0.5 s after it is
		// played.
		grenade.GetComponent<Animation> ().AddClip ("m16_grenade_shell_out", 0.5f, "UnistiME");
		m16_grenade_trigger_script t = Obj<m16_grenade_trigger_script> ("m16_016_grenade_trigger", m16, typeof (Animation), typeof (AudioSource), typeof (BoxCollider));
		t.M16 = m16.transform;
		t.m16_016_grenade = grenade;
		// The reload part gets the same transform and the same prefab as the trigger.
		m16_grenade_reload r = Obj<m16_grenade_reload> ("m16_016_grenade_reload_part", m16, typeof (Animation), typeof (AudioSource), typeof (BoxCollider));
		r.M16 = m16.transform;
		r.m16_016_grenade = grenade;
		Obj ("_init", null, typeof (main_init));
	}

	static void Bazooka ()
	{
		Obj ("Main Camera", null, typeof (Camera));
		GameObject bazooka = Obj ("Bazooka", Obj ("MasterParent", null, typeof (Animation), typeof (shakeRotate)));
		Obj ("MasterParent_drag", null);
		bz_trigger t = Obj<bz_trigger> ("bz_011_trigger", bazooka, typeof (Animation), typeof (AudioSource), typeof (BoxCollider));
		Obj ("eff_pucaj", bazooka, typeof (ParticleSystem));
		Obj ("eff_pucaj_back", bazooka, typeof (ParticleSystem));
		Obj ("eff_pucaj_back2", bazooka, typeof (ParticleSystem));
		GameObject camera = Obj ("Camera", bazooka, typeof (Camera));
		// Camera.main looks up "Main Camera" by name, so this second camera is never returned as
		// main.
		camera.GetComponent<Camera> ().enabled = false;
		// The explosion starts inactive, so GameObject.Find misses it until it is shown, while
		// Engine.Named still finds it.
		Obj ("bz_011_explosion", camera, typeof (ParticleSystem)).SetActive (false);
		GameObject rocket = Obj ("bz_011_bulletB", null, typeof (Animation), typeof (AudioSource), typeof (BoxCollider), typeof (bz_bullet));
		// The launch clip lasts 1 s, which is why Game.Rocket waits 1.2 s after tapping the clone
		// before it taps the trigger.
		rocket.GetComponent<Animation> ().AddClip ("bz_bullet_launch", 1f, "UnistiME");
		Obj ("bz_011_fire", rocket).SetActive (false);
		t.Bazooka = bazooka.transform;
		// Prefab runs after bz_011_fire has been parented, so the child leaves the scene together
		// with the rocket.
		t.bz_011_bulletB = Engine.Prefab (rocket);
		Obj ("txt_bullets_num", null, typeof (Text));
		Obj ("_init", null, typeof (main_init));
	}

	static void P226 ()
	{
		Obj ("Main Camera", null, typeof (Camera));
		// Text and p226_bullets share one object, so either one can be reached from the other
		// through GetComponent.
		Obj ("txt_bullets_num", null, typeof (Text), typeof (p226_bullets));
	}

	static void Shooting ()
	{
		Obj ("Main Camera", null, typeof (Camera));
		positionSR p = Obj<positionSR> ("positionSR", null);
		p.audio1 = Obj<AudioSource> ("shot", null);
		p.handObj = Obj ("hand", null);
		p.inputAcc = Obj ("inputAcc", null, typeof (SpriteRenderer), typeof (BoxCollider));
		p.fireSprite = Obj ("fireSprite", null, typeof (SpriteRenderer));
		p.zoomObj = Obj ("zoom", null, typeof (Animator));
		p.zoomP = Button ("zoomP");
		p.zoomM = Button ("zoomM");
		p.shootingRange = Obj ("shootingRange", null);
		// meta is a child of shootingRange and therefore follows that object's active state.
		p.meta = Obj ("meta", p.shootingRange, typeof (meta));
		// The chained assignment stores the same prefab object in both positionSR.hole and
		// meta.hole.
		p.hole = p.meta.GetComponent<meta> ().hole = Engine.Prefab (Obj ("hole", null, typeof (SpriteRenderer)));
		p.applicationback = Button ("back");
		p.shootObj = Obj ("shoot", null, typeof (BoxCollider), typeof (shootinst));
		// The collider lets a press and drag on the joystick reach VirtualJoystickRegion.
		Obj ("joystick", null, typeof (BoxCollider), typeof (VirtualJoystickRegion));
	}
}

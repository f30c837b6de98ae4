using UnityEngine;

/// <summary>
/// The charging handle: a tap with the clip in pulls it and chambers a round.
/// </summary>
public class m16_reload_script : MonoBehaviour {

	public static bool m16_reloaded;
	public static bool m16_OnceReloaded;

	void Start ()
	{
		m16_reloaded = false;
		m16_OnceReloaded = false;
	}

	void OnMouseDown ()
	{
		if (m16_clip_script.m16_clip == true)
		{
			m16_reloaded = true;
			m16_OnceReloaded = true;
		}
	}
}

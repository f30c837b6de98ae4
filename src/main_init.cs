using UnityEngine;

/// <summary>
/// Game settings on "_init", and the receiver of the advert request that the weapons send after a
/// number of shots.
/// </summary>
public class main_init : MonoBehaviour {

	public static bool _unlimitAmmo = false;
	// [3]: the weapon is mirrored.
	public static bool[] checkKontrole_b = new bool[4];


	void ZoviReklamu ()
	{
		if (!Application.isEditor)
		{
			using (var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				using (var activity = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
				activity.Call("ZoviReklamu", "");
		}
	}
}

using UnityEngine;

public class _initScript_globalVar : MonoBehaviour {

	/// <summary>
	/// Asks the Android activity for the shot's device effects.
	/// </summary>
	public static void a_PucajnEfekti ()
	{
		if (!Application.isEditor)
		{
			using (var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
				using (var activity = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
				activity.Call("a_PucajnEfekti", "");
		}
	}
}

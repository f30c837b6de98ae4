/*
 * Holds a single public static flag, which this class itself never sets.
 */
using UnityEngine;

public class p226_reload_script : MonoBehaviour {

	public static bool p226_OnceReloaded;
}

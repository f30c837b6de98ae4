using UnityEngine;

/// <summary>
/// Game state that the start screen and the shooting range set.
/// </summary>
public class thegame : MonoBehaviour {

	public static bool loaded;
	public static int menuInt;
}

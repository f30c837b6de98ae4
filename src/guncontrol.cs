using UnityEngine;

/// <summary>
/// A tap on the gun fires one shot: fireend stays set until gunflash clears it.
/// </summary>
public class guncontrol : MonoBehaviour {

	public static bool fireend;

	void OnMouseDown ()
	{
		fireend = true;
	}
}

using UnityEngine;

/// <summary>
/// Turns the weapon's "MasterParent" toward the z angle rotate (degrees), taking about rotateFloat
/// seconds.
/// </summary>
public class shakeRotate : MonoBehaviour {

	public static float rotate;
	public static float rotateFloat;
	float z;

	void Update ()
	{
		z = Mathf.Lerp (z, rotate, Time.deltaTime / rotateFloat);
		transform.localEulerAngles = new Vector3 (0f, 0f, z);
	}
}

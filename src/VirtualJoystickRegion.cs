using UnityEngine;

/// <summary>
/// The joystick's region: while the pointer drags from where it was pressed, x and y give the drag's
/// direction (NaN before it moves); both are 0 once it is released.
/// </summary>
public class VirtualJoystickRegion : MonoBehaviour {

	public static float x;
	public static float y;
	Vector3 pressed;

	void OnMouseDown ()
	{
		pressed = Input.mousePosition;
	}

	void OnMouseDrag ()
	{
		Vector3 drag = Input.mousePosition - pressed;
		x = drag.x / drag.magnitude;
		y = drag.y / drag.magnitude;
	}

	void OnMouseUp ()
	{
		x = 0f;
		y = 0f;
	}
}

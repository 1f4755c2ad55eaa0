// Stand-in for CN Controls' joystick and touchpad: GetAxis returns where the host holds the thumb.
using UnityEngine;

public class CNControl : MonoBehaviour
{
	public float horizontal, vertical;
	public float GetAxis(string axis) => axis == "Horizontal" ? horizontal : vertical;
}

public class CNJoystick : CNControl { }

public class CNTouchpad : CNControl { }

// Stand-in for the Invector third-person controller's camera and input: only the values that the game sets and reads.
using UnityEngine;

namespace Invector.CharacterController
{
	public class vThirdPersonCamera : MonoBehaviour
	{
		public float rightOffset, defaultDistance, height;
	}

	public class vThirdPersonInput : MonoBehaviour
	{
		public CNJoystick Myjoyestick;
	}
}

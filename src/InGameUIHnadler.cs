/*
 * Switches the player between a robot and two shark forms, plays robot combat effects and toggles
 * an aim mode, all from public UI callbacks. OnShark starts a chain of coroutines and Invoke
 * timers: the back-slip animation plays, after 1.5 s a swimming shark replaces the robot, and
 * after sharkdisplaytime an attacking shark takes over. OnTransform reverses this by placing the
 * robot where the attacking shark was. Each form switch points every AICont at the active form.
 * OFFCamera restores the camera values that OnCamera saved, so the two must be called as a pair.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Invector.CharacterController;

public class InGameUIHnadler : MonoBehaviour
{

	public GameObject robot;
	public GameObject shark;
	public Animator backSlip;
	public Animator sharkAnim;
	public Animator zombiePunch;
	public Animator hurricaneKick;
	public Animator flyingPunch;

	public vThirdPersonCamera offCamera;
	public GameObject TPperon;

	public GameObject attactShark;
	public GameObject robotControl;
	public GameObject shootMode;
	public GameObject CNControler;
	public GameObject transBUtton;
	public GameObject bulletBUtton;

	public GameObject slider;
	public GameObject gun;

	public Animator anim;
	public vThirdPersonCamera nearCamera;
	public vThirdPersonInput TPinput;

	public GameObject punchparticle;
	public GameObject groundparticle;
	public GameObject kickparticle;
	public GameObject emptyObject;

	public GameObject flyPart;

	public float sharkdisplaytime = 6.0f;

	public float rightOffset = 0.67f;
	public float defaultDistance = 1.45f;
	public float height = 2.24f;
	private float savedRightOffset;
	private float savedDefaultDistance;
	private float savedHeight;

	public CNTouchpad mytouch;
	Rigidbody rb;
	public Image crossHair,crossHair1;
	// Start is called before the first frame update
	void Start()
	{
		TPinput = GetComponent<vThirdPersonInput>();
		rb = GetComponent<Rigidbody>();
	}
	public void OnShark()
	{
		OnBackSlip();
	}
	public void Update()
	{
		// The walking blend value is the length of the joystick vector; for example, axes 0.6 and
		// 0.8 give 1.0. TPinput is assigned in Start, so Update relies on a vThirdPersonInput
		// being on this object.
		anim.SetFloat("walking", new Vector3(TPinput.Myjoyestick.GetAxis("Horizontal"), 0, TPinput.Myjoyestick.GetAxis("Vertical")).magnitude);
	}

	public void OnPunch()
	{
		zombiePunch.SetTrigger("Punch");
		// The punch particle shows from 1.1 s to 3 s after the trigger.
		Invoke("OnParticle", 1.1f);
		Invoke("OffParticle", 3);
	}
	private void OnParticle()
	{
		punchparticle.SetActive(true);
	}
	private void OffParticle()
	{
		punchparticle.SetActive(false);
	}

	public void OnKick()
	{
		kickparticle.SetActive(true);
		hurricaneKick.SetTrigger("hurricanekick");
		Invoke("Offkick", 1.7f);
	}
	private void Offkick()
	{
		kickparticle.SetActive(false);
	}

	public void OnFlyingPunch()
	{
		flyingPunch.SetTrigger("FlyingPunch");
		Invoke("flypunch", 1.6f);
	}

	private void flypunch() {
		groundparticle.SetActive(true);
		// The ground particle object is enabled and also cloned at emptyObject's pose. The
		// original is hidden again after 0.2 s, but the clone stays in the scene.
		Instantiate(groundparticle, emptyObject.transform.position,
				emptyObject.transform.rotation);
		Invoke("offparts", 0.2f);
	}

	private void offparts() {
		groundparticle.SetActive(false);
	}

	public void OnBackSlip()
	{ 
		backSlip.SetTrigger("backs");
		StartCoroutine(OnSharkWait());
	}
	IEnumerator OnSharkWait()
	{
		yield return new WaitForSeconds(1.5f);
		robot.SetActive(false);
		shark.SetActive(true);
		robotControl.SetActive(false);
		CNControler.SetActive(false);
		// The shark appears 1.2 units above the robot and keeps the robot's yaw.
		shark.transform.position = new Vector3(TPperon.transform.position.x, TPperon.transform.position.y+1.2f, TPperon.transform.position.z);
		shark.transform.rotation = Quaternion.Euler(-90, TPperon.transform.eulerAngles.y, -90);
		sharkAnim.SetTrigger("sharks");
		StartCoroutine(OnAttactShark());
	}
	IEnumerator OnAttactShark()
	{
		yield return new WaitForSeconds(sharkdisplaytime);
		offCamera.gameObject.SetActive(false);
		attactShark.transform.position = shark.transform.position;
		attactShark.transform.rotation = Quaternion.Euler(0, 90, 0);
		CNControler.SetActive(true);
		shark.SetActive(false);
		attactShark.SetActive(true);
		Invoke("OnTransfomer", 0.5f);
		SettingPlayerForenemy(attactShark.transform.Find("eye"), attactShark.transform);
	}

	private void OnTransfomer()
	{
		transBUtton.SetActive(true);
		bulletBUtton.SetActive(true);
		slider.SetActive(true);
		crossHair.gameObject.SetActive(true);
		// CNControler is switched off here and back on 0.1 s later by SharkCNControlerOn.
		CNControler.SetActive(false);
		Invoke("SharkCNControlerOn", 0.1f);
	}
	private void SharkCNControlerOn()
	{
		CNControler.SetActive(true);
	}
	/// <summary>
	/// The array is refilled on each switch, so AI spawned afterwards is only retargeted at the
	/// next switch.
	/// </summary>
	AICont[] ai;
	private void SettingPlayerForenemy(Transform eye,Transform player)
	{
		// The eye lookup is by child name, and Transform.Find returns null if no child named eye
		// exists.
		ai = FindObjectsOfType<AICont>();
		for (int i=0;i<ai.Length;i++)
		{
			ai[i].eye = eye;
			ai[i].player = player;
		}
	}
	public void OnTransform()
	{
		offCamera.gameObject.SetActive(true);
		TransfomerRobot();
	}
	private void TransfomerRobot()
	{
		crossHair.gameObject.SetActive(false);
		attactShark.SetActive(false);
		transBUtton.SetActive(false);
		bulletBUtton.SetActive(false);
		slider.SetActive(false);
		StartCoroutine(RobotSlip());
	}

	IEnumerator RobotSlip()
	{
		yield return new WaitForSeconds(0.5f);
		robot.SetActive(true);
		// attactShark was disabled in TransfomerRobot, but its transform still holds its last
		// position, so the robot resumes from there.
		TPperon.transform.position = attactShark.transform.position;
		anim.SetTrigger("reverse");
		// Timeline from here: robotControl turns on at 0.7 s, CNControler turns off at 0.8 s and
		// back on at 0.9 s.
		Invoke("RobotCOnt", 0.7f);
		SettingPlayerForenemy(TPperon.transform.Find("eye"), TPperon.transform);
	}

	private void RobotCOnt()
	{
		robotControl.SetActive(true);
		Invoke("RobotCNControlerOff", 0.1f);
	}
	private void RobotCNControlerOff()
	{
		CNControler.SetActive(false);
		Invoke("RobotCNControlerOn", 0.1f);
	}
	private void RobotCNControlerOn()
	{
		CNControler.SetActive(true);
	}
	public void OnCamera()
	{
		// These values are saved only here. If OFFCamera runs before any OnCamera, the camera gets
		// the field defaults of zero. If OnCamera runs twice, the aim values overwrite the saved
		// ones.
		savedRightOffset = nearCamera.rightOffset;
		savedDefaultDistance = nearCamera.defaultDistance;
		savedHeight = nearCamera.height;
		crossHair1.gameObject.SetActive(true);
		gun.SetActive(true);
		robotControl.SetActive(false);
		shootMode.SetActive(true);
		nearCamera.rightOffset = rightOffset;
		nearCamera.defaultDistance = defaultDistance;
		nearCamera.height = height;
		anim.SetTrigger("Idle");
	}

	public void OFFCamera()
	{
		crossHair1.gameObject.SetActive(false);
		gun.SetActive(false);
		robotControl.SetActive(true);
		shootMode.SetActive(false);
		nearCamera.rightOffset = savedRightOffset;
		nearCamera.defaultDistance = savedDefaultDistance;
		nearCamera.height = savedHeight;
		anim.SetTrigger("LocoMotion");
	}

}

/*
 * Moves the object in its own local space each frame. The joystick raises it and turns it about
 * the up axis, while the slider sets a steady forward speed. Forward travel stops while the object
 * touches anything tagged building.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharkController : MonoBehaviour
{
    public Animator anim;
    float moveHorizontal;
    float moveVertical;
    public CNJoystick joystick;
    public Slider slider;
    bool canMove;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        moveHorizontal = joystick.GetAxis("Horizontal");
        moveVertical = joystick.GetAxis("Vertical");

        //Move up
        if (moveHorizontal >= 0.1f || moveVertical >= 0.1f || moveHorizontal <= -0.1f || moveVertical <= -0.1f)
        {
            // This only runs when either axis is at least 0.1 from zero, which ignores small stick
            // drift; vertical input moves the object along its local up axis.
            transform.Translate(moveVertical * Time.deltaTime * speedUp * Vector3.up);
            //Rotating appropriately
            transform.Rotate(Vector3.up, moveHorizontal * Time.deltaTime * rotatespeed);
        }

        if(!canMove)
        {
            // Speed is per second and scaled by the slider, so speedmove 20 with slider 0.5 gives
            // 10 units per second.
            transform.Translate(speedmove * Time.deltaTime * slider.value * Vector3.forward);
        }
    }
    public float smooth = 5f, tiltAngle = 10f, speedmove=20.0f, speedUp=5.0f,rotatespeed=30.0f;
    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "building")
        {

            // Setting this flag stops forward travel until OnCollisionExit clears it.
            canMove = true;
        }
    }

    public void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "building")
            canMove = false;
    }
}

/*
 * Drives a rigidbody from a joystick and a touchpad each physics step. It combines both inputs
 * into one velocity on the horizontal plane and then banks the body from its sideways speed.
 */
using UnityEngine;

public class SharkControl : MonoBehaviour
{
    public float speed;
    public float touchSpeed;
    public float tilt;

    private Rigidbody rigidbody;
    public CNJoystick myjoy;
    public CNTouchpad mytouch;


    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody>();
    }

   public void FixedUpdate()
    {
        float moveHorizontal = myjoy.GetAxis("Horizontal");
        float moveVertical = myjoy.GetAxis("Vertical");

        float moveHorizontal_touch = mytouch.GetAxis("Horizontal");
        float moveVertical_touch = mytouch.GetAxis("Vertical");

        Vector3 movement_touch = new Vector3(moveHorizontal_touch,0,moveVertical_touch);
        // Assigning here, rather than adding, discards last step's velocity, so only the two
        // inputs set motion.
        rigidbody.velocity = movement_touch*touchSpeed;

        Vector3 movement = new Vector3(moveHorizontal,0,moveVertical);
        rigidbody.velocity += movement*speed;

        // For example, x velocity 3 with speed 2 and tilt 5 gives 6 degrees of yaw and -15 degrees
        // of roll.
        rigidbody.rotation = Quaternion.Euler(0,rigidbody.velocity.x*speed, rigidbody.velocity.x*-tilt);
    }
}

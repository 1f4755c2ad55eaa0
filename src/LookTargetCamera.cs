/*
 * Aims this object at the player once, on Start only.
 */
using UnityEngine;

public class LookTargetCamera : MonoBehaviour
{
    public Transform player;
    void Start()
    {
        transform.LookAt(player);
    }

    void FixedUpdate()
    {
    }
}

using UnityEngine;

public class AICont : MonoBehaviour
{
    public Transform eye;
    public Transform player;
    public float attackDistance = 5f;

    // Within attackDistance the enemy faces the eye and hurts the player every frame; the shark
    // forms have no PlayerHealth and are not hurt.
    void Update()
    {
        if (Vector3.Distance(transform.position, player.position) <= attackDistance)
        {
            transform.LookAt(eye);
            PlayerHealth health = player.GetComponent<PlayerHealth>();
            if (health)
                health.TakeDamage(eye.position);
        }
    }
}

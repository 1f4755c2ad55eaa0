/*
 * Subtracts damage from an enemy's health. The first hit that takes it to zero or below triggers
 * die and destroys the object destroyTime seconds later, and any later hits are ignored.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public float health = 100f;
    public float destroyTime = 2f;

    public void EnemyDamageValue(Vector3 hitPoint, float damage)
    {
        if (health <= 0)
            return;

        health -= damage;
        if (health <= 0)
        {
            GetComponent<Animator>().SetTrigger("die");
            Destroy(gameObject, destroyTime);
        }
    }
}

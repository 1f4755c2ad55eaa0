/*
 * Applies 100 damage through EnemyHealth to anything tagged "Enemy" that enters this object's
 * trigger or collides with it. Only a collision destroys this object; trigger contact leaves it in
 * place, so a trigger can damage several enemies.
 */
using UnityEngine;

public class ParticleDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<EnemyHealth>().EnemyDamageValue(other.transform.position, 100);
        }

    }



    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // The first contact point is passed as the hit position.
            ContactPoint contact = other.contacts[0];
            if (other.gameObject.GetComponent<EnemyHealth>())
                other.gameObject.GetComponent<EnemyHealth>().EnemyDamageValue(contact.point, 100);

            Destroy(gameObject);
        }
       
        
    }




}

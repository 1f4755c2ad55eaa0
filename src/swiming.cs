/*
 * Shows the water effect while this object's trigger overlaps a collider tagged water, and hides
 * it when they separate.
 */
using UnityEngine;

public class swiming : MonoBehaviour
{
    public GameObject watereffect;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "water")
        {
            Debug.Log("enter in water");
            // If watereffect is unassigned, this line throws.
            watereffect.SetActive(true);

        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "water")
        {
            Debug.Log("enter in water");
            watereffect.SetActive(false);
        }
    }
}

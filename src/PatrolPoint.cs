using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class PatrolPoint : MonoBehaviour
{
    private NavMeshAgent agent;
    private bool patrolling;
    public Transform[] patroling;
    int destPoint = 0;

    private bool arrived = true;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        // Choose the next destination point when the agent gets
        // close to the current one.
        if (agent.pathPending)
            return;

        // patrolling turns true with the first GoToNextPoint; arrived (true where the agent starts)
        // allows one start per arrival, not one per frame within stopping distance.
        if (patrolling)
        {
            if (agent.remainingDistance < agent.stoppingDistance)
            {
                if (!arrived)
                {
                    arrived = true;
                    StartCoroutine("GoToNextPoint");
                }
            }
            else
            {
                arrived = false;
            }
        }
        else
        {
            StartCoroutine("GoToNextPoint");
        }
    }

    IEnumerator GoToNextPoint()
    {
        // Returns if no points have been set up
        if (patroling.Length == 0)
            yield break;

        patrolling = true;

        yield return new WaitForSeconds(2);

        agent.destination = patroling[destPoint].position;
        
        // Cycles through the points; with 3 points the order is 0, 1, 2, 0.
        destPoint = (destPoint + 1) % patroling.Length;
    }
}

/*
 * Sets the agent's destination to the target's current position every frame, so the NavMeshAgent
 * on this object keeps following a moving target.
 */
using UnityEngine;
using UnityEngine.UI;

//this script just a helper script

public class navmesh : MonoBehaviour
{

    public Transform target;
    public NavMeshAgent agent;


    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }


    void Update()
    {
        agent.SetDestination(target.position);


    }
}

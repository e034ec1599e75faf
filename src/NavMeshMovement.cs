using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

public class NavMeshMovement : MonoBehaviour
{
    public List<GameObject> obsticle = new List<GameObject>();
    public NavMeshAgent agent;
    // Start is called before the first frame update
    void Start()
    {
        // Needs at least one object tagged "ob". Otherwise the index below fails on an empty list.
        obsticle = GameObject.FindGameObjectsWithTag("ob").ToList();
        agent = GetComponent<NavMeshAgent>();
        // The integer overload excludes the upper bound, so the index stays within the list.
        agent.SetDestination(obsticle[Random.Range (0,obsticle.Count)].transform.position);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

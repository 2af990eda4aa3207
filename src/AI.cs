/*
 * Patrols between random waypoints. Each frame the NavMeshAgent is sent toward wayPoints[i]. Once
 * it is closer than distance, a new index is drawn from 0 to wayPoints.Length minus one.
 */
using UnityEngine;
using UnityEngine.AI;

public class AI : MonoBehaviour
{
    NavMeshAgent navMeshAgent;
    public Transform[] wayPoints;
    public float distance;
    public int i;

    public int _i;

    // Start is called before the first frame update
    void Start()
    {
        navMeshAgent = GetComponent<NavMeshAgent>();
        i = Random.Range(0, wayPoints.Length);
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(transform.position, wayPoints[i].position) >= distance)
        {
            navMeshAgent.SetDestination(wayPoints[i].position);
        }
        else
        {
            _i = i;
            i = Random.Range(0, wayPoints.Length);
            // There is only one reroll when the draw repeats the previous index, and the second
            // draw can still repeat it.
            if (i == _i)
            {
                i = Random.Range(0, wayPoints.Length);
            }
        }
    }

}

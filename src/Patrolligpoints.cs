/*
 * Sends a NavMeshAgent to waypoint number at start, then to a random waypoint each time currobject
 * gets within one unit of the current target; setting Stop halts the agent instead.
 */
using UnityEngine;
using UnityEngine.AI;

public class Patrolligpoints : MonoBehaviour {

	public GameObject[] waypoints;
	public GameObject currobject;

	public int number = 0;
	public float speed = 1f;
	public bool Stop;
	// Use this for initialization
	void Start () {
		if (waypoints.Length > 0) {
			GetComponent<NavMeshAgent> ().SetDestination (waypoints [number].transform.position);
			GetComponent<NavMeshAgent> ().speed = speed;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!Stop) {
			if (waypoints.Length > 0 && Vector3.Distance (currobject.transform.position, waypoints [number].transform.position) < 1f) {
				// Integer Range excludes the top, giving 0..Length-1; repeats are possible.
				number = Random.Range (0, waypoints.Length);
				print ("random");
				GetComponent<NavMeshAgent> ().SetDestination (waypoints [number].transform.position);
				GetComponent<NavMeshAgent> ().speed = speed;
			}
		} else {
			GetComponent<NavMeshAgent> ().Stop ();
		}
	}
}

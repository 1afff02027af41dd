using UnityEngine;
using UnityEngine.AI;

public class run : MonoBehaviour {

	private GameObject dest;
	public Animation anim;

	// Use this for initialization
	void Start () {

		// Looks up an object named exactly "dest". The destination is set once, so the agent never
		// follows later moves.
		dest = GameObject.Find ("dest");
		GetComponent<NavMeshAgent> ().SetDestination (dest.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		anim.Play ("run_fast");
		GetComponent<NavMeshAgent> ().speed = 6f;
	}
}

using UnityEngine;

public class RotateObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// This turns one degree per second around the local X axis.
		transform.Rotate (Vector3.right * Time.deltaTime);
	}
}

using UnityEngine;

public class Rotate : MonoBehaviour {

	public float angleXPerSecond = 0;
	public float angleYPerSecond = 0;
	public float angleZPerSecond = 140f;

	// Update is called once per frame
	void Update () {
		// Only Y is divided by 10, so angleYPerSecond = 140 turns 14 degrees per second.
		transform.Rotate (angleXPerSecond*Time.deltaTime, angleYPerSecond*Time.deltaTime/10f, angleZPerSecond*Time.deltaTime);
	}
}

/*
 * Spins the object each frame by the given degrees per second about its local axes, scaled by
 * frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	public float angleXPerSecond = 0;
	public float angleYPerSecond = 0;
	public float angleZPerSecond = 140f;

	// Update is called once per frame
	void Update () {
		transform.Rotate (angleXPerSecond*Time.deltaTime, angleYPerSecond*Time.deltaTime, angleZPerSecond*Time.deltaTime);
	}
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// A new Delay starts every frame, and the first to finish loads Forest about two seconds
		// after Start.
		StartCoroutine (Delay());
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("Forest");
	}
}

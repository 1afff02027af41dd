/*
 * Shows a reminder panel at start; Upgrade (also showing button), Later or a four-second timeout
 * hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class upgradeWeapon : MonoBehaviour {
	public GameObject RemindPanel;
	public GameObject button;

	// Use this for initialization
	void Start () {
		RemindPanel.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		// A new Delay starts each frame; the first ends four seconds in.
		StartCoroutine (Delay ());
	}
	public void Upgrade(){
		RemindPanel.SetActive (false);
		button.SetActive (true);
	}
	public void Later(){
		RemindPanel.SetActive (false);
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(4);
		RemindPanel.SetActive (false);
	}
}

/*
 * Shows a head-shot or body-shot object while its static flag is set, then a coroutine hides it
 * and clears the flag after a delay.
 */
using UnityEngine;
using System.Collections;

public class handleShots : MonoBehaviour
{
	public GameObject HeadShot;
	public GameObject BodyShot;
	public static bool HeadShotB=false;
	public static bool BodyShotB=false;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The head flag is checked first, so a set body flag is not shown until the head flag
		// clears.
		if(HeadShotB)
		{
			HeadShot.SetActive(true);
			StartCoroutine(DisableHead());
		}
		else if(BodyShotB)
		{
			BodyShot.SetActive(true);
			StartCoroutine(DisableBody());
		}
	}

	IEnumerator DisableHead()
	{
		yield return new WaitForSeconds(1f);
		HeadShot.SetActive(false);
		// Clearing the flag stops Update from showing it again: one second for head shots, half a
		// second for body shots.
		HeadShotB = false;
	}

	IEnumerator DisableBody()
	{
		yield return new WaitForSeconds(0.5f);
		BodyShot.SetActive(false);
		BodyShotB = false;
	}



}

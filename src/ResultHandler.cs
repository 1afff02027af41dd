/*
 * Counts kills toward a per-level target and completes the level once it is reached, and turns an
 * attack on the player into a delayed failure. Each frame Update reacts to FPS_Attack, then picks
 * the kill target from the Scene and CurrentLevel preferences, writes the count into targetText
 * and, on an exact match, adds score and calls LevelCompletedFun once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResultHandler : MonoBehaviour {

	/// <summary>
	/// Static, so it survives scene loads; Start zeroes it.
	/// </summary>
	public static int FPS_kill=0;
	public Text targetText;
	public GameObject bloodImage;
	public gamegenerator resultManage;
	public static bool FPS_Attack;

	public Scorehandler ScoreScript;
	public bool scoreadded;

	// Use this for initialization
	void Start () {
		FPS_kill = 0;
		bloodImage.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (FPS_Attack) {
			// The blood overlay appears now; delayFailed follows 0.7 seconds later.
			StartCoroutine (doDelay ());
			bloodImage.SetActive (true);
			// Cleared in the same frame, so each raise starts one coroutine.
			FPS_Attack = false;
		}

		// Scene 2 and other scenes use different level tables: level 7 needs two kills in scene 2
		// but, elsewhere, matches no branch, so the text is left as is.
		if (PlayerPrefs.GetInt("Scene") == 2) {
			if (PlayerPrefs.GetInt ("CurrentLevel") == 4 || PlayerPrefs.GetInt ("CurrentLevel") == 22) {
				targetText.text = FPS_kill + " / " + "1";
				// Reward grows with target: 1 kill gives 200, 2 give 300, 3 give 400.
				if (FPS_kill == 1) {
					// Update keeps running after the target is met, so this flag keeps the score and
					// the result from being applied every frame.
					if(!scoreadded)
					{
						ScoreScript.AddScore (200);
						scoreadded = true;
						resultManage.LevelCompletedFun ();
					}
				}
			} else if (PlayerPrefs.GetInt ("CurrentLevel") == 7 || PlayerPrefs.GetInt ("CurrentLevel") == 10 || PlayerPrefs.GetInt ("CurrentLevel") == 16) {
				targetText.text = FPS_kill + " / " + "2";
				if (FPS_kill == 2) {
					if(!scoreadded)
					{
						ScoreScript.AddScore (300);
						scoreadded = true;
						resultManage.LevelCompletedFun ();
					}
				}
			} else if (PlayerPrefs.GetInt ("CurrentLevel") == 13 || PlayerPrefs.GetInt ("CurrentLevel") == 19 || PlayerPrefs.GetInt ("CurrentLevel") == 23) {
				targetText.text = FPS_kill + " / " + "3";
				if (FPS_kill == 3) {
					if(!scoreadded)
					{
						ScoreScript.AddScore (400);
						scoreadded = true;
						resultManage.LevelCompletedFun ();
					}
				}
			}
		}else{
		if (PlayerPrefs.GetInt ("CurrentLevel") == 22 || PlayerPrefs.GetInt ("CurrentLevel") == 4) {
			targetText.text = FPS_kill + " / " + "1";
			if (FPS_kill == 1) {
				if(!scoreadded)
				{
					ScoreScript.AddScore (200);
					scoreadded = true;
					resultManage.LevelCompletedFun ();
				}
			}
		} else if (PlayerPrefs.GetInt ("CurrentLevel") == 10) {
			targetText.text = FPS_kill + " / " + "2";
			if (FPS_kill == 2) {
				if(!scoreadded)
				{
					ScoreScript.AddScore (300);
					scoreadded = true;
					resultManage.LevelCompletedFun ();
				}
			}
		} else if (PlayerPrefs.GetInt ("CurrentLevel") == 12) {
			targetText.text = FPS_kill + " / " + "3";
			if (FPS_kill == 3) {
				if(!scoreadded)
				{
					ScoreScript.AddScore (400);
					scoreadded = true;
					resultManage.LevelCompletedFun ();
				}
			}
		} else if(PlayerPrefs.GetInt ("CurrentLevel") == 18 || PlayerPrefs.GetInt ("CurrentLevel") == 20)
		{
			targetText.text = FPS_kill + " / " + "3";
			if (FPS_kill == 3) {
				if(!scoreadded)
				{
					ScoreScript.AddScore (400);
					scoreadded = true;
					resultManage.LevelCompletedFun ();
				}
			}
		}
		}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so a paused timeScale delays the failure.
	/// </summary>
	IEnumerator doDelay(){
		yield return new WaitForSeconds (0.7f);
		resultManage.delayFailed ();

	}
}

/*
 * Keeps a running score in PlayerPrefs and shows total and per-level score and XP in four UI
 * labels. AddScore adds to the saved total, then refreshes all labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scorehandler : MonoBehaviour {


	public Text totalScore,totalXP,levelScore,levelXP;

	public static int HeadShots=0;



	// Use this for initialization
	void Start () {
		totalScore.text = PlayerPrefs.GetInt ("Score").ToString ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void AddScore(int score){
		print ("Head Shots"+HeadShots);
		print ("Total XP"+ PlayerPrefs.GetInt("CLXP"));
		PlayerPrefs.SetInt ("Score",PlayerPrefs.GetInt("Score") + score);
		totalScore.text = PlayerPrefs.GetInt ("Score").ToString ();
		totalXP.text=PlayerPrefs.GetInt("XP").ToString();
		levelScore.text = score.ToString ();
		// Level XP comes from the CLXP key, defaulting to 0, not from the score argument.
		levelXP.text = PlayerPrefs.GetInt ("CLXP",0).ToString ();
	}
}

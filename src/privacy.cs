using UnityEngine;

public class privacy : MonoBehaviour {

	public GameObject priv_Policy;


	// Use this for initialization
	void Start () {
		// A missing key reads as 1, so the prompt shows on first launch.
		if (PlayerPrefs.GetInt ("Policy", 1) == 1) {
			priv_Policy.SetActive (true);
		} else {
			priv_Policy.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void link(){
		Application.OpenURL ("http://games.example/apps/gun-shooting-killer-game/index.html");
	}
	public void Agree(){
		// Once stored, later launches skip the prompt.
		PlayerPrefs.SetInt ("Policy", 2);//2-Not Show, 1-Show
		priv_Policy.SetActive (false);
	}
	public void Exit(){
		Application.Quit ();
	}
}

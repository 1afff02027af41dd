/*
 * Handles level picker buttons. setLevel stores the chosen level set, then loadLevel saves the
 * level number and loads the matching scene, so setLevel must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectLevel : MonoBehaviour {

	public GameObject levelpanel;
	public Text CurrentLevel;

	// Use this for initialization
	void Start () {
			
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	public void loadLevel(int index){
		PlayerPrefs.SetInt ("CurrentLevel", index);
		levelpanel.SetActive (false);
		CurrentLevel.text = PlayerPrefs.GetInt ("CurrentLevel", 0).ToString ();
		// Any other LevelName, including an unset key read as 0, loads Snow.
		if (PlayerPrefs.GetInt ("LevelName") == 1) {
			SceneManager.LoadScene ("Forest");
		} else {
			SceneManager.LoadScene ("Snow");
		}
	}

	public void setLevel(int i){
		PlayerPrefs.SetInt ("LevelName", i);
	}
}

/*
 * Shows the result screen when the static LevelFailed or LevelCompleted flag is set, swapping the
 * sniper canvas for the result canvas and camera. Home and Replay load the main menu or reload the
 * current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Levelresult : MonoBehaviour {


	public GameObject[] Animals;
	/// <summary>
	/// These are static so any script can set them without a reference; Update polls them each
	/// frame and re-applies the same activations while they stay true.
	/// </summary>
	public static bool LevelFailed=false, LevelCompleted;
	public GameObject Canvasresult;
	public GameObject SniperCanvas;
	public GameObject CameraObj;

	// Use this for initialization
	void Start () {

			
	}
	
	// Update is called once per frame
	void Update () {
		if (LevelFailed) {

			Canvasresult.SetActive (true);
				CameraObj.SetActive (true);
			SniperCanvas.SetActive (false);
			
			// Only level set 1 at levels 1 to 4 reveals Animals[0]; every other combination shows
			// no animal.
			if (PlayerPrefs.GetInt ("LevelName", 1) == 1) {
				switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {
				case 1:
				case 2:
				case 3:
				case 4:
					Animals [0].SetActive (true);
					break;
				}
			} 
		}

		if (LevelCompleted) {

			Canvasresult.SetActive (true);
				CameraObj.SetActive (true);
			SniperCanvas.SetActive (false);

			if (PlayerPrefs.GetInt ("LevelName", 1) == 1) {
				switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {
				case 1:
				case 2:
				case 3:
				case 4:
					Animals [0].SetActive (true);
					break;
				}
			} 
		}
	}

	public void Home(){
		SceneManager.LoadScene ("MainMenu");
	}

	public void Replay(){
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}
}

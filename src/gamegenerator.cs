/*
 * Runs one level inside a gameplay scene. On start it reads the saved level, volume, score and XP,
 * activates the matching level object and may show a rate prompt. Each frame it syncs volume and
 * polls static flags on walk: a win shows the result canvas after 2.5 s, a loss shows it at once,
 * and both reveal one Animals entry chosen by level set and level. Buttons cover pause, resume,
 * replay, menus, settings and a rewarded video that adds 500 to the saved score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class gamegenerator : MonoBehaviour
{
	public static bool Attack=false;
	/// <summary>
	/// Indexed by level minus one, so level 3 uses levels[2]; a stored level of 0 or past the array
	/// length throws.
	/// </summary>
	public GameObject[] levels;

	int CurrentLevel;
	public GameObject[] Animals;

	public GameObject Canvasresult;
	public GameObject SniperCanvas;
	public GameObject nativePnl;
	public GameObject CameraObj;
	public GameObject ResultComplete;
	public GameObject ResultFailed;

	public GameObject NextButton;
	public GameObject LevelManagerObj;
	public GameObject PauseMenu;
	public GameObject Blood;

	public GameObject settingpanel;


	public Text Score,XP;

	public Slider sound;

	public AudioClip win,fail;


	public GameObject AsActionRobot,ReplayButton,SnowPanel;
	public AudioSource audio;

	public bool snowPanel;

	public GameObject rateUspanel;

	void Awake(){
		nativePnl.SetActive (false);
	}
	void Start ()
	{
		// An unset CurrentLevel reads as 0, and 0 % 3 is 0, so the prompt also shows then unless
		// RATEDone is 1.
		checkRateUs (PlayerPrefs.GetInt ("CurrentLevel", 0));



		PlayerPrefs.SetInt ("Snow", 0);

		audio = GetComponent<AudioSource> ();
		print (PlayerPrefs.GetInt ("CurrentLevel", 0));
		CurrentLevel = PlayerPrefs.GetInt ("CurrentLevel");

		// Volume is stored as an int from 0 to 100; AudioListener.volume takes it as a fraction
		// of 1.
		sound.value = PlayerPrefs.GetInt ("volume", 100);
		AudioListener.volume = sound.value / 100;

		levels [CurrentLevel - 1].SetActive (true);


		Score.text= PlayerPrefs.GetInt("Score",0).ToString();
		XP.text=PlayerPrefs.GetInt("XP",0).ToString();
			

	}

	void Update(){
		// The volume is saved every frame, so slider changes persist without a save step; the int
		// cast drops any fraction.
		AudioListener.volume = sound.value / 100;
		PlayerPrefs.SetInt ("volume", (int)sound.value);
		if (Attack) {
			Blood.SetActive (true);
			StartCoroutine (DelayBlood ());
		}
			// Each flag is cleared once handled, so its routine runs only once; if both are set in
			// one frame, the win runs first and the failure follows next frame.
			if (walk.LevelCompleted==true) {
			LevelCompletedFun();
			walk.LevelCompleted=false;
			} else if (walk.LevelFailed==true) {
			print ("YOu Failed this CITYYY");
			delayFailed ();
			walk.LevelFailed=false;
		} 

	}



	// RATE US TO STORE SETTINGS //
	public void checkRateUs(int level){

		if (PlayerPrefs.GetInt ("RATEDone") != 1) {
			// The prompt shows on every third level: 3, 6, 9 and so on.
			if (level % 3 == 0) {
				rateUspanel.SetActive (true);
			}
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so a pause holds the blood overlay on screen until the game
	/// resumes.
	/// </summary>
	IEnumerator DelayBlood(){
		yield return new WaitForSeconds (0.3f);
		Blood.SetActive (false);
		Attack=false;
	}


	//*************** Level completed Function *************//

	public void LevelCompletedFun(){
		StartCoroutine (delayCanvas());
		Score.text= PlayerPrefs.GetInt("Score",0).ToString();
		XP.text=PlayerPrefs.GetInt("XP",0).ToString();
	}

	public void backtoMenu()
	{
		walk.killed=0;
		SceneManager.LoadScene ("loadLevel");
	}


	public void Next()
	{
		LevelManger.ins.LevelCompleted (3);
		walk.killed=0;
		SceneManager.LoadScene ("LevelSelection");
	}


	IEnumerator delayCanvas(){
		yield return new WaitForSeconds (2.5f);
		audio.PlayOneShot (win);
		ResultComplete.SetActive (true);
		Canvasresult.SetActive (true);
		CameraObj.SetActive (true);
		SniperCanvas.SetActive (false);
		ReplayButton.SetActive (false);

		// for snow panel //
		if (PlayerPrefs.GetInt ("Scene", 1) == 1) {
			// Snow is reset to 0 in Start, so on level 9 of scene 1 the panel shows once per load,
			// guarded by snowPanel.
			if (PlayerPrefs.GetInt ("CurrentLevel", 1) == 9 && PlayerPrefs.GetInt ("Snow") != 1 && snowPanel == false) {
				SnowPanel.SetActive (true);
				snowPanel = true;
			}
		}




		// Maps level set and level to one animal; for example, scene 1 level 14 shows Animals[4].
		// Unlisted levels show none, and scene 1 needs six entries.
		if (PlayerPrefs.GetInt ("Scene", 1) == 1) {
			switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {

			case 1:
			case 2:
			case 3:	
			case 5:
				Animals [0].SetActive (true);
				break;
			case 4:	
			case 6:
			case 7:
			case 17:
				Animals [1].SetActive (true);
				break;
			case 8:
			case 10:
			case 15:
			case 16:
			case 18:
			case 22:
				Animals [2].SetActive (true);
				break;
			case 9:
			case 11:
			case 12:
			case 13:	
			case 19:
				Animals [3].SetActive (true);
				break;
			case 14:
				Animals [4].SetActive (true);
				break;
			case 20:
			case 21:	
				Animals [5].SetActive (true);
				break;	
			}
		} else if (PlayerPrefs.GetInt ("Scene", 1) == 2) {
			switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {

			case 1:
			case 2:
			case 4:
			case 7:
				Animals [0].SetActive (true);
				break;
			case 3:	
			case 5:
			case 6:
			case 11:
			case 14:
			case 16:
			case 19:
			case 20:
				Animals [1].SetActive (true);
				break;
			case 8:
			case 9:
			case 15:
			case 21:
			case 22:
			case 23:
				Animals [2].SetActive (true);
				break;
			case 10:
			case 12:
			case 13:
				Animals [3].SetActive (true);
				break;
			case 17:
			case 18:
				Animals [4].SetActive (true);
				break;


			}
			}

		LevelManagerObj.SetActive (false);
		nativePnl.SetActive(true);



	}
	/// <summary>
	/// Unlike a win, a failure shows at once, hides the level object and Next button, and zeroes
	/// CLXP so saved level XP reads 0.
	/// </summary>
	public void delayFailed(){
		print ("levelFailed");
		walk.killed=0;
		audio.PlayOneShot (fail);
		levels [CurrentLevel - 1].SetActive (false);
		ResultFailed.SetActive (true);
		Canvasresult.SetActive (true);
		CameraObj.SetActive (true);
		SniperCanvas.SetActive (false);
		NextButton.SetActive (false);
		PlayerPrefs.SetInt ("CLXP", 0);
		// Same mapping as on a win.
		if (PlayerPrefs.GetInt ("Scene", 1) == 1) {
			switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {

			case 1:
			case 2:
			case 3:	
			case 5:
				Animals [0].SetActive (true);
				break;
			case 4:	
			case 6:
			case 7:
			case 17:
				Animals [1].SetActive (true);
				break;
			case 8:
			case 10:
			case 15:
			case 16:
			case 18:
			case 22:
				Animals [2].SetActive (true);
				break;
			case 9:
			case 11:
			case 12:
			case 13:	
			case 19:
				Animals [3].SetActive (true);
				break;
			case 14:
				Animals [4].SetActive (true);
				break;
			case 20:
			case 21:	
				Animals [5].SetActive (true);
				break;	
			}
		} else if (PlayerPrefs.GetInt ("Scene", 1) == 2) {
			switch (PlayerPrefs.GetInt ("CurrentLevel", 1)) {

			case 1:
			case 2:
			case 4:
			case 7:
				Animals [0].SetActive (true);
				break;
			case 3:	
			case 5:
			case 6:
			case 11:
			case 14:
			case 16:
			case 19:
			case 20:
				Animals [1].SetActive (true);
				break;
			case 8:
			case 9:
			case 15:
			case 21:
			case 22:
			case 23:
				Animals [2].SetActive (true);
				break;
			case 10:
			case 12:
			case 13:
				Animals [3].SetActive (true);
				break;
			case 17:
			case 18:
				Animals [4].SetActive (true);
				break;


			}
			}
		

		LevelManagerObj.SetActive (false);
	}

	public void homeButton()
	{
		SceneManager.LoadScene ("loadLevel");
		nativePnl.SetActive (false);
		// LoadScene completes at the end of the frame, so the panel and ad calls after it still
		// run.
		NativeAdScene.ins.OnDestroy ();

	}

	IEnumerator disable(GameObject dis)
	{
		print ("Coroutine Run");
		yield return new WaitForSeconds (1);
		dis.SetActive (false);
	}



	//*************** PAUSE **********************//

	public void pause()
	{
		AsActionRobot.SetActive (false);
		// A time scale of 0 freezes the scaled-time delays in DelayBlood and delayCanvas until
		// Resume, MainMenu or Replay restores it to 1.
		Time.timeScale = 0;
		PauseMenu.SetActive (true);

	}

	public void Resume()
	{
		AsActionRobot.SetActive (true);
		Time.timeScale = 1;
		PauseMenu.SetActive (false);
		nativePnl.SetActive (false);
		NativeAdScene.ins.OnDestroy ();
	}

	public void MainMenu()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene ("MainMenu");
		nativePnl.SetActive (false);
		NativeAdScene.ins.OnDestroy ();
	}

	//******************* settings ***************//


	public void setting()
	{
		settingpanel.SetActive (true);
		nativePnl.SetActive (false);
		NativeAdScene.ins.OnDestroy ();
	}

	public void Settingback()
	{
		settingpanel.SetActive (false);
	}



	public void Replay()
	{
		Time.timeScale = 1;
		walk.killed=0;
		// Time scale is global and persists across loads, which is why it is reset before this
		// reload.
		Application.LoadLevel (Application.loadedLevel);
		nativePnl.SetActive (false);
		NativeAdScene.ins.OnDestroy ();
	}
		
	public void rate(){
		rateUspanel.SetActive (false);
		// Once RATEDone is 1, checkRateUs never shows the prompt again; notNow only hides it.
		PlayerPrefs.SetInt ("RATEDone", 1);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.huntergame");
	}

	public void gameMore(){

	}

	public void notNow(){
		rateUspanel.SetActive (false);
	}

	public void hidePanel(){
		SnowPanel.SetActive (false);
	}



	public void WatchVideo()
	{
		AdsSequence.instance.ShowRewardedAds(3);
	}

	void OnEnable()
	{
		// The handler is added here and removed in OnDisable, so a disabled object receives no
		// reward; each reward adds 500, so 1200 becomes 1700.
		AdsSequence.onRewardedVideoAdCompletedEvent += onRewardedVideoAdShown;
	}

	void OnDisable()
	{
		AdsSequence.onRewardedVideoAdCompletedEvent -= onRewardedVideoAdShown;
	}

	void onRewardedVideoAdShown()
	{
		PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score") +  500);
		Score.text= PlayerPrefs.GetInt("Score").ToString();
	}

	void onRewardedVideoCompleted()
	{


		PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score") +  500);
		Score.text= PlayerPrefs.GetInt("Score").ToString();
	}


	void onInterstitialAdShown()
	{


	}



	void onPopupAdShown()
	{

	}
}

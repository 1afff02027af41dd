/*
 * Drives the pre-level screen. It shows the saved score and XP, plus a hint text and one animal
 * object chosen from the PlayerPrefs keys Scene and CurrentLevel. A volume slider is kept in step
 * with the audio listener and with PlayerPrefs. PlayGame loads the Forest or Snow scene by the
 * same Scene value. While enabled, the screen listens for the rewarded-video event from
 * AdsSequence and grants 500 score each time it fires.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingHandler : MonoBehaviour
{

    public Text Score;
    public Text XP;
    public Text HintVal;
    /// <summary>
    /// Indexed by ShowAnimal: entries 0 to 5 serve Scene 1 and entries 6 to 10 serve Scene 2, so at
    /// least 11 entries are needed.
    /// </summary>
    public GameObject[] Animals;
    public GameObject settingpanel;
    public Slider sound;
    /// <summary>
    /// Taken from this object in Start; the button handlers play it before acting.
    /// </summary>
    AudioSource buttonSound;
    public GameObject loading;
  
    void Start()
    {
        buttonSound =  GetComponent<AudioSource>();
        // Missing keys read as 0, so a fresh install shows 0 score and 0 XP.
        Score.text = PlayerPrefs.GetInt("Score", 0).ToString();
        XP.text = PlayerPrefs.GetInt("XP", 0).ToString();
        ShowAnimal();
        ShowHint();
        print(PlayerPrefs.GetInt("CurrentLevel"));

        // The slider works on a 0 to 100 scale and defaults to 100 when no volume has been saved.
        sound.value = PlayerPrefs.GetInt("volume", 100);
        // Dividing by 100 maps the slider to the listener's 0 to 1 range, so a slider at 75 gives
        // 0.75.
        AudioListener.volume = sound.value / 100;
    }

    /// <summary>
    /// Reapplies and saves the slider value every frame, so a change takes effect and persists
    /// without a separate event. The saved value is truncated to an int, so 62.7 is stored as 62.
    /// </summary>
    void Update()
    {
        AudioListener.volume = sound.value / 100;
        PlayerPrefs.SetInt("volume", (int)sound.value);
    }

    /// <summary>
    /// Picks the hint text from a table by the level in CurrentLevel (default 1) within the area in
    /// Scene (default 1). Scene 1 covers levels 1 to 22 and Scene 2 covers levels 1 to 23. Any
    /// other Scene value or level number leaves HintVal as it was set in the scene.
    /// </summary>
    void ShowHint()
    {
        if (PlayerPrefs.GetInt("Scene",1) == 1)
        {
            switch (PlayerPrefs.GetInt("CurrentLevel", 1))
            {
                case 1:
                    HintVal.text = "Hunt 1 Deer";
                    break;
                case 2:
                    HintVal.text = "Hunt 1 Deer";
                    break;
                case 3:
                    HintVal.text = "Hunt 2 Deers";
                    break;
                case 4:
                    HintVal.text = "Hunt 1 Wolf Before it Kill you!";
                    break;
                case 5:
                    HintVal.text = "Hunt 3 Running Deer before they run away";
                    break;
                case 6:
                    HintVal.text = "Hunt 1 Gray Wolf";
                    break;
                case 7:
                    HintVal.text = "Hunt 3 Wolf before they kill Deers";
                    break;
                case 8:
                    HintVal.text = "Hunt 1 Bear";
                    break;
                case 9:
                    HintVal.text = "Hunt 2 Moose";
                    break;
                case 10:
                    HintVal.text = "Hunt 2 Bears before they hunt you.";
                    break;
                case 11:
                    HintVal.text = "Hunt 3 Moose";
                    break;
                case 12:
                    HintVal.text = "Hunt 3 Moose before they Attack on you";
                    break;
                case 13:
                    HintVal.text = "Hunt 4 Deers, Remember don't kill any moose";
                    break;
                case 14:
                    HintVal.text = "Hunt 2 Walking Fox";
                    break;
                case 15:
                    HintVal.text = "Hunt 2 Walking Bears";
                    break;
                case 16:
                    HintVal.text = "Hunt 3 Walking Bears";
                    break;
                case 17:
                    HintVal.text = "Hunt 4 Wolf";
                    break;
                case 18:
                    HintVal.text = "Hunt 3 Bears before they attack on you";
                    break;
                case 19:
                    HintVal.text = "Hunt 3 Moose";
                    break;
                case 20:
                    HintVal.text = "Hunt 3 Attacking Boar";
                    break;
                case 21:
                    HintVal.text = "Hunt 1 Boar";
                    break;
                case 22:
                    HintVal.text = "Hunt 1 Aggressive Bear before it kill you";
                    break;

            }
        }

        else  if (PlayerPrefs.GetInt("Scene", 1) == 2)
        {
            // Same lookup for Scene 2, which has one more level than Scene 1.
            switch (PlayerPrefs.GetInt("CurrentLevel", 1))
            {
                case 1:
                    HintVal.text = "Hunt 1 Ice Bear";
                    break;
                case 2:
                    HintVal.text = "Hunt 2 Ice Bears";
                    break;
                case 3:
                    HintVal.text = "Hunt 1 Tigers";
                    break;
                case 4:
                    HintVal.text = "Hunt 1 ice Bear before Bear kill you";
                    break;
                case 5:
                    HintVal.text = "Hunt 2 Tiger";
                    break;
                case 6:
                    HintVal.text = "Hunt 1 Tiger before ice bear get killed";
                    break;
                case 7:
                    HintVal.text = "Hunt 2 Ice Bears before they hunt you";
                    break;
                case 8:
                    HintVal.text = "Hunt 1 Cheetah";
                    break;
                case 9:
                    HintVal.text = "Hunt 2 Cheetah";
                    break;
                case 10:
                    HintVal.text = "Hunt All Boar before they Kill you";
                    break;
                case 11:
                    HintVal.text = "Hunt 3 Tigers";
                    break;
                case 12:
                    HintVal.text = "Hunt 3 Walking boar";
                    break;
                case 13:
                    HintVal.text = "Hunt 3 Boar Before they kill you";
                    break;
                case 14:
                    HintVal.text = "Hunt 2 Tigers";
                    break;
                case 15:
                    HintVal.text = "Hunt 3 Cheetah";
                    break;
                case 16:
                    HintVal.text = "Hunt 2 Tigers before Attack";
                    break;
                case 17:
                    HintVal.text = "Hunt 1 Jaguar";
                    break;
                case 18:
                    HintVal.text = "Hunt 2 Jaguar";
                    break;
                case 19:
                    HintVal.text = "Hunt 3 tiger before Attack";
                    break;
                case 20:
                    HintVal.text = "Hunt 3 tigers";
                    break;
                case 21:
                    HintVal.text = "Hunt 3 Cheetah";
                    break;
                case 22:
                    HintVal.text = "Hunt 1 Cheetah  before attack";
                    break;
                case 23:
                    HintVal.text = "Hunt 3 Cheetah before attack";
                    break;
            }
        }
    }

    /// <summary>
    /// Switches on one entry of Animals for the current level and leaves the rest as they are.
    /// Several levels share an entry: in Scene 1, levels 1, 2, 3 and 5 all use Animals[0]; in Scene
    /// 2, level 17 uses Animals[10]. Combinations that are not listed switch nothing on.
    /// </summary>
    void ShowAnimal()
    {
        if (PlayerPrefs.GetInt("Scene", 1) == 1)
        {
            switch (PlayerPrefs.GetInt("CurrentLevel", 1))
            {
                case 1:
                case 2:
                case 3:
                case 5:
                    Animals[0].SetActive(true);
                    break;
                case 4:
                case 6:
                case 7:
                case 17:
                    Animals[1].SetActive(true);
                    break;
                case 8:
                case 10:
                case 15:
                case 16:
                case 18:
                case 22:
                    Animals[2].SetActive(true);
                    break;
                case 9:
                case 11:
                case 12:
                case 13:
                case 19:
                    Animals[3].SetActive(true);
                    break;
                case 14:
                    Animals[4].SetActive(true);
                    break;
                case 20:
                case 21:
                    Animals[5].SetActive(true);
                    break;
            }
        }

        else if (PlayerPrefs.GetInt("Scene", 1) == 2)
        {
            // Every level from 1 to 23 is listed here, mapped to entries 6 to 10.
            switch (PlayerPrefs.GetInt("CurrentLevel", 1))
            {
                case 1:
                case 2:
                case 4:
                case 7:
                    Animals[6].SetActive(true);
                    break;
                case 3:
                case 5:
                case 6:
                case 11:
                case 14:
                case 16:
                case 19:
                case 20:
                    Animals[7].SetActive(true);
                    break;
                case 8:
                case 9:
                case 15:
                case 21:
                case 22:
                case 23:
                    Animals[8].SetActive(true);
                    break;
                case 10:
                case 12:
                case 13:
                    Animals[9].SetActive(true);
                    break;
                case 17:
                case 18:
                    Animals[10].SetActive(true);
                    break;
            }
        }
    }

    
    /// <summary>
    /// Reads Scene at click time, so the destination follows the last value written to PlayerPrefs.
    /// </summary>
    public void PlayGame()
    {
        buttonSound.Play();
        loading.SetActive (true);
        // An unset "Scene" counts as 1, as in ShowHint; every other value loads Snow.
        if (PlayerPrefs.GetInt("Scene", 1) == 1)
        {
            SceneManager.LoadScene("Forest");
        }
        else
        {
            SceneManager.LoadScene("Snow");
        }
    }
    public void MainMenu()
    {
        buttonSound.Play();
        SceneManager.LoadScene("MainMenu");
    }
    /// <summary>
    /// Only shows the panel; the volume itself is saved by Update, not by this handler or by
    /// Settingback.
    /// </summary>
    public void setting()
    {
        buttonSound.Play();
        settingpanel.SetActive (true);
    }
    public void Settingback()
    {
        buttonSound.Play();
        settingpanel.SetActive(false);
    }
    /// <summary>
    /// Opens a fixed store listing URL.
    /// </summary>
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntergame");
    }
    public void gameMore()
    {

    }
    /// <summary>
    /// Requests a rewarded ad from the shared AdsSequence instance; the score reward arrives later
    /// through the event subscribed in OnEnable.
    /// </summary>
    public void WatchVideo()
    {
        AdsSequence.instance.ShowRewardedAds(3);
    }
    /// <summary>
    /// Subscribing here and removing the handler in OnDisable keeps a disabled or destroyed screen
    /// from receiving rewards and touching its Score text.
    /// </summary>
    private void OnEnable()
    {
        AdsSequence.onRewardedVideoAdCompletedEvent += onRewardedVideoAdShown;
    }

    private void OnDisable()
    {
        AdsSequence.onRewardedVideoAdCompletedEvent -= onRewardedVideoAdShown;
    }
    /// <summary>
    /// Adds 500 to the saved score, reading a missing key as 0, and refreshes the label, so 1200
    /// becomes 1700.
    /// </summary>
    void onRewardedVideoAdShown()
    {
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 500);
        Score.text = PlayerPrefs.GetInt("Score").ToString();
    }

    void onRewardedVideoCompleted()
    {
        PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 500);
        Score.text = PlayerPrefs.GetInt("Score").ToString();
    }

    void onInterstitialAdShown()
    {

    }
    void onPopupAdShown()
    {

    }


}

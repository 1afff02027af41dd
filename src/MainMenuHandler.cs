/*
 * Drives the main menu canvas by turning panels on and off from button callbacks, and keeps score,
 * XP, volume, the Snow unlock and the rating flag in PlayerPrefs. The score label is re-read from
 * PlayerPrefs every frame, so changes made elsewhere appear, including the 500 points added when a
 * rewarded ad completes. Next unlocks the Snow scene (scene 2) once the score reaches 1500.
 * SelectScene stores the chosen scene number under "Scene" and loads the LevelSelection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuHandler : MonoBehaviour
{

    //-------------------------Canvas-----------------------------//
    public GameObject LevelSelectionText;
    public GameObject SceneSelection;
    public GameObject LevelSelectionpanel;
    public GameObject LevelSnow;
    public GameObject Levelforest;
    public GameObject NextButton;
    public GameObject PlayButton;
    public GameObject Mainpanel;
    public GameObject StorePanel;
    public GameObject NavMain;
    public GameObject NavScene;
    public GameObject NavStore;
    public Text Score;
    public Text XP;
    public GameObject Animals;
    public GameObject Enviroment;
    public GameObject Rifle1;
    public GameObject Rifle2;
    public GameObject Rifle3;
    public GameObject leveldetail;
    public Text PanelText;
    public GameObject Equip;
    public GameObject Buy;
    public GameObject useit;
    public int[] ClipSize;
    public int[] Zooming;
    public int[] Pricing;
    public GameObject logo;
    public GameObject Guns;
    public GameObject settingPanel;
    public Slider sound;
    private AudioSource buttonSound;
    public GameObject lockimage;
    public GameObject ExitWindow;
    public GameObject rateus;
    private int currGun = 1;


    //-------------------------------Start-----------------------------------//
    void Start()
    {
        buttonSound = GetComponent<AudioSource>();
        LevelSelectionText.SetActive(false);
        // Missing keys read as 0, so a first run shows 0 for both score and XP.
        Score.text = PlayerPrefs.GetInt("Score").ToString();
        XP.text = PlayerPrefs.GetInt("XP",0).ToString();
        sound.value = PlayerPrefs.GetInt("volume", 100);

        // sound.value is a float, so dividing by 100 gives the 0–1 range AudioListener.volume
        // uses; for example, 75 becomes 0.75.
        AudioListener.volume = sound.value / 100;

    }
    private void OnEnable()
    {

        // Subscribing here and unsubscribing in OnDisable means the static event only calls into
        // this menu while it is enabled.
        AdsSequence.onRewardedVideoAdCompletedEvent += onRewardedVideoAdShown;

    }

    private void OnDisable()
    {
        AdsSequence.onRewardedVideoAdCompletedEvent -= onRewardedVideoAdShown;
    }

    //---------------------------update--------------------------------------//
    void Update()
    {
        // Runs every frame: it reapplies landscape, refreshes the score label, and writes the
        // slider value back to "volume", so volume changes are saved with no separate save step.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Score.text = PlayerPrefs.GetInt("Score").ToString();
        AudioListener.volume = sound.value / 100;
        PlayerPrefs.SetInt("volume",(int)sound.value);

    }
    public void Exit()
    {
        settingPanel.SetActive(false);
        // Players who have already rated (RATEDone is 1) go straight to the exit confirmation.
        // Others see the rate prompt first, and its later button leads to the same exit window.
        if (PlayerPrefs.GetInt("RATEDone") == 1)
        {
            ExitWindow.SetActive(true);

        }
        else
        {
            rateus.SetActive(true);
        }
    }
    public void later()
    {
        rateus.SetActive(false);
        ExitWindow.SetActive(true);
    }
    public void ExitNow()
    {
        print("Exit");
        Application.Quit();
    }
    public void QuitLater()
    {
        ExitWindow.SetActive(false);
    }
    public void Next()
    {
        buttonSound.Play();
        settingPanel.SetActive(false);
        SceneSelection.SetActive(true);
        LevelSelectionText.SetActive(true);
        PanelText.text = "SELECT SCENE";
        NextButton.SetActive(false);
        PlayButton.SetActive(false);
        // The Snow unlock is only checked here. A score of 1500 or more hides the lock and stores
        // Snow = 1, which SelectScene requires before it will load scene 2.
        if (PlayerPrefs.GetInt("Score",0) >= 1500)
        {
            lockimage.SetActive(false);
            PlayerPrefs.SetInt("Snow", 1);
        }
        NavMain.SetActive(true);
        NavScene.SetActive(false);
    }
    public void rate()
    {
        // Setting RATEDone before opening the store page makes later Exit calls skip the rate
        // prompt.
        PlayerPrefs.SetInt("RATEDone", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame");
        rateus.SetActive(false);
    }
    public void gameMore()
    {

    }
    public void SelectScene(int scene)
    {
        buttonSound.Play();
        settingPanel.SetActive(false);
        logo.SetActive(false);
        // Scene 2 does nothing unless Next has already stored Snow = 1. Any other scene number
        // loads without a check.
        if (scene == 2)
        {
            if (PlayerPrefs.GetInt("Snow") == 1)
            {
                PlayerPrefs.SetInt("Scene", scene);
                SceneManager.LoadScene("LevelSelection");

            }
        }
        else
        {
            PlayerPrefs.SetInt("Scene", scene);
            SceneManager.LoadScene("LevelSelection");
        }
    }
    public void setting()
    {
        buttonSound.Play();
        settingPanel.SetActive(true);
    }
    public void Settingback()
    {
        buttonSound.Play();
        settingPanel.SetActive(false);
    }
    /// <summary>
    /// PanelName must exactly match "main", "scene" or "store" (the comparison is case-sensitive).
    /// Any other string only closes settings and plays the click sound.
    /// </summary>
    public void Navigation(string PanelName)
    {
        settingPanel.SetActive(false);
        buttonSound.Play();
        if (PanelName.Equals("main"))
        {
            SceneSelection.SetActive(false);
            NextButton.SetActive(true);
            LevelSelectionText.SetActive(false);
            NavMain.SetActive(false);
            NavScene.SetActive(false);
            logo.SetActive(true);

        }
        else if (PanelName.Equals("scene"))
        {
            LevelSelectionpanel.SetActive(false);
            SceneSelection.SetActive(true);
            NavMain.SetActive(true);
            NavScene.SetActive(false);
            PanelText.text = "SELECT SCENE";
        }
        else if (PanelName.Equals("store"))
        {
            NextButton.SetActive(true);
            StorePanel.SetActive(false);
            Guns.SetActive(false);
            NavStore.SetActive(false);
            Animals.SetActive(true);
            logo.SetActive(true);
        }
    }
    public void Inventory()
    {

    }
    public void Store()
    {
        buttonSound.Play();
        settingPanel.SetActive(false);
        SceneSelection.SetActive(false);
        logo.SetActive(false);
        Animals.SetActive(false);
        Guns.SetActive(true);
        StorePanel.SetActive(true);
        NextButton.SetActive(false);
        NavStore.SetActive(true);
    }

    public void Watchvideo()
    {
        // The reward is not granted here; it arrives later through onRewardedVideoAdShown when the
        // ads component raises its completion event.
        AdsSequence.instance.ShowRewardedAds(3);
    }

    /// <summary>
    /// Adds 500 to the stored score, so 1200 becomes 1700, which can lift the score past the 1500
    /// needed to unlock Snow.
    /// </summary>
    private void onRewardedVideoAdShown()
    {
        PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + 500));
        Score.text = PlayerPrefs.GetInt("Score").ToString();
    }

    private void onRewardedVideoCompleted()
    {
        PlayerPrefs.SetInt("Score", (PlayerPrefs.GetInt("Score") + 500));
        Score.text = PlayerPrefs.GetInt("Score").ToString();
    }

    private void onInterstitialAdShown()
    {

    }

    private void onPopupAdShown()
    {

    }
    
}

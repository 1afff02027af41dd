/*
 * Runs a three-item selection screen. nextteam and backteam step through bikes one entry at a time
 * and switch between a play button for owned items and a buy button with a price for locked ones.
 * Items 1 and 2 cost 1000 and 2000 score, and their ownership is stored in PlayerPrefs as car0 and
 * car1 set to 1. bikeselect checks the score and opens either the confirmation panel or the
 * not-enough panel; BUYCAR then deducts the price and records the purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class inappurchase : MonoBehaviour {

    public GameObject[] bikes;
    public GameObject prices;
    public Text carprice;
    public GameObject buycar, maincanvas, notEnoughscr;
    public Button   buy, play;
    string car0, car1;
    /// <summary>
    /// Ownership flags cached from PlayerPrefs; 0 means locked, since a missing key reads as 0.
    /// </summary>
    int purchasedcar0, purchasedcar1;



    public MainMenuHandler Script;
    int scorecount;
    public Text clip, zoom;
    void Start()
    {
        play.gameObject.SetActive(true);
        buy.gameObject.SetActive(false);
        clip.text = 2.ToString();
        zoom.text = 4.ToString();
        buy = buy.GetComponent<Button>();
        buycar.SetActive(false);
        notEnoughscr.SetActive(false);
        scorecount = PlayerPrefs.GetInt("Score");
        purchasedcar0 = PlayerPrefs.GetInt("car0");
        purchasedcar1 = PlayerPrefs.GetInt("car1");
        Debug.Log(scorecount);
        // Hides every entry and then shows bikes[0], matching count 0.
        for (int i = 0; i < bikes.Length; i++)
        {
            bikes[i].SetActive(false);
        }
        bikes[0].SetActive(true);
        count = 0;
      
        
    }
    /// <summary>
    /// Static, so every instance shares it and it survives scene loads; Start sets it back to 0.
    /// </summary>
    public static int count = 0;

    void Update()
    {
        // Escape loads the scene at build index 0.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
        // Maps count to the clip and zoom labels: 0 shows 2 and 4, 1 shows 4 and 8, and 2 shows 6
        // and 16.
        if (count == 0)
        {
            clip.text = 2.ToString();
            zoom.text = 4.ToString();
        }
        else if (count == 1)
        {
            clip.text = 4.ToString();
            zoom.text = 8.ToString();
        }

        else if (count == 2)
        {
            clip.text = 6.ToString();
            zoom.text = 16.ToString();
        }
     
         
    }

    int shown, hidden;
    /// <summary>
    /// shown is the rifle on show and stays between 0 and 2, so bikes needs at least three entries.
    /// hidden is the rifle being hidden, and count mirrors shown.
    /// </summary>
    public void nextteam()
    {
       
      // The condition reduces to shown < 2. From shown 0 it shows bikes[1] and hides bikes[0]; if
      // car0 is 0, it also shows price 1000 and the buy button. At shown 2 nothing happens.
      if (shown < 2 || shown == 0)
      {
            
            shown++;
            hidden = shown - 1;
            count++;
            if (count == 1 && purchasedcar0 == 0)
            {
                Debug.Log(purchasedcar1);
                carprice.text = "1000";
                print("astgddh");
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
            }
            else if (count == 1 && purchasedcar0 == 1)
            {
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }
            else if (count == 2 && purchasedcar1 == 0)
            {
                carprice.text = "2,000";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
            }
            else if (count == 2 && purchasedcar1 == 1)
            {
                carprice.text = "Free";
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }
           
            bikes[shown].SetActive(true);
            bikes[hidden].SetActive(false);
           
        } 
      
       
    }
    /// <summary>
    /// Steps one item back, down to 0. Returning to count 0 always shows the play button with price
    /// Free; returning to count 1 shows buy or play depending on car0.
    /// </summary>
    public void backteam()
    {
        if (shown > 0)

        {
            shown--;
            hidden = shown + 1;
            count--;
            if (count == 0)
            {
                carprice.text = "Free";
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }
            else if (count == 1 && purchasedcar0 == 0)
            {
                carprice.text = "1,000";
                buy.gameObject.SetActive(true);
                play.gameObject.SetActive(false);
            }
            else if (count == 1 && purchasedcar0 == 1)
            {
                buy.gameObject.SetActive(false);
                play.gameObject.SetActive(true);
            }
           
            bikes[shown].SetActive(true);
            bikes[hidden].SetActive(false);

        }
        
    }
    /// <summary>
    /// Opens the confirmation panel only when the score covers the selected item's price: 1000 for
    /// count 1 and 2000 for count 2. Count 0, or too little score, opens the not-enough panel.
    /// </summary>
    public void bikeselect()
    {
        buy.gameObject.SetActive(false);
        Debug.Log(count);
        Debug.Log(scorecount);
        if (count == 1 && scorecount >= 1000)
        {
            Debug.Log(scorecount);
            buy.gameObject.SetActive(false);
            buycar.SetActive(true);
        }
        else if (count == 2 && scorecount >= 2000)
        { 
    
            buy.gameObject.SetActive(false);
            buycar.SetActive(true);
        }
        else
        {
            notEnoughscr.SetActive(true);
        }
       
    }
    /// <summary>
    /// Expects to be reached from the confirmation panel that bikeselect opens. It rereads the
    /// score from PlayerPrefs, sets the item's ownership flag to 1, subtracts its price and shows
    /// the play button, so buying item 2 with 2500 score leaves 500.
    /// </summary>
    public void BUYCAR()
    {
        scorecount = PlayerPrefs.GetInt("Score");
        purchasedcar0 = PlayerPrefs.GetInt("car0");
        buycar.SetActive(false);
        if (count == 1)
        {
            PlayerPrefs.SetInt("car0", 1);
            purchasedcar0 = PlayerPrefs.GetInt("car0");
            prices.SetActive(false);
            PlayerPrefs.SetInt("Score", scorecount - 1000);
            scorecount = PlayerPrefs.GetInt("Score");
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            bikes[count].SetActive(true);
        }
        if (count == 2)
        {
            PlayerPrefs.SetInt("car1", 1);
            purchasedcar1 = PlayerPrefs.GetInt("car1");
            prices.SetActive(false);
            PlayerPrefs.SetInt("Score", scorecount - 2000);
            scorecount = PlayerPrefs.GetInt("Score");
            buy.gameObject.SetActive(false);
            play.gameObject.SetActive(true);
            bikes[count].SetActive(true);

        }
      



    }
    /// <summary>
    /// Closes the confirmation panel and restores the buy button and the selected item.
    /// </summary>
    public void DNTBUYCAR()
    {
        bikes[count].SetActive(true);
        buy.gameObject.SetActive(true);
        buycar.SetActive(false);
       

    }
    /// <summary>
    /// Closes the not-enough panel and restores the buy button and the selected item.
    /// </summary>
    public void NO()
    {
        notEnoughscr.SetActive(false);
       
        bikes[count].SetActive(true);
        buy.gameObject.SetActive(true);

    }
    /// <summary>
    /// Passes the string store to MainMenuHandler.Navigation.
    /// </summary>
    public void playlevel()
    {
        Script.Navigation("store");
    }
    
}

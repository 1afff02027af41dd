/*
 * Sets up one level icon from LevelManger.ins. It takes its level number from the game object's
 * name and sets the label, the unlock state, the current-level marker and the earned stars. Play
 * starts that level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Levels : MonoBehaviour {

    public bool Unlock;
    public Button btn;
    public Text LevelNo;
    public GameObject[] Stars;
    public GameObject CurrentLevel;
    public GameObject LockIcon;

	void Start () {
        if (LevelManger.ins.zigzag)
        {
            InitializeLevel();
        }
        if (LevelManger.ins.icons)
        {
            InitializeIcons();
        }

	}
    public void InitializeIcons()
    {
        LevelNo.text = gameObject.name;

        // The name must be a plain integer from 1 to TotalLevels, because it indexes the arrays at
        // i - 1.
        int i = int.Parse(gameObject.name);

        // The icon array needs one sprite per level, in level order.
        btn.image.sprite = LevelManger.ins.icon[i - 1];

        int numberOfStars = LevelManger.ins.Stars[i - 1];


        Unlock = LevelManger.ins.Levels[i - 1];
        if (Unlock)
        {

            LockIcon.SetActive(false);
            btn.interactable = true;
            LevelNo.gameObject.SetActive(true);
        }


        // The current level, which is the highest unlocked, shows its marker instead of stars.
        // Every other level lights its first numberOfStars entries, so a level with 2 stars shows
        // Stars[0] and Stars[1].
        if (LevelManger.ins.CurrentLevel == i)
        {
            CurrentLevel.SetActive(true);
        }
        if (LevelManger.ins.CurrentLevel != i)
        {
            for (int k = 0; k < numberOfStars; k++)
            {
                Stars[k].SetActive(true);
            }
        }
    }
    /// <summary>
    /// Stores the level number under CurrentLevel and under Complete, which LoadingHandler and
    /// LevelManger.LevelCompleted read, then loads the Loading scene.
    /// </summary>
    public void Play()
    {
        int i = int.Parse(gameObject.name);
        PlayerPrefs.SetInt("CurrentLevel", i);
        PlayerPrefs.SetInt("Complete", i);
        SceneManager.LoadScene("Loading");
    }
    public void InitializeLevel()
    {
        LevelNo.text = gameObject.name;

        int i = int.Parse(gameObject.name);

      

        int numberOfStars = LevelManger.ins.Stars[i - 1];


        Unlock = LevelManger.ins.Levels[i - 1];
        if (Unlock)
        {
            
            LockIcon.SetActive(false);
            btn.interactable = true;
            LevelNo.gameObject.SetActive(true);
        }


        if (LevelManger.ins.CurrentLevel == i)
        {
            CurrentLevel.SetActive(true);
        }
        if (LevelManger.ins.CurrentLevel != i)
        {
            for (int k = 0; k < numberOfStars; k++)
            {
                Stars[k].SetActive(true);
            }
        }
    }

}

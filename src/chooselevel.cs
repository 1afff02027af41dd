using UnityEngine;
using UnityEngine.SceneManagement;

public class Chooselevel : MonoBehaviour
{
	public GameObject Forest;
	public GameObject Snow;

	// Start is called before the first frame update
	void Start()
    {
        // Only a saved Scene of exactly 1 shows Forest; any other value, including an unsaved key
        // (read as 0), shows Snow.
        if (PlayerPrefs.GetInt("Scene")==1){
            Forest.SetActive(true);
            Snow.SetActive(false);
        }
        else{
            Forest.SetActive(false);
            Snow.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}

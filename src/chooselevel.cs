using UnityEngine;
using UnityEngine.SceneManagement;

public class Chooselevel : MonoBehaviour
{
	public GameObject Forest;
	public GameObject Snow;

	// Start is called before the first frame update
	void Start()
    {
        // A saved Scene of 1, or none, shows Forest; any other value shows Snow.
        if (PlayerPrefs.GetInt("Scene", 1)==1){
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

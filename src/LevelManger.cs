/*
 * Keeps one persistent instance that owns level progress: unlock flags, star counts and a high
 * score, stored as a binary file under the persistent data path. When zigzag or icons is set,
 * Awake creates numbered level icons from a prefab. It then loads the save or builds and writes
 * first-run defaults. The icons read this state through ins in their own Start, after Awake has
 * filled it. Completing a level unlocks the next one, records its stars, saves and reloads the
 * active scene; Reset writes defaults the same way.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;

public class LevelManger : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; any later instance destroys its own game object.
    /// </summary>
    public static LevelManger ins = null;

    [HideInInspector]
    public int[] Stars;
    
    [HideInInspector]
    public int highScore;
    
    [HideInInspector]
    public bool[] Levels;
    
    [HideInInspector]
    public bool IsGameStartedFirstTime;
    
    [HideInInspector]
    public int CurrentLevel;
    [HideInInspector]
    public int currentHighScore;

    private int _levelComplete;
    
    /// <summary>
    /// zigzag splits the icons between two parents by level parity; icons places them all under
    /// parentFirst.
    /// </summary>
    public bool zigzag, icons;
    public string FileName;
    public Sprite[] icon;
    private LevelData data;
    public int TotalLevels;
    public Transform parentFirst;
    public Transform parentSecond;
    public GameObject IconPrefab;
    void Awake()
    {
        MakeSingleton();
        if (zigzag)
        {
            InitializeLevel();
        }
        if (icons)
        {
            InitializeIcon();
        }
        InitializVariables();
    }

    void MakeSingleton()
    {
        if (ins != null)
        { 
            Destroy(gameObject);
        }
        else
        {
            ins = this;
            DontDestroyOnLoad(gameObject);
        }
    }
	void Start () {
		
	}
    /// <summary>
    /// Each icon is named with its one-based level number, which Levels parses back: with
    /// TotalLevels 5, levels 1, 3 and 5 go under parentFirst and levels 2 and 4 under parentSecond.
    /// </summary>
    public void InitializeLevel()
    {
        for (int i = 1; i <= TotalLevels; i++)
        {
            if (i % 2 == 0)
            {
                GameObject tmpobj = Instantiate(IconPrefab);
                tmpobj.transform.SetParent(parentSecond);
                tmpobj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                tmpobj.name = i.ToString();
            }
            else
            {
                GameObject tmpobj = Instantiate(IconPrefab);
                tmpobj.transform.SetParent(parentFirst);
                tmpobj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                tmpobj.name = i.ToString();
            }
        }
    }
    public void InitializeIcon()
    {
        for (int i = 1; i <= TotalLevels; i++)
        {
            
                GameObject tmpobj = Instantiate(IconPrefab);
                tmpobj.transform.SetParent(parentFirst);
                tmpobj.transform.localScale = new Vector3(1f, 1f, 1f);
                tmpobj.name = i.ToString();
           
        }
    }
    /// <summary>
    /// A missing or unreadable save file leaves data null, which counts as a first run.
    /// </summary>
    public void InitializVariables()
    {
        Load();

        if (data != null)
        {
            IsGameStartedFirstTime = data.getIsGameStartedFirstTime();
        }
        else
        {
            IsGameStartedFirstTime = true;
        }


        if (IsGameStartedFirstTime) // this bblock will run for first time 
        {
            Stars = new int[TotalLevels];     // intial position  0 0 0 0 0
            for (int i = 1; i < Levels.Length; i++)
            {
                Stars[i] = 0;
            }

            highScore = 0;

            // Cleared before saving, so the next launch restores from the file instead.
            IsGameStartedFirstTime = false;

            Levels = new bool[TotalLevels];
            Levels[0] = true;       // first level is unlocked for user      1 0 0 0 0 
            for (int i = 1; i < Levels.Length; i++)
            {
                Levels[i] = false;
            }

            data = new LevelData();
            data.setStars(Stars);
            data.setHighScore(highScore);
            data.setLevels(Levels);
            data.setIsGameStartedFirstTime(IsGameStartedFirstTime);
            Save();  // Serialize class and save in file 
            Load();   // Deserialize class

        }
        else
        {
            Stars = data.getStars();
            highScore = data.getHighScore();
            Levels = data.getLevels();
            IsGameStartedFirstTime = data.getIsGameStartedFirstTime();
        }



        // CurrentLevel ends as the one-based number of the last unlocked level: flags {true, true,
        // false} give 2.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (Levels[i] == true)
            {
                CurrentLevel = i;
                CurrentLevel++;
            }
        }

   
    }

    /// <summary>
    /// Copies the live fields into data right before writing, so the file holds the latest values.
    /// Exceptions are caught and dropped, and the finally block closes the file either way.
    /// </summary>
    public void Save()
    {
        FileStream file = null;
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            file = File.Create(Application.persistentDataPath + FileName);

            if (data != null)
            {
                data.setStars(Stars);
                data.setHighScore(highScore);
                data.setLevels(Levels);
                data.setIsGameStartedFirstTime(IsGameStartedFirstTime);

                bf.Serialize(file, data);
            }
        }
        catch (Exception e)
        {

        }
        finally
        {
            if (file != null)
            {
                file.Close();
            }
        } 
    }

    /// <summary>
    /// data is replaced only after a complete read; a missing file, a read error or a rejected type
    /// leaves it as it was.
    /// </summary>
    public void Load()
    {
        FileStream file = null;
        try
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new LevelDataBinder();
            file = File.Open(Application.persistentDataPath + FileName, FileMode.Open);
            data = (LevelData)bf.Deserialize(file);


        }
        catch (Exception e)
        {

        }
        finally
        {
            if (file != null)
            {
                file.Close();
            }
        }
    }

   

    public void MainMenu()
    {
        Application.LoadLevel("MainMenu");
    }
    
    /// <summary>
    /// Writes the first-run state with IsGameStartedFirstTime saved as true, so the next
    /// InitializVariables run builds defaults again. CurrentLevel becomes 1 before the scene
    /// reloads.
    /// </summary>
    public void Reset()
    {
        Stars = new int[TotalLevels];
        for (int i = 0; i < TotalLevels; i++)
        {
            Stars[i] = 0;
        }
       
        highScore = 0;

        IsGameStartedFirstTime = true;

        Levels = new bool[TotalLevels];
        Levels[0] = true;
        for (int i = 1; i < Levels.Length; i++)
        {
            Levels[i] = false;
        }
        data = new LevelData();
        data.setStars(Stars);
        data.setHighScore(highScore);
        data.setLevels(Levels);
        data.setIsGameStartedFirstTime(IsGameStartedFirstTime);
        for (int i = 0; i < Levels.Length; i++)
        {
            if (Levels[i] == true)
            {
                CurrentLevel = i;
                CurrentLevel++;
            }
        }
        Save();



        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// k is the level number that Levels.Play saved under Complete. Finishing level 3 sets
    /// Levels[3], which unlocks level 4, and writes Stars[2]. The unlock is skipped once
    /// CurrentLevel reaches TotalLevels, but the stars are always written.
    /// </summary>
    public void LevelCompleted(int star)
    {
        int k= PlayerPrefs.GetInt("Complete");
        if (CurrentLevel < TotalLevels)
        {
            Levels[k] = true;
        }
        Stars[k-1] = star;
        Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Works like LevelCompleted but keys on CurrentLevel: with CurrentLevel 2 it sets Levels[2]
    /// and Stars[1].
    /// </summary>
    public void Completed(int star)
    {
        if (CurrentLevel < TotalLevels)
        {
            print (CurrentLevel);
            Levels[CurrentLevel] = true;
        }
        Stars[CurrentLevel-1] = star;
        Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Accepts only LevelData's full type name and throws SerializationException for anything else,
    /// which Load catches.
    /// </summary>
    sealed class LevelDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(LevelData).FullName)
            {
                return typeof(LevelData);
            }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }
}

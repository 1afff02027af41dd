/*
 * Serializable record of saved progress: star counts per level, a high score, unlock flags per
 * level and a first-run flag. LevelManger fills it before writing it with BinaryFormatter and
 * reads the fields back after loading.
 */
using UnityEngine;



[System.Serializable]
class LevelData
{

    int[] Stars;
   
    int highScore;
   
    bool[] Levels;
    
    bool IsGameStartedFirstTime;

    public LevelData()
    {
        
    }

    
    /// <summary>
    /// Keeps the caller's array reference, not a copy, so the array stays shared with the caller.
    /// </summary>
    public void setStars(int[] star)
    {
        Stars = star;
    }
    
    public int[] getStars()
    {
        return Stars;
    }
    
    public void setHighScore(int highscore)
    {
        highScore = highscore;
    }
    
    public int getHighScore()
    {
        return highScore;
    }
   
    public void setLevels(bool[] levels)
    {
        this.Levels = levels;
    }
   
    public bool[] getLevels()
    {
        return Levels;
    }
    
    public void setIsGameStartedFirstTime(bool isGameStartedFirstTime)
    {
        IsGameStartedFirstTime = isGameStartedFirstTime;
    }
    
    public bool getIsGameStartedFirstTime()
    {
        return IsGameStartedFirstTime;
    }
}

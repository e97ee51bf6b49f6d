using UnityEngine;

public class Gameplay_Script_Handler : MonoBehaviour
{
    public bool training_mode;
    // One level object for each level number: levels[0] is level 1, levels[31] the challenge.
    public GameObject[] levels;
    public GameObject levelCompleteDailoug, levelFailDailoug;
    bool levelEnded;

    void Awake()
    {
        levels[PlayerPrefs.GetInt("Selected_level") - 1].SetActive(true);
    }

    // A level ends once: the first dialog shows, and later calls change nothing.
    bool show_dailoug(GameObject dailoug)
    {
        if (levelEnded)
        {
            return false;
        }
        levelEnded = true;
        dailoug.SetActive(true);
        return true;
    }

    public void level_complete_dailoug()
    {
        int unlockLevel = PlayerPrefs.GetInt("unlockLevel", 1);
        if (show_dailoug(levelCompleteDailoug) && PlayerPrefs.GetInt("Selected_level") == unlockLevel)
        {
            PlayerPrefs.SetInt("unlockLevel", unlockLevel + 1);
        }
    }

    public void level_fail_dailoug()
    {
        show_dailoug(levelFailDailoug);
    }

    public void level_complete_challenge()
    {
        if (show_dailoug(levelCompleteDailoug) && GameConstants.Score > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", GameConstants.Score);
        }
    }

    public void homeButton()
    {
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        Application.LoadLevel(1);
    }
}

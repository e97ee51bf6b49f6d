using System.Collections;
using UnityEngine;

/// <summary>
/// LevelFailed, started when the player dies, sets ended and shows the level-failed dialog after its delay.
/// </summary>
public class GameManager : MonoBehaviour
{
    public UIController UIController;
    public bool ended;
    public GameObject GamePlayScript;

    IEnumerator LevelFailed(float delay)
    {
        ended = true;
        yield return new WaitForSeconds(delay);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
    }
}

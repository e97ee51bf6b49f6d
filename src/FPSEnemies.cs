/*
 * Counts down the remaining criminals and barrels. When either count reaches zero, the
 * level-complete dialog appears three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FPSEnemies : MonoBehaviour
{
    public int Criminals;

    public GameObject GamePlayScript;

    public int Max_barrels;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void EnemyDied()
    {
        Criminals -= 1;
        // With Criminals at 3, the third call brings it to 0 and starts the delay; each later
        // call, below zero, starts another delay.
        if(Criminals <= 0)
        {
            StartCoroutine(Delay_Time());
        }
    }


    public void Barrel_explode()
    {
        Max_barrels -= 1;
        if (Max_barrels <= 0)
        {
            StartCoroutine(Delay_Time());
        }
    }

    IEnumerator Delay_Time()
    {
        yield return new WaitForSeconds(3);
        GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
    }
}

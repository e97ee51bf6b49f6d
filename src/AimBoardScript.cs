/*
 * Handles a hit on a target board: it tells the level controller, found by the "Levels" tag, about
 * the hit, then hides the board's first child and shows its second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AimBoardScript : MonoBehaviour
{
    public GameObject levelcontroller;
    void Start()
    {
        levelcontroller = GameObject.FindGameObjectWithTag("Levels");
    }

    public void ApplyDamage()
    {
        // Start must run before this so that levelcontroller is set.
        levelcontroller.GetComponent<levelControllerScript>().Hit_AimBoard();

        this.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        this.gameObject.transform.GetChild(1).gameObject.SetActive(true);
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        Debug.Log("Destroyed");
        Destroy(this.gameObject);
    }
}

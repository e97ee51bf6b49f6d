/*
 * After FireTrigger becomes true, the Once latch makes Activate_All run only one time. It works
 * through Enemies one at a time: it sets attackRange to 150, switches the AI off for a second,
 * then switches it back on with shootRange 150. Live enemies are handled about one per second.
 */
using UnityEngine;
using System.Collections;

public class SniperFireTrigger : MonoBehaviour {

    public GameObject[] Enemies;
    public bool Once;
    public bool FireTrigger;
   
    // Update is called once per frame
    void Update ()
    {
	    if(FireTrigger)
        {
            
            if(!Once)
            {
                Once = true;
                StartCoroutine(Activate_All());
            }
            

        }
	}

    IEnumerator Activate_All()
    {
        for (int i = 0; i < Enemies.Length; i++)
        {
            if (Enemies[i])
            {
                Enemies[i].GetComponent<AI>().attackRange = 150;
                Enemies[i].GetComponent<AI>().enabled = false;
                yield return new WaitForSeconds(1.0f);
                // The enemy is checked again after the wait because it may have been destroyed
                // during it.
                if (Enemies[i])
                {
                    Enemies[i].GetComponent<AI>().enabled = true;
                    Enemies[i].GetComponent<AI>().shootRange = 150;
                }
            }


        }
    }

}

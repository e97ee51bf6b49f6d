/*
 * Each frame this measures the distance to Target; the first time it is 20 units or less, it
 * widens the ranges on the attached AI component and restarts that component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateEniemes : MonoBehaviour
{
    public GameObject Target;
    public float distance;
    public bool Once;
    void Update()
    {
        distance = Vector3.Distance(this.transform.position, Target.transform.position);
        print("Distance is" + distance);
        // Once keeps this block to a single run, and nothing here sets it back to false.
        if (distance <= 20 && Once == false)
        {
            Once = true;
            this.gameObject.GetComponent<AI>().attackRange = 20;
            this.gameObject.GetComponent<AI>().shootRange = 50;
            StartCoroutine(Delay_disbale());
        }
        
    }

    IEnumerator Delay_disbale()
    {
        // Switching the component off for 0.1 seconds and then on again makes Unity call its
        // disable and enable callbacks after the new ranges are set.
        this.gameObject.GetComponent<AI>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        this.gameObject.GetComponent<AI>().enabled = true;
        StopCoroutine(Delay_disbale());
    }

}

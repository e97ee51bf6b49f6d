/*
 * Each time a collider leaves this trigger, activates the next sphere in the array in order, and
 * does nothing once all of them are active.
 */
using UnityEngine;

public class spheresActivation : MonoBehaviour
{
public GameObject[] spheres; 
int counter = 0; 

    void OnTriggerExit(Collider other)
    {
        if(counter < spheres.Length)
        {
        Debug.Log("SphereActivated");
        spheres[counter].SetActive(true);
        Debug.Log("Counter is :" + counter);
        counter ++; 
        }

    }
}

/*
 * Finish zone: when the Player-tagged collider enters, it hides its own mesh, waits 1 second on
 * third-person levels or 0.8 seconds otherwise, and then calls OnDestination on the
 * SpawningPositions of its parent. That call opens the level-complete dialog, so the parent must
 * carry SpawningPositions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Parked : MonoBehaviour
{     
    public Boolean ThirdPersonLevel;
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
      if(other.gameObject.tag=="Player")
       {
          if(ThirdPersonLevel)
            {
                StartCoroutine(DelayTime(1));
			}
           else
            {
               StartCoroutine(DelayTime(0.8f));
		 	}
          
       }
    }

    IEnumerator DelayTime(float sec)
    {
        this.gameObject.GetComponent<MeshRenderer>().enabled = false ;
        yield return new WaitForSeconds(sec);
		transform.parent.gameObject.GetComponent<SpawningPositions>().OnDestination();

    }
}

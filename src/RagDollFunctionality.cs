/*
 * Ragdoll target: Start finds the object tagged "Levels". ApplyDamage reports the hit to its
 * levelControllerScript, turns on gravity so the body falls, and destroys this object 0.7 seconds
 * later.
 */
using UnityEngine;
using System.Collections;
public class RagDollFunctionality : MonoBehaviour {
    public GameObject levelcontroller;
	// Use this for initialization
	void Start () {
        levelcontroller = GameObject.FindGameObjectWithTag("Levels");
	}

    public void ApplyDamage()
    {
        levelcontroller.GetComponent<levelControllerScript>().Hit_RagDoll();
        GetComponent<Rigidbody>().useGravity = true;
        StartCoroutine("Delay");
    } 
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.7f);
        Debug.Log("Destroyed");
        Destroy(this.gameObject);
    }
	// Update is called once per frame
	void Update () {
	 
	}
}

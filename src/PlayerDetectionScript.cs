/*
 * When the object named "FPS Player" enters the trigger, the AI is told to hunt with faction 2.
 * The AI component is then switched off for 0.2 seconds and back on, which fires its disable and
 * enable callbacks.
 */
using UnityEngine;
using System.Collections;

public class PlayerDetectionScript : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		
		if(other.gameObject.name=="FPS Player")
		{
			gameObject.GetComponent<AI>().huntPlayer = true;
			gameObject.GetComponent<AI>().factionNum = 2;
			StartCoroutine(Enable_diableAI());
		}
	}


	IEnumerator Enable_diableAI()
	{
		gameObject.GetComponent<AI>().enabled = false;
		yield return new WaitForSeconds(0.2f);
		gameObject.GetComponent<AI>().enabled = true;

	}
}

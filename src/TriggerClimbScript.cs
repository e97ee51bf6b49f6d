/*
 * Ladder or water volume. When the Player-tagged collider enters, it calls Climbing and/or
 * Swimming on char_Player's PlayerControl, and on exit the matching NoClimbing and NoSwimming.
 * Both run if both flags are set. The calls always go to the assigned char_Player, not to the
 * collider that entered.
 */
using UnityEngine;

public class TriggerClimbScript : MonoBehaviour {
	public GameObject char_Player;
	public bool water;
	public bool Ladder;
	// Use this for initialization
	void Start () 
	{
		
	}
		
	void OnTriggerEnter(Collider other)
	{

		if(other.gameObject.tag=="Player")
		{
			if(Ladder)
			{
		
			char_Player.GetComponent<PlayerControl>().Climbing();
			
			}
			if(water)
			{
      			char_Player.GetComponent<PlayerControl>().Swimming();
				Debug.Log("Swimming"); 
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		
		
		if(other.gameObject.tag=="Player")
		{
			if(Ladder)
			{
				char_Player.GetComponent<PlayerControl>().NoClimbing();
			}
		
			if(water)
			{
			char_Player.GetComponent<PlayerControl>().NoSwimming();

			}

		}	
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Runs one shooting level. Awake sets up the HUD, timer, player spawn pose and weapon ammo for
 * challenge or normal mode, and hit methods called from other scripts lower the target count or
 * raise the score. A zombie death arrives through the shared GameConstants.zombie_death flag,
 * which Update consumes and counts as one target. Hits start a slow-motion coroutine that
 * completes the level once no targets remain, while running out of bullets starts a delayed check
 * that fails the level only if targets are still left.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class levelControllerScript : MonoBehaviour
{
	public bool challenge;

	public GameObject bottlestoshoot; 
	public GameObject totalbulletstoshoot;
	public int totalBullets = 10;
	public int total_Targets = 1;


    int HighScore;
    int Score;
	public Text bottleTargetsBar;
	public Text totalBulletsBar;
	public Text totalTimeBar;
	public GameObject GamePlayScript;

	public Text BulletsLeft;
	public Text BottlesLeft;
	public float timerVal; 

	public GameObject playerObject;
	public GameObject playerCam;

	public WeaponBehavior pistol;
	public Transform playerSpawnPos;
	public Transform playerCamSpawnPos;


	public bool shotgunbool;
	public bool pistolbool;

	public GameObject object_after_gamestart;
	public bool object_after_gamestart_bool;
	public bool objective_dailoug_bool;

	private void Awake() {
		// Challenge mode hides the bullet and target HUD, marks the timer as a challenge, and uses
		// BottlesLeft to show the score counting up instead of targets left.
		if(challenge)
		{
            HighScore = PlayerPrefs.GetInt("HighScore");
			BulletsLeft.transform.parent.gameObject.SetActive(false);
            GamePlayScript.GetComponent<TimeScript>().TimerVal = timerVal;
			GamePlayScript.GetComponent<TimeScript>().challenge = true; 
			bottleTargetsBar.transform.parent.gameObject.SetActive(false); 
			totalBulletsBar.transform.parent.gameObject.SetActive(false); 
			bottlestoshoot.SetActive(false); 
			totalbulletstoshoot.SetActive(false);
			totalTimeBar.text = timerVal.ToString();
			BottlesLeft.text = Score.ToString();

			playerCam.transform.position = playerCamSpawnPos.position; 
			playerCam.transform.rotation = playerCamSpawnPos.rotation;
			playerObject.transform.position = playerSpawnPos.position; 
			playerObject.transform.rotation = playerSpawnPos.rotation;

			// The weapon gets fewer rounds than the level counts: with totalBullets 10, the
			// shotgun setting leaves 3 and the other setting leaves 7.
			if(shotgunbool)
			{
			pistol.ammo = totalBullets - 7 ; 
			pistol.maxAmmo = totalBullets -7 ; 
			}
			else
			{
			pistol.ammo = totalBullets - 3 ; 
			pistol.maxAmmo = totalBullets -3 ;				
			}
		}
		else
		{
			bottleTargetsBar.text = total_Targets.ToString();
			totalBulletsBar.text = totalBullets.ToString();
			totalTimeBar.text = timerVal.ToString();

			BottlesLeft.text = total_Targets.ToString();
			BulletsLeft.text = totalBullets.ToString();

			BulletsLeft.gameObject.transform.parent.gameObject.SetActive(true);
			BottlesLeft.gameObject.transform.parent.gameObject.SetActive(true);

			GamePlayScript.GetComponent<TimeScript>().TimerVal = timerVal;

			playerCam.transform.position = playerCamSpawnPos.position; 
			playerCam.transform.rotation = playerCamSpawnPos.rotation;
			playerObject.transform.position = playerSpawnPos.position; 
			playerObject.transform.rotation = playerSpawnPos.rotation;

			if(shotgunbool)
			{
			pistol.ammo = totalBullets - 7 ; 
			pistol.maxAmmo = totalBullets -7 ; 
			}
			else
			{
			pistol.ammo = totalBullets - 3 ; 
			pistol.maxAmmo = totalBullets -3 ;				
			}
		}

		if (GamePlayScript.GetComponent<Gameplay_Script_Handler>().training_mode)
		{
			pistol.training = false;
		}

		
	}


	// Update is called once per frame
	void Update () {
		// Zombie clears the flag first so each death is counted once, and the death is then
		// handled like an aim board hit.
		if (GameConstants.zombie_death)
		{
			Zombie();
			Hit_AimBoard();
		}

		if(objective_dailoug_bool && object_after_gamestart_bool)
		{
			object_after_gamestart.SetActive(true);
		}


	}

	void Zombie()
	{
		GameConstants.zombie_death = false;
	}
	
	public void Hit_Bottle()
	{
		if(challenge)
		{
            Score++;
            BottlesLeft.text = Score.ToString();
			GameConstants.Score = Score;
			StartCoroutine(slowMotion_on_break());
		}
		else
		{
			total_Targets--;
			BottlesLeft.text = total_Targets.ToString();
			StartCoroutine(slowMotion_on_break());	
		}

	}
	
	public void Hit_RagDoll()
	{
		total_Targets--;
		BottlesLeft.text = total_Targets.ToString();
		StartCoroutine(slowMotion_on_break());

	
	}

	public void Hit_AimBoard()
	{
		total_Targets--;
		BottlesLeft.text = total_Targets.ToString();
		// Unlike a bottle hit, an aim board hit starts slow motion only on the last target.
		if(total_Targets <= 0)
		{
		StartCoroutine(slowMotion_on_break());	
		}


	}

	public void Bullets_Left() {
		totalBullets --;
		BulletsLeft.text = totalBullets.ToString();
		if (totalBullets <= 0)
		{
			Level_Fail();
		}
	}

	IEnumerator slowMotion_on_break() {
		if(total_Targets <= 0)
		{
		  // Stopping the timer here, before the delay, keeps it from running out during the
		  // slow-motion sequence after the last target.
		  GamePlayScript.GetComponent<TimeScript>().Stop = true;
		}
		yield return new WaitForSeconds(.45f);
		
		Time.timeScale = 0.1f;

		// At time scale 0.1, a scaled wait of 3 would last 30 real seconds, so a real-time wait is
		// used instead.
		yield return new WaitForSecondsRealtime(3);		
		
		Time.timeScale = 1f;
		// Targets are checked again because hits made during the sequence may have cleared the
		// last one.
		if(total_Targets <= 0)
		{
			GamePlayScript.GetComponent<TimeScript>().Stop = true;
			level_Complete();
		}
		

	}

	IEnumerator waitfordeath() {
		yield return new WaitForSeconds(3);		
		// The fail dialog appears only if targets remain after the wait, so a last hit within
		// those 3 seconds avoids the fail.
		if (total_Targets > 0)
		GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();


	}


	public void Level_Fail()
	{
		GameConstants.zombie_death = false;
		StartCoroutine(waitfordeath());
	}
	
	public void level_Complete() {
		GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
	}
}

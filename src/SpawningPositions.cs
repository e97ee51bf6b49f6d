/*
 * Sets up a level in Awake. The first true flag among Level1 to Level10 picks which weapon-select
 * flag to press on the player's InputControl and which hurdles, joystick and buttons to show. The
 * camera and player are then moved to their spawn transforms. OnDestination, called by the Parked
 * child, forwards to the gameplay handler's level-complete dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class SpawningPositions : MonoBehaviour
{
    public GameObject playerObject;
    public GameObject playerCam;

    public GameObject Movement_JoySticks;

    public Transform playerSpawnPos, playerCamSpawnPos;

    public GameObject GamePlayscript;

    public GameObject ZoomBtn,Knife,JumpBtn,CrouchBtn,Healthbar ,Wall_hurdles, CenteredHurdles;

    public Boolean Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10;

    public GameObject BesidesHurdles;

    void Awake ()
    {
        // Only one branch runs, so if several flags are set the lowest-numbered level wins. If
        // none is set, only the spawn placement below happens.
        if (Level1){

            playerObject.GetComponent<InputControl>().selectWeap1Press = true;
            Knife.SetActive(true);
            Wall_hurdles.SetActive(false);					
	   }
        else if (Level2)
        {
            playerObject.GetComponent<InputControl>().selectWeap2Press = true;
            Movement_JoySticks.SetActive(false);
			Wall_hurdles.SetActive(false);		

        }
        else if (Level3)
        {
            playerObject.GetComponent<InputControl>().selectWeap3Press = true;
			Wall_hurdles.SetActive(true);
            CenteredHurdles.SetActive(false);						
        }
        else if (Level4)
        {
            playerObject.GetComponent<InputControl>().selectWeap4Press = true;
           
            CenteredHurdles.SetActive(false);
            BesidesHurdles.SetActive(false);						
        }
        else if (Level5)
        {
            // Level5 presses weapon 6 and Level6 presses weapon 5. Level9 repeats Level5's setup,
            // and Level10 repeats Level4's.
            playerObject.GetComponent<InputControl>().selectWeap6Press = true;
            BesidesHurdles.SetActive(false);						
        }
        else if (Level6)
        {
            playerObject.GetComponent<InputControl>().selectWeap5Press = true;
			
        }
        else if (Level7)
        {
            playerObject.GetComponent<InputControl>().selectWeap7Press = true;
            ZoomBtn.SetActive(true);
            JumpBtn.SetActive(false);
            CrouchBtn.SetActive(false);
            Movement_JoySticks.SetActive(false);														
        }
        else if (Level8)
        {
            // Same setup as Level7, except that the health bar is also switched on.
            playerObject.GetComponent<InputControl>().selectWeap7Press = true;
            ZoomBtn.SetActive(true);
            JumpBtn.SetActive(false);
            CrouchBtn.SetActive(false);
            Healthbar.SetActive(true);
            Movement_JoySticks.SetActive(false);														
        }
        else if (Level9)
        {
            playerObject.GetComponent<InputControl>().selectWeap6Press = true;
            BesidesHurdles.SetActive(false);						
        }
        else if (Level10)
        {
            playerObject.GetComponent<InputControl>().selectWeap4Press = true;
            
            CenteredHurdles.SetActive(false);
            BesidesHurdles.SetActive(false);							
        }
    
        // This runs whatever branch was taken, so every level starts at the same two spawn
        // transforms.
        playerCam.transform.position = playerCamSpawnPos.position;
        playerCam.transform.rotation = playerCamSpawnPos.rotation;

        playerObject.transform.position = playerSpawnPos.position;
        playerObject.transform.rotation = playerSpawnPos.rotation;

}
    public void OnDestination()
    {
        GamePlayscript.GetComponent<Gameplay_Script_Handler>().level_complete_dailoug();
    }
}

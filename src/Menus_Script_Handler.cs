/*
 * Runs the main menu: on start it shows a loading overlay for two seconds, then switches between
 * the main menu, mode selection, level selection and killing selection panels. The
 * inModeSelection, inLevelSelection and killingMode flags record which panel is open, and Update
 * reads them so Escape steps back one screen. Unlock progress is read from the PlayerPrefs keys
 * "unlockLevel" and "unlockLevelKilling"; each unlocked button becomes interactable and its second
 * child is hidden. Purchase ids pass through handlerIAPItem, which writes PlayerPrefs and
 * refreshes the buttons. Picking a level stores "Selected_level" and then loads the gameplay
 * scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;


public class Menus_Script_Handler : MonoBehaviour {

    public GameObject ConsolidPrefab;
    /// <summary>
    /// Panels and buttons are assigned in the inspector; the methods below only switch them on and
    /// off.
    /// </summary>
    public GameObject MM_Buttons, PlayButton,arrows,panel,inAppSheet,RemoveAdsButton,loadingScreenObject;
    public GameObject main_menu_screen,level_selection,ModeSelection,KillingSelection,unlockAllButton,app_invite,restore;
    public Sprite arrow_down, arrow_up;
    public int movement_up_down;
    public GameObject[] level,Killing;
    public GameObject leftarrow, rightarrow,page1,page2,page3;
    /// <summary>
    /// PageNo tracks the visible level page and stays between 1 and 3 because the arrow buttons
    /// disable themselves at the ends.
    /// </summary>
    public int  playerPrefUnlockValue,PageNo;
    Color aplhaValue;
    Image img;
    /// <summary>
    /// At most one of inLevelSelection, inModeSelection and killingMode is set by the navigation
    /// methods, and Update uses it to decide where Escape goes.
    /// </summary>
    public Boolean usingSingle_LoadingScreen,inLevelSelection,inModeSelection,killingMode;
  
    // Use this for initialization

    void Awake()
    {
        // Awake runs before Start, so "Using_MultiLoading" is already written by the time this
        // object's Start begins loading.
        if (usingSingle_LoadingScreen)
        {
            PlayerPrefs.SetString("Using_MultiLoading", "No");
        }
        else
        {
            PlayerPrefs.SetString("Using_MultiLoading", "Yes");
        }

    }

    void Start () {
        PageNo = 1;

        // Sets time back to normal speed in case it was left at another value.
        Time.timeScale = 1;
       
        StartCoroutine(loadScreenDisplay());



       
        // GetInt returns 0 for a missing key, so the remove-ads button also shows when no purchase
        // has ever been recorded.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            RemoveAdsButton.SetActive(true);

        }
        else
        {
            RemoveAdsButton.SetActive(false);
        }





        showMainMenuAds();
        // GetString returns an empty string for a missing key, so Equals is safe here. When the
        // key is "Yes", the menu jumps straight to level selection and deletes the key so this
        // happens only once. It also sets the ad flag, which takes effect on the next
        // showMainMenuAds call, since that call has already run above.
        if (PlayerPrefs.GetString("Coming_From_GP").Equals("Yes"))
        {
            playButton();
            PlayerPrefs.DeleteKey("Coming_From_GP");
            PlayerPrefs.SetInt("ChartBoastPart", 1);

        }

      

    }

    void showMainMenuAds()
    {
        // This branch runs only while "ChartBoastPart" is 1 and clears the flag at the end, so it
        // runs once each time the flag is set. MM_Ad_Call alternates: with the flag at 1 and
        // MM_Ad_Call at 0, the first branch logs and sets MM_Ad_Call to 1, and the next time the
        // flag is set the second branch runs.
        if(PlayerPrefs.GetInt("ChartBoastPart")==1)
        {
            if (PlayerPrefs.GetInt("MM_Ad_Call") == 0)
            {
                Debug.Log("MM AD HZ");
               
                   
                PlayerPrefs.SetInt("MM_Ad_Call", 1);
            }
            else
            {
                Debug.Log("MM AD Unity");
               
                    
                PlayerPrefs.SetInt("MM_Ad_Call", 0);
            }
                PlayerPrefs.SetInt("ChartBoastPart", 0);
        }
    }
    IEnumerator loadScreenDisplay()
    {
        StartCoroutine(forbannerdisplay());
        // The overlay's first child is switched on as well, so the overlay shows in full even if
        // that child was left inactive.
        loadingScreenObject.transform.GetChild(0).gameObject.SetActive(true);
        loadingScreenObject.SetActive(true);
        // Waits in scaled time, which Start has just set back to 1. MM_Buttons appear only after
        // the overlay is hidden.
        yield return new WaitForSeconds(2);
        loadingScreenObject.SetActive(false);
        MM_Buttons.SetActive(true);
        
    }
    IEnumerator forbannerdisplay()
    {

        yield return new WaitForSeconds(3);
    }

    // Update is called once per frame
    void Update ()
    {
        // Escape from mode selection goes to the main menu, and Escape from either level list goes
        // back to mode selection. On the main menu, Escape does nothing.
        if (inModeSelection)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Back_to_mainScreen();
            }
        }
        else if (inLevelSelection || killingMode)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Back_to_ModeScreen();
            }
           
        }
        else
        {

        }
    }

    public void movement_of_other_Buttons()
    {
        // The counter cycles 1, 2, 0. Odd presses pop the panel up, and even presses pop it down
        // and reset the counter. For example, on the third press the counter goes from 0 to 1, so
        // the panel pops up again.
        movement_up_down++;
        if (movement_up_down == 1)
        {
            arrows.GetComponent<Image>().sprite = arrow_down;
            panel.SetActive(true);
            panel.GetComponent<Animator>().SetBool("pop_up", true);
        }
        if (movement_up_down == 2)
        {
            arrows.GetComponent<Image>().sprite = arrow_up;
            panel.SetActive(true);
            panel.GetComponent<Animator>().SetBool("pop_down", true);
            panel.GetComponent<Animator>().SetBool("pop_up", false);
            // The panel is deactivated one second after the pop-down starts, rather than at once.
            StartCoroutine(turn_off());
            movement_up_down = 0;
        }

    }

    IEnumerator turn_off()
    {
        yield return new WaitForSeconds(1);
        panel.SetActive(false);
    }
    public void rateUSButton()
    {

        // This needs an active object named "Button" with an AudioSource, because Find looks it up
        // by name on every click.
        GameObject.Find("Button").GetComponent<AudioSource>().Play();

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.commando.training");

    }
    public void moreAppsButton()
    {
        GameObject.Find("Button").GetComponent<AudioSource>().Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void handlerIAPItem(string id)
    {
        // Ids other than "removeads" and "unlockall" are ignored.
        if (id == "removeads")
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
            RemoveAdsButton.SetActive(false);
        }
        else if (id == "unlockall")
        {
            // Storing level.Length makes levelCheck unlock every level button. Later checks of
            // "unlockLevel" against level.Length then keep the unlock-all button hidden.
            PlayerPrefs.SetInt("unlockLevel", level.Length);
            levelCheck();
            unlockAllButton.SetActive(false);
        }
    }

    public void playButton()
    {
        GameObject.Find("Button").GetComponent<AudioSource>().Play();
        main_menu_screen.SetActive(false);
        level_selection.SetActive(true);
        inLevelSelection = true;
        inModeSelection = false;
        // playButton and LevelSelection both open the level list; this one comes from the main
        // menu and plays the click sound.
        level_selection_initaliztion();
    }

    public void LevelSelection()
    {
        ModeSelection.SetActive(false);
        level_selection.SetActive(true);
        inLevelSelection = true;
        inModeSelection = false;
        level_selection_initaliztion();
    }

    public void KillingMode()
    {
        ModeSelection.SetActive(false);
        KillingSelection.SetActive(true);
        killingMode = true;
        inModeSelection = false;
        KillingLevelCheck();
    }

    public void Back_to_mainScreen()
    {
        ModeSelection.SetActive(false);
        main_menu_screen.SetActive(true);
        inModeSelection = false;
        showMainMenuAds();

    }

    public void Back_to_ModeScreen()
    {
        // Both level lists are hidden because this method is the way back from either of them.
        KillingSelection.SetActive(false);
        level_selection.SetActive(false);
        ModeSelection.SetActive(true);
        inLevelSelection = false;
        killingMode = false;
        inModeSelection = true;
        showMainMenuAds();

    }

    public void RestoreButtonClick()
    {
        Billing.Restore(gameObject);
    }
   
    public void level_selection_initaliztion()
    {

        Time.timeScale = 1;
       


        // The unlock-all button is hidden once every level is already unlocked.
        if (PlayerPrefs.GetInt("unlockLevel") >= level.Length)
        {
            unlockAllButton.SetActive(false);
        }
        levelCheck();
       
    }

    public void KillingLevelCheck()
    {
        
        // The default of 1 keeps the first killing level open when no progress is saved, and the
        // Length bound stops an oversized stored value from indexing past the array. For example,
        // a stored 3 with 10 entries unlocks indices 0 to 2. Buttons are only unlocked here, never
        // locked again.
        for(int i = 0; i < PlayerPrefs.GetInt("unlockLevelKilling", 1) && i < Killing.Length; i++)
        {
            Killing[i].GetComponent<Button>().interactable = true;
            Killing[i].transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    public void levelCheck()
    {

   
        // The value is clamped so the loop cannot run past the array. For example, a stored 40
        // with 30 levels becomes 30. A stored 0 unlocks nothing.
        playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);
        if (playerPrefUnlockValue >= level.Length)
        {
            playerPrefUnlockValue = level.Length;
        }

        for (int i = 0; i < playerPrefUnlockValue; i++)
        {
            level[i].GetComponent<Button>().interactable = true;

            level[i].transform.GetChild(1).gameObject.SetActive(false);
        }

    }

    public void rightarrowbuttonclick()
    {
        GameObject.Find("Button").GetComponent<AudioSource>().Play();

        Debug.Log("RightArrowButtonPressed");
        
        PageNo++;
        



        // The pages advance 1 to 2 to 3. Reaching page 3 disables the right arrow, so PageNo
        // cannot go past 3.
        if(PageNo==2)
        {
            page1.SetActive(false);
            page2.SetActive(true);
        }

        if(PageNo==3)
        {
            page2.SetActive(false);
            page3.SetActive(true);
            rightarrow.GetComponent<Button>().interactable = false;
        }
        
        // After any move to the right the left arrow is usable again. leftarrowbuttonclick mirrors
        // this, disabling the left arrow on page 1.
        leftarrow.GetComponent<Button>().interactable = true;
     
    }

    public void leftarrowbuttonclick()
    {
        GameObject.Find("Button").GetComponent<AudioSource>().Play();
        Debug.Log("LeftArrowButtonPressed");
       
        PageNo--;
       

        if (PageNo == 1)
        {
            page1.SetActive(true);
            page2.SetActive(false);
            leftarrow.GetComponent<Button>().interactable = false;
        }
        if (PageNo == 2)
        {
          page2.SetActive(true);
          page3.SetActive(false);
        }


        rightarrow.GetComponent<Button>().interactable = true;
        

    }

    public void PlayLevel(int levelNumber)
    {
        GameObject.Find("Button").GetComponent<AudioSource>().Play();
        loadingScreenObject.SetActive(true);
        // The level number is saved before the load so the gameplay scene can read
        // "Selected_level". For example, TimeScript gives level 4 a 100-second timer.
        PlayerPrefs.SetInt("Selected_level", levelNumber);
        Application.LoadLevel(2);

    }

    public void PlayChallenge()
    {
        GameObject.Find("Button").GetComponent<AudioSource>().Play();
        loadingScreenObject.SetActive(true);
        // The challenge always stores level 32 and loads a scene by name instead of by build
        // index.
        PlayerPrefs.SetInt("Selected_level", 32);
        Application.LoadLevel("Level1");




    }

    public void backButton()
    {
        GameObject.Find("Button").GetComponent<AudioSource>().Play();
        main_menu_screen.SetActive(true);
        level_selection.SetActive(false);
        inLevelSelection = false;
        showMainMenuAds();
    }

    public void unlockAllButtonPressed()
    {
        GameObject.Find("Button").GetComponent<AudioSource>().Play();
        // The purchase goes to Billing with this GameObject. PurchaseSuccessful then passes the id
        // on to handlerIAPItem.
        Billing.Purchase("unlockall", gameObject);
    }


    public void RemoveAdsButtonPressed()
    {
        Billing.Purchase("removeads", gameObject);
    }

    public void PurchaseSuccessful(String Id)
    {
        handlerIAPItem(Id);
    }
    public void PurchaseCanceled(String Id)
    {
      
    }

  
}

/*
 * Countdown timer. Start chooses the starting value, and OnEnable starts TimeCounter, which
 * subtracts one each second unless Stop is set, updates the text, and restarts itself. Update ends
 * the level when the value is exactly zero: a challenge completes and any other level fails.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class TimeScript : MonoBehaviour
{
    Single  minutes, seconds, temp;
    public Text TimerText;
    public float TimerVal;
    public bool mm_ss;
    public bool Stop;
    private float val = 1f;
    public bool challenge;
    // Use this for initialization
    void Start()
	{
		
       
		// "Selected_level" is written by the menu's PlayLevel and PlayChallenge. Level 4 gets 100
		// seconds and level 2 gets 20; other levels keep the inspector value.
		if(PlayerPrefs.GetInt("Selected_level")==4)
		{
			TimerVal = 100;							
		}
		if(PlayerPrefs.GetInt("Selected_level")==2)
		{
			TimerVal = 20;													
		}
		val = 1f/TimerVal;
		TimerText.text = TimerVal.ToString();
		
    }

    void OnEnable()
    {
        
        // OnEnable runs before Start, but the first tick waits one second, so it already uses the
        // TimerVal set in Start.
        StartCoroutine(TimeCounter());
    }

    IEnumerator TimerStart()
    {
        
        yield return new  WaitForSeconds(3);
        StartCoroutine(TimeCounter());
    }

    IEnumerator TimeCounter()
    {
        yield return new WaitForSeconds(1);
        if (!Stop)
        {
            TimerVal = TimerVal - 1f;
        }
        if (mm_ss)
        {
            // For example, 100 shows as "01:40", with minutes 1 and seconds 40.
            minutes = Mathf.Floor(TimerVal / 60);
            seconds = (TimerVal % 60);

            if (!Stop)
            {
                
                TimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }
        else
        {
            if (!Stop)
                TimerText.text = TimerVal.ToString();
        }
        // Each tick starts the next one and then ends, so a single chain counts down.
        StartCoroutine(TimeCounter());
    }
  
    // Update is called once per frame
    void Update()
    {
        if (challenge)
        {
            // Exact equality works because a whole-number start drops by exactly 1 each tick,
            // reaching 0 after that many seconds.
            if (TimerVal == 0)
            {
                gameObject.GetComponent<Gameplay_Script_Handler>().level_complete_challenge();
            }
        }
        else if (TimerVal == 0)
        {
            gameObject.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
        }
    }
}

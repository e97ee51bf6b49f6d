/*
 * Plays a full-screen movie that input can cancel, then a coroutine started right after it loads
 * the scene named in sceneToLoad after a 0.01-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashVideo : MonoBehaviour
{
	public string sceneToLoad; 
	void Start ()
	{
		Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		StartCoroutine(showSplash());
		Debug.Log("Loading..."+sceneToLoad);
	}

	IEnumerator showSplash()
	{


		yield return new WaitForSeconds(0.01f);
		SceneManager.LoadScene(sceneToLoad);
		

	}




}

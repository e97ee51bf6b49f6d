/*
 * Holds the gameplay buttons for other scripts; PlayerScript reaches throwButton through
 * gameManager.UIController. Start sets the global time scale from setTimeScale.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIController : MonoBehaviour
{
	
	// UI Controller Script
	
	public GameManager gameManager;
	
	/// <summary>
	/// Applied to Time.timeScale: 1 is normal speed, 0.5 is half speed and 0 stops time-based
	/// movement.
	/// </summary>
	public float setTimeScale;
	
	
	public GameObject nextWeaponButton;
	public GameObject useWeaponButton;
	
	public GameObject punchButton;
	public GameObject kickButton;
	
	public GameObject lookTouchPad;
	public GameObject throwButton;
	public GameObject tauntButton;
	public GameObject cam;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = setTimeScale;
	}
}

using UnityEngine;

public class ThirdPersonLevelController : MonoBehaviour 
{

	// Third Person & FPS Controller
	public GameObject FPSComplete;
	void Awake () 
	{
		
	}
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
	public void SwitchControls()
	{
		FPSComplete.SetActive(true);
	}
}

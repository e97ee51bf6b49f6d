using UnityEngine;

public class WeaponScript : MonoBehaviour {
	
	// Weapon Script
	
	public int damage;
	

	
	public AudioClip fireSound;
	
	public GameObject muzzleFlash;

	
	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void Fire()
	{
		GetComponent<AudioSource>().PlayOneShot(fireSound);
		muzzleFlash.SetActive(true);
		
	}
}

/*
 * Hitscan gun. Fire plays the sound, shows the muzzle flash and casts a ray of unlimited length
 * from fireRaycastOrigin. Objects whose tags are in enemyTags receive ApplyDamage by SendMessage.
 * Any other solid surface gets a hit mark.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerWeaponScript : MonoBehaviour {
	
	// Weapon Script
	
	public List<string> enemyTags;
	
	public int damage;
	
	public AudioClip fireSound;
	
	public GameObject muzzleFlash;
	public GameObject hitMark;
	
	public Transform fireRaycastOrigin;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// The debug ray is one unit long because forward is a unit vector.
		Debug.DrawRay(fireRaycastOrigin.position, fireRaycastOrigin.forward,Color.red);
	}
	
	public void Fire()
	{

		GetComponent<AudioSource>().PlayOneShot(fireSound);

		muzzleFlash.SetActive(true);
		
		
		RaycastHit hit;
		
		if(Physics.Raycast(fireRaycastOrigin.position,fireRaycastOrigin.forward,out hit))
		{
			Debug.Log(hit.collider.name);
			
			if(enemyTags.Contains(hit.collider.tag))
			{
				hit.collider.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				if(!hit.collider.isTrigger)
				{
					// The mark sits 0.025 units off the surface along its normal, with its up axis
					// turned to match the normal. Parenting it to the hit object makes the mark
					// move with that object.
					GameObject hitMarkObj = Instantiate(hitMark, hit.point+hit.normal*0.025f, Quaternion.FromToRotation(Vector3.up,hit.normal));
					hitMarkObj.transform.parent = hit.collider.gameObject.transform;
				}
			}
		}
	}
}

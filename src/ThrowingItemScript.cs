/*
 * Thrown projectile. Start waits 0.05 seconds and then makes its sphere collider solid, or its box
 * collider if there is no sphere collider. If the collider starts as a trigger, the item passes
 * through objects for that short time. With destroyOnImpact set, it is destroyed on its first
 * solid collision.
 */
using UnityEngine;
using System.Collections;

public class ThrowingItemScript : MonoBehaviour {
	
	// Throwing Item Script
	
	public bool destroyOnImpact;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(TurnColliderOn());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public IEnumerator TurnColliderOn()
	{
		yield return new WaitForSeconds(0.05f);
		if(GetComponent<SphereCollider>())
		{
			GetComponent<SphereCollider>().isTrigger =false;
		}
		else if(GetComponent<BoxCollider>())
		{
			GetComponent<BoxCollider>().isTrigger =false;
		}
	}


	public  void OnCollisionEnter(Collision col)
	{
		if(destroyOnImpact)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider col)
	{

	}
}

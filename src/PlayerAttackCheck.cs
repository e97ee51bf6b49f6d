/*
 * Sits on one limb collider of the player. A trigger contact with an object whose tag is in
 * targetTags deals damage only while the matching limb flag on PlayerScript is set, so touching an
 * enemy outside an attack does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerAttackCheck : MonoBehaviour {

	public PlayerScript ps;
	
	public int damage=50;
	
	public List<string> targetTags;

	public enum HittingObject {rightHand,leftHand,rightFoot,leftFoot};
	
	public HittingObject hittingObject;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ApplyDamage(Collider col)
	{
		// DontRequireReceiver means a target with no ApplyDamage method is skipped without an
		// error.
		col.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnTriggerEnter (Collider col)
	{
		if(targetTags.Contains(col.gameObject.tag))
		{
			Debug.Log(col.gameObject.name+" "+gameObject.name);

			if(hittingObject==HittingObject.rightHand)
			{
				if(ps.rightHandHitting)
				{
					ApplyDamage(col);
				}
			}
			else if(hittingObject==HittingObject.leftHand)
			{
				if(ps.leftHandHitting)
				{
					ApplyDamage(col);
				}
			}
			else if(hittingObject==HittingObject.rightFoot)
			{
				if(ps.rightFootHitting)
				{
					ApplyDamage(col);
				}
			}
			else if(hittingObject==HittingObject.leftFoot)
			{
				if(ps.leftFootHitting)
				{
					ApplyDamage(col);
				}
			}
		}
	}
}

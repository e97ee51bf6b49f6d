/*
 * Holds the player's combat state. The four limb flags are set and cleared by paired methods and
 * read by PlayerAttackCheck. GetHit applies damage and ends the level at zero health, and the
 * throw count limits ThrowItem. canGetHit, toggled by CanGetHitTrue and CanGetHitFalse, gates
 * every hit.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	
	// Player Control Script
	

	
	private Animator animator;
	
	private HealthManager hm;

	public bool canGetHit=true;
	
	public bool rightHandHitting;
	public bool leftHandHitting;
	
	public bool rightFootHitting;
	public bool leftFootHitting;
	
	public GameObject bloodParticle;
	
	public GameManager gameManager;
	
	public AudioClip[] getHitAudio;

	public LookAt arrow;

	public PlayerWeaponScript[] weapons;
	
	public int maxThrowObjects;
	
	public int throwObjectsLeft;
	public GameObject[] throwItems;
	public int currentThrowItemIndex;
	
	public Transform throwItemSpawnPosition;
	
	public float throwItemForceY;
	public float throwItemForceZ;
	
	// Use this for initialization
	void Start () {
		
		animator = GetComponent<Animator>();
		
		
		hm = GetComponent<HealthManager> ();
	
	}
	
	public void SetRightHandHittingTrue()
	{
		rightHandHitting = true;
	}
	
	public void SetRightHandHittingFalse()
	{
		rightHandHitting = false;
	}
	
	public void SetLeftHandHittingTrue()
	{
		leftHandHitting = true;
	}
	
	public void SetLeftHandHittingFalse()
	{
		leftHandHitting = false;
	}
	
	public void SetRightFootHittingTrue()
	{
		rightFootHitting = true;
	}
	
	public void SetRightFootHittingFalse()
	{
		rightFootHitting = false;
	}
	
	public void SetLeftFootHittingTrue()
	{
		leftFootHitting = true;
	}
	
	public void SetLeftFootHittingFalse()
	{
		leftFootHitting = false;
	}

	public void GetHit(int damage)
	{
		// Every limb flag and attack bool is cleared on a hit, so an interrupted attack cannot go
		// on dealing damage through PlayerAttackCheck.
		if(canGetHit)
		{
			rightHandHitting = false;
			rightFootHitting = false;
			
			leftHandHitting = false;
			leftFootHitting = false;
			
			animator.SetBool("Attack1", false);
			animator.SetBool("Attack2", false);
			
			animator.SetBool("Throw", false);		

			animator.SetTrigger("GetHit");
			// Damage, blood and sound apply only while health is above zero. Hits after death
			// still play the hit animation but change nothing else.
			if(hm.health>0)
			{
				Instantiate(bloodParticle, new Vector3(transform.position.x+0.007f,transform.position.y+1.37f,transform.position.z-0.13f), Quaternion.identity);
				
				hm.health-=damage;
				
				// The int overload of Random.Range excludes its maximum, so any clip in
				// getHitAudio can be chosen.
				GetComponent<AudioSource>().PlayOneShot(getHitAudio[Random.Range(0,getHitAudio.Length)]);

				
			}
			
			if(hm.health<=0)
			{
				hm.health=0;
                // The ended check keeps the death animation and the LevelFailed coroutine, started
                // with a 4-second argument, from starting after the game manager has already ended
                // the level.
                if (!gameManager.ended)
                {

                    animator.SetBool("Dead", true);
                    gameManager.StartCoroutine("LevelFailed",4f);
                    Debug.Log("Level Failed");

                }
				
			}
		}
	}
	
	public void ThrowItem()
	{
		if(throwObjectsLeft>0)
		{
			throwObjectsLeft--;
			// The throw button hides when the last item is used; AddThrowObjects shows it again.
			if(throwObjectsLeft==0)
			{
				gameManager.UIController.throwButton.SetActive(false);
			}
			
			GameObject throwItem = Instantiate(throwItems[currentThrowItemIndex], throwItemSpawnPosition.position, Quaternion.identity);
			
			// The launch force is an upward part plus the main camera's forward direction scaled
			// by throwItemForceZ, so throws follow where the camera looks.
			throwItem.GetComponent<Rigidbody>().AddForce(new Vector3(0f,throwItemForceY,0f)+throwItemForceZ*Camera.main.transform.forward);
			
			// Each axis gets a random integer torque from 50 to 149.
			throwItem.GetComponent<Rigidbody>().AddTorque(Random.Range(50,150),Random.Range(50,150),Random.Range(50,150));
		}
	}

	public void AddThrowObjects(int n)
	{
		gameManager.UIController.throwButton.SetActive(true);
		throwObjectsLeft+=n;
		// The count is capped, so adding more than fits wastes the excess. For example, with
		// maxThrowObjects 5, 4 left and 3 added, the count becomes 5.
		if(throwObjectsLeft>maxThrowObjects)
		{
			throwObjectsLeft =maxThrowObjects;
		}
		
	}

	public void DeadAnimPlayed()
	{
		animator.SetBool("DeadAnimPlayed", true);
	}

	public void CanGetHitTrue()
	{
		canGetHit=true;
	}

	public void CanGetHitFalse()
	{
		canGetHit=false;
	}

}

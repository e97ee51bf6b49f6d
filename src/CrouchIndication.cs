/*
 * When the player enters this trigger, it enables the Crouch animator and destroys the trigger;
 * StopAnimator disables the animator again.
 */
using UnityEngine;

public class CrouchIndication : MonoBehaviour
{
    public Animator Crouch;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            Crouch.enabled = true;
            Destroy(this.gameObject);
        }
    }

    public void StopAnimator()
    {
        Crouch.enabled = false;
    }
}

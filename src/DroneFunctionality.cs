/*
 * While drone_Flying is set, the drone climbs. A bullet hit stops the climb and drops the drone;
 * if it carries a bottle, the bottle falls too, and the level fails unless challenge is set. A
 * bottle hit starts the climb.
 */
using UnityEngine;

public class DroneFunctionality : MonoBehaviour
{
    public bool drone_Flying;
    public Rigidbody rb;
    public GameObject bottle;
    GameObject levelcontroller;
    public bool challenge;
    void Awake()
    {
        rb = GetComponent<Rigidbody>();
        levelcontroller = GameObject.FindGameObjectWithTag("Levels");
    }

    // Update is called once per frame
    void Update()
    {
        if(drone_Flying)
        {
            // Velocity is overwritten every frame, so the drone climbs at a steady 1 unit per
            // second.
            rb.velocity = new Vector3(0, 1.0f, 0);
        }
    }

    public void On_Hit_Bullet()
    {
        drone_Flying = false;
        GetComponent<Animation>().enabled = false;
        // Update no longer overrides the velocity once drone_Flying is false, so gravity pulls the
        // drone down.
        gameObject.GetComponent<Rigidbody>().useGravity = true;

        gameObject.GetComponent<MeshParticleEmitter>().Emit();
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        if(bottle != null)
        {
            bottle.GetComponent<Rigidbody>().useGravity = true;
            if(!challenge)
            {
                levelcontroller.GetComponent<levelControllerScript>().Level_Fail();
            }
        }
    }

    public void On_Hit_Bottle()
    {
        drone_Flying = true;
        GetComponent<Animation>().enabled = false;

        bottle.GetComponent<onDestroybottleDrone>().not_fly = true;
    }
}

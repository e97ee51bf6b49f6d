/*
 * When a collider tagged sphere or Glass enters this trigger, pushes its rigidbody with force 500
 * along the unit direction from this object toward otherObj.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    public GameObject otherObj; 
    Vector3 dir; 

    float throwSpeed = 500f;
    
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "sphere" || other.gameObject.tag == "Glass")
        {
            dir = otherObj.transform.position - transform.position; 
            dir = dir.normalized; 
            other.gameObject.GetComponent<Rigidbody>().AddForce(dir*throwSpeed);
        }
        Debug.Log("Sphere Collide kar gaya oh yes");
    }
}

/*
 * When called, turns on gravity so this object's rigidbody starts falling.
 */
using UnityEngine;

public class testdrone : MonoBehaviour
{
    public void On_Hit_Bullet()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = true;
    }
}

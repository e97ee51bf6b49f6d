/*
 * On destruction, unless not_fly is set, notifies the parent's DroneFunctionality.
 */
using UnityEngine;

public class onDestroybottleDrone : MonoBehaviour
{
	public bool not_fly;
    void OnDestroy () {
		if(!not_fly)
		{
       gameObject.transform.parent.GetComponent<DroneFunctionality>().On_Hit_Bottle();
		}

    }
}

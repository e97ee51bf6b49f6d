/*
 * Raises the shared zombie death flag when this object is destroyed.
 */
using UnityEngine;

public class onDestroyZombie : MonoBehaviour
{
    void OnDestroy () {
        GameConstants.zombie_death = true;
    }
}

using UnityEngine;

public class onDestroyZombie : MonoBehaviour
{
    void OnDestroy () {
    }
}

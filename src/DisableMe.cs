using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisableMe : MonoBehaviour
{
    public bool destroy;
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        StartCoroutine(Disable());
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Waits time seconds after each enable. Hidden objects restart the timer when enabled again;
    /// destroyed ones do not.
    /// </summary>
    IEnumerator Disable()
    {
        yield return new WaitForSeconds(time);
        if(destroy)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}

using UnityEngine;

public class CollisionWithHurdles : MonoBehaviour
{

    public GameObject GamePlayScript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.name);
        // Only colliders tagged Hat fail the level; anything else is just logged.
        if(other.gameObject.tag == "Hat")
        {
            GamePlayScript.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

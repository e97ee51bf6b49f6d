using UnityEngine;

public class reversegravity : MonoBehaviour
{
public Rigidbody rb; 
    void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }
    

    // Update is called once per frame
    void Update()
    {
        rb.velocity = new Vector3(0,1,0);
    }
}

using UnityEngine;

public class HealthManager : MonoBehaviour
{
    public int maxHealth;
    public int health;

    // Start is called before the first frame update
    void Start()
    {
        // The health set in the inspector becomes the maximum, not maxHealth.
        maxHealth = health;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;
using UnityEngine.UI;

public class HealthbarScript : MonoBehaviour
{

    public float maxHealth;
    public float currentHealth;

    public GameObject player;

    public Image healthbar;
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(player.name);
        maxHealth = player.GetComponent<HealthManager>().health;
        currentHealth = player.GetComponent<HealthManager>().health;

        healthbar = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        currentHealth = player.GetComponent<HealthManager>().health;
        // Float division gives a fill from 0 to 1, e.g. 30 of 100 fills 0.3; maxHealth must be
        // nonzero.
        healthbar.fillAmount = currentHealth / maxHealth;
    }
}

using UnityEngine;

public class Randomness : MonoBehaviour {

	// Use this for initialization
	Vector3 RandomDirection;
	void Start () {
        RandomDirection = new Vector3(Random.value, Random.value, Random.value);
	GetComponent<Rigidbody>().AddExplosionForce(2000, transform.position + RandomDirection, 10);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

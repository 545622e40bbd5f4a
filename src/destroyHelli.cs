/*
 * Spawns Blast at this object's pose and destroys the object once the shared static
 * bulletHitCounter reaches 2. Start resets the counter to 0.
 */
using UnityEngine;

public class destroyHelli : MonoBehaviour {

	public static int bulletHitCounter;
	public  GameObject Blast;
	void Start () {
		bulletHitCounter = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (bulletHitCounter >= 2) {
			          Debug.Log("hay"+ bulletHitCounter);

			Instantiate(Blast,gameObject.transform.position,gameObject.transform.rotation);
						Destroy (gameObject);
				}

	}
}

/*
 * Turns this object toward the "friend"-tagged object once it is within 150 units and, at most
 * once per enemyFireRate seconds, plays fireSound and launches a copy of bullet from
 * bulletPosition's pose with a forward force.
 */
using UnityEngine;

public class HeliShooting : MonoBehaviour {
	public GameObject bulletPosition;
	public GameObject bullet;
	public GameObject muzzelEffect;
	public GameObject Target;
	float enemyCurrentTime;
	public float enemyFireRate=0.3f;
	public float speed;
	public bool isShooting;
	public AudioClip fireSound;
	int currentTank;
	// Use this for initialization
	void Start () {
				Target = GameObject.FindWithTag ("friend");
				enemyCurrentTime = Time.time;
		isShooting=false;
		// Start overrides any Inspector value, so each bullet gets a force of 1000 along its own
		// forward axis.
		speed = 1000;
		}
	
	// Update is called once per frame
	void Update () {

		float distance = Vector3.Distance (Target.transform.position, transform.position);
		if (distance <= 150) 
		{	
			isShooting=true;
			transform.LookAt (Target.transform);
			// With enemyFireRate 0.3, a shot at time 10.0 allows the next only after 10.3.
			if (Time.time > enemyCurrentTime + enemyFireRate) {
				enemyCurrentTime = Time.time;
				audio.PlayOneShot(fireSound);

				GameObject gameObjectInstantiate = Instantiate (bullet, bulletPosition.transform.position, bulletPosition.transform.rotation) as GameObject;
				gameObjectInstantiate.rigidbody.AddForce (gameObjectInstantiate.transform.forward * speed);
		
			}
		}
				else if(distance<=0)
		{
			isShooting=false;
		}
				

	}
}

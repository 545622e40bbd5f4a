/*
 * Moves the helicopter through the Destination waypoints at 20 units per second while it turns
 * toward the object named "1". At each waypoint it turns toward the "friend"-tagged object and
 * waits 4 s, then moves to the next waypoint, wrapping around at the end. It is destroyed once the
 * shared static bulletConter reaches 4.
 */
using UnityEngine;

public class hellcontroler : MonoBehaviour {
	public Transform[] Destination;
	public int heliHealth=100;
	private int targetIndex=0;
	public float minDistance = 1.0f;
	private float localSpeed=20;
	public static int bulletConter;
	float destinationChangeRate=1;
	private float currentTime;
	public Transform Player_;
	public float HelliStopTimer;
	public GameObject blastEffect;
	public NavMeshAgent agent;
	void Start () {
		 heliHealth=100;
		bulletConter=0;
		HelliStopTimer=0;
		localSpeed=20;
		targetIndex = 0;
		

		currentTime = Time.time;
		audio.Play();
		// Random.Range(0, 2) with integers returns 0 or 1, so Destination needs at least two
		// entries.
		agent.SetDestination(Destination[Random.Range(0, 2)].transform.position);
	}
	
	void Update ()
	{
				// bulletConter is static and shared; Start sets it back to 0 for each new
				// helicopter.
				if (bulletConter >= 4) {
						Destroy (gameObject);
						Debug.Log ("hit  bullet heli");
				}
		// At 60 frames per second, the helicopter moves about 0.33 units per frame.
		float step = localSpeed * Time.deltaTime;
		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (GameObject.Find ("1").transform.position - transform.position), Time.deltaTime * 2F);		
		// A waypoint counts as reached within minDistance, which defaults to 1 unit.
		if (Vector3.Distance (transform.position, Destination [targetIndex].position) <= minDistance) {
			Player_ = GameObject.FindWithTag("friend").transform;
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (Player_.transform.position - transform.position), Time.deltaTime * 2F);		

						HelliStopTimer += Time.deltaTime;
			if(Time.time > currentTime + destinationChangeRate)
			{
				currentTime = Time.time;
			}
			
						if (HelliStopTimer >= 4) {
								// Example: with 3 waypoints, index 2 wraps to 0.
								targetIndex = (targetIndex + 1) % Destination.Length;
								HelliStopTimer = 0;
						}
						
				} else {
						transform.position = Vector3.MoveTowards (transform.position, Destination [targetIndex].position, step);

				}
		}

}

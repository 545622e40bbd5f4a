/*
 * Drives a NavMeshAgent between random waypoints. On reaching one, it faces the object tagged
 * "truck", plays a firing animation and shoots each frame. It sets off again once the timer
 * expires. The truck is found in Start and used both as the look target and as the flame spawn
 * point.
 */
using UnityEngine;

public class move : MonoBehaviour
{
		public GameObject destination;
	
		public NavMeshAgent agent;
		public  GameObject target;
		public GameObject[] agentDestinationTarget;
		public	float currentTime;
		private float destinationChangeRate = 7f;
	
		public GameObject flame;
		public  GameObject spawnPoint;
	
	
		void Start ()
		{
				target = GameObject.FindWithTag ("truck");
				spawnPoint = GameObject.FindWithTag ("truck");
		
				agent = GetComponent<NavMeshAgent> ();	
				animation.Play ("Run");
				currentTime = Time.time;
				// Random.Range with ints excludes the upper bound, so only indices 0 and 1 are
				// picked. The array needs at least two entries.
				agent.SetDestination (agentDestinationTarget [Random.Range (0, 2)].transform.position);
		}
	
		void Update ()
		{
		
				if (agent.remainingDistance < 1f) {
						transform.LookAt (target.transform);
						animation.Play ("Fire_standing");
			
						Shoot ();
			
						// currentTime is taken when the soldier sets off, so it fires at each spot
						// until seven seconds have passed since then.
						if (Time.time > currentTime + destinationChangeRate) {
								currentTime = Time.time;
								agent = GetComponent<NavMeshAgent> ();
								animation.Play ("Run");
								agent.SetDestination (agentDestinationTarget [Random.Range (0, 2)].transform.position);
							
								animation.Play ("Run");
						}
				}
		}
		/// <summary>
		/// A forward raycast that hits any collider spawns a flame at the truck's position. Update
		/// calls this on every frame near a waypoint.
		/// </summary>
		void Shoot ()
		{
		
				RaycastHit hit;
		
		
				if (Physics.Raycast (transform.position, transform.forward, out hit)) {
						Debug.Log (hit.collider.tag);
						Debug.DrawLine (transform.position, Vector3.forward * 10f, Color.red);
						Instantiate (flame, spawnPoint.transform.position, spawnPoint.transform.rotation);
				}
		
		}
		
		
}

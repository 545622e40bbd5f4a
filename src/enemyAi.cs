/*
 * Runs a NavMesh soldier that plays "Run" until it is within 0.5 units of its destination. It then
 * plays "Fire_standing" and, every firerate seconds, raycasts forward and spawns flame at
 * spawnPoint when the ray hits any collider.
 */
using UnityEngine;

public class enemyAi : MonoBehaviour {

		public NavMeshAgent agent;
		public GameObject target;
		public GameObject spawnPoint;
	public GameObject[] agentDestinationTarget;
		public  float currentTime;
		public float firerate = 1f;
	float nextfirerate;
	public static int PowerWidth=300;
	public static int enemypower=30; 
	public GameObject flame;
		void Start () {
				agent = GetComponent<NavMeshAgent>();
			animation.Play("Run");
			currentTime = Time.time;
		}
		
		// Update is called once per frame
		void Update () {
			
			if(agent.remainingDistance < 0.5 )
			{ 
			animation.Play("Fire_standing");
			animation.Play("Fire_standing");
			agent = GetComponent<NavMeshAgent>();
			animation.Play("Fire_standing");
			animation.Play("Fire_standing");
			currentTime = Time.time;
			// nextfirerate starts at 0, so the first arrival frame fires at once. With firerate 1,
			// a shot at 5.0 s allows the next at 6.0 s.
			if(Time.time > nextfirerate)
		{
			Debug.Log("raycast hit");
			Shoot();
		nextfirerate = Time.time + firerate;
		}	
					
			}

		}
	void Shoot(){
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward,out hit)) {
			
			Debug.Log(hit.collider.tag);			
			
		Debug.DrawLine(transform.position, Vector3.forward * 10, Color.red);
				Instantiate(flame, spawnPoint.transform.position, spawnPoint.transform.rotation);
			// A "truck" hit only logs. Damage is not applied here.
			if(hit.collider.gameObject.tag == "truck"){
				
				Debug.Log ("hit Player");
				
			}
		}
	}
}

using UnityEngine;

/// <summary>
/// Soldier that picks a new destination every 15 seconds and fires at the tagged "friend" object
/// once within half a unit of its destination.
/// </summary>
public class enemy_controller : MonoBehaviour {

	public GameObject enemyMesh;
	public GameObject sparkGun;
	public NavMeshAgent agent;
	public GameObject[] agentDestinationTarget;
	float currentTime;
	float enemyCurrentTime;
	 float destinationChangeRate = 15;
	float enemyFireRate=0.8f;
	public float timer;
	public int conter;
	public GameObject target;
	public GameObject bloodEffect;
	float enemy_FireRate=0.8f;
	public static bool attack;
	public AudioClip soliderFiring;
	public static int level_check;
	// Use this for initialization
	void Start () {
		currentTime = Time.time;
		enemyCurrentTime = Time.time;
		agent = GetComponent<NavMeshAgent>();
		// Random.Range with integer bounds excludes the maximum, so only elements 0 and 1 are ever
		// used; the array needs at least two.
		agent.SetDestination(agentDestinationTarget[Random.Range(0, 2)].transform.position);
		attack = false;
	}
	
	// Update is called once per frame
	void Update () {
			target = GameObject.FindWithTag ("friend");
		// Within half a unit of its destination the soldier counts as stopped and fires.
		if (agent.remainingDistance < 0.5f) {
					transform.LookAt(target.transform);
					fireAtPlayer();
			enemyMesh.animation.Play("Fire_standing");
					
				} else {
			enemyMesh.animation.Play("Run");
		}

		
		if(Time.time > currentTime + destinationChangeRate)
		{
			currentTime = Time.time;
			agent.SetDestination(agentDestinationTarget[Random.Range(0, 2)].transform.position);
		}
		
	}

	void fireAtPlayer(){
				if (Time.time > enemyCurrentTime + enemyFireRate) {
						enemyCurrentTime = Time.time;
						bloodEffect.SetActive (true);
						sparkGun.SetActive (true);
						audio.PlayOneShot (soliderFiring);
			               RaycastHit hit;
			if (Physics.Raycast(transform.position, transform.forward,out hit, float.PositiveInfinity)) {			               
							Debug.DrawLine (transform.position, transform.forward, Color.red);
							if (hit.collider.gameObject.name == "friend" || hit.collider.gameObject.tag.Equals ("MainCamera")) {
				// Damage per hit grows with level_check, from 2 on level 1 to 10 on level 10;
				// level_check is set by the menu's loadLevel methods and by UiController.nextLevel.
				if(level_check==1)
				{UiController.HealthbrWidth -= 2;}
				else if(level_check==2)
				{UiController.HealthbrWidth -= 3;}
				else if(level_check==3)
				{UiController.HealthbrWidth -= 3;}
				else if(level_check==4)
				{UiController.HealthbrWidth-= 3;}
				else if(level_check==5)
				{UiController.HealthbrWidth-= 4;}
				else if(level_check==6)
				{UiController.HealthbrWidth-= 4;}
				else if(level_check==7)
				{UiController.HealthbrWidth-= 4;}
				else if(level_check==8)
				{UiController.HealthbrWidth-= 5;}
				else if(level_check==9)
				{UiController.HealthbrWidth-= 6;}
				else if(level_check==10)
				{UiController.HealthbrWidth-= 10;}
			
			}
		} }		
				else
					{
				bloodEffect.SetActive (false);
				sparkGun.SetActive (false);
					}
	}
}

/*
 * Plays a one-time timed sequence: from 2 to 7 s it faces the "polo"-tagged object and fires, from
 * 8 to 9 s it squats, and at any other time it stops the squat animation.
 */
using UnityEngine;

public class friend_ai : MonoBehaviour {
	public GameObject target;
	public float timer;
		// Use this for initialization
	void Start () {
		target = GameObject.FindWithTag ("polo");
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing in this class resets timer, so after 9 s only the last branch runs.
		timer += Time.deltaTime;
		if (timer >=2 && timer <= 7) {
			transform.LookAt (target.transform);
			animation.Play("Fire_standing");
			
		} else if (timer >=8 && timer <= 9) {
			
			animation.Stop("Fire_standing");
			animation.Play("MG_FromStand_toSquat_A");
		} else {
			animation.Stop("MG_FromStand_toSquat_A");
		}
	}
}

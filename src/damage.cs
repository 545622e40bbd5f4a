using UnityEngine;

public class damage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Placed on the helicopter bullet; each collision with the "friend" object removes 2 pixels of
	/// health.
	/// </summary>
	void OnCollisionEnter(Collision Hit)
	{
				if (Hit.gameObject.tag== "friend") {
						
						Debug.Log ("ahhhhhhhhhh! taking fire: :p");
			UiController.HealthbrWidth -= 2;
				}
		}
}

using UnityEngine;

/// <summary>
/// Player's gun on the player camera; the fire button casts a ray along the camera's forward axis
/// and counts a kill or a helicopter hit on what it meets first.
/// </summary>
public class PlayerShooting : MonoBehaviour {

	public void fire () {
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit)) {
			GameObject target = hit.collider.gameObject;
			if (target.tag == "polo") {
				Destroy (target);
				UiController.totalDied++;
			}
			if (target.GetComponent<hellcontroler> () != null) {
				hellcontroler.bulletConter++;
			}
			if (target.GetComponent<destroyHelli> () != null) {
				destroyHelli.bulletHitCounter++;
			}
		}
	}
}

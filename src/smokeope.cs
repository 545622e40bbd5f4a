/*
 * Waits for isCheckBlast to become true. On the first Update after that, it spawns fire, plays the
 * blast sound, activates truckDestroy and removes itself.
 */
using UnityEngine;

public class smokeope : MonoBehaviour
{
		public GameObject truckDestroy;
		public AudioClip Blastsou;
		public bool isCheckBlast;
		public GameObject  fire;
		// Use this for initialization
		void Start ()
		{
				isCheckBlast = false;
				print ("ss" + isCheckBlast);
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (isCheckBlast) {
			
						Instantiate (fire, gameObject.transform.position, gameObject.transform.rotation);
						AudioSource.PlayClipAtPoint (Blastsou, gameObject.transform.position);
			
						truckDestroy.SetActive (true);
						// Once this object is destroyed, its Update no longer runs, so the blast
						// happens only once.
						Destroy (gameObject);
				}
		}
}

using UnityEngine;


public class lookplayer : MonoBehaviour
{




		// Use this for initialization
		void Start ()
		{
				
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Turns this object to face the main camera every frame; needs a camera tagged
				// MainCamera.
				transform.LookAt (Camera.main.transform.position);
				
		}
}

using UnityEngine;


public class sou11 : MonoBehaviour
{
		public float timer;
		public AudioClip truckSoud;
	
		void Start ()
		{
		
		}
	
		void Update ()
		{
				timer = timer + Time.deltaTime;
		
				// The clip plays once, on the frame the timer passes five seconds.
				if (timer >= 5 && timer - Time.deltaTime < 5) {
						audio.PlayOneShot (truckSoud);
				}
		}
}

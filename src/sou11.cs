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
		
				// A one-second window, so PlayOneShot fires on every frame within it and the clip
				// overlaps itself.
				if (timer >= 5 && timer <= 6) {
						audio.PlayOneShot (truckSoud);
				}
		}
}

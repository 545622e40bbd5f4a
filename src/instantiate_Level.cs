/*
 * Spawns one level prefab, chosen by a shared static number, and then stops spawning. Update
 * compares checkLevel with 1 to 10 and instantiates the matching prefab. It then sets
 * stopInstatiate so later frames do nothing until the flag is cleared again.
 */
using UnityEngine;

public class instantiate_Level : MonoBehaviour
{
		public GameObject level_1;
		public GameObject level_2;
		public GameObject level_3;
		public GameObject level_4;
		public GameObject level_5;
		public GameObject level_6;
		public GameObject level_7;
		public GameObject level_8;
		public GameObject level_9;
		public GameObject level_10;

		/// <summary>
		/// Both fields are static, so every instance shares them. For example, if checkLevel is 3,
		/// level_3 appears once. Values outside 1 to 10 spawn nothing.
		/// </summary>
		public static int checkLevel;
		public static bool stopInstatiate;

		void Start ()
		{
				// Clearing the flag on Start allows exactly one spawn for the current checkLevel.
				stopInstatiate = false;
		}

		// Update is called once per frame
		void Update ()
		{
				if (!stopInstatiate && checkLevel == 1) {
						Instantiate (level_1);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 2) {
						Instantiate (level_2);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 3) {
						Instantiate (level_3);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 4) {
						Instantiate (level_4);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 5) {
						Instantiate (level_5);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 6) {
						Instantiate (level_6);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 7) {
						Instantiate (level_7);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 8) {
						Instantiate (level_8);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 9) {
						Instantiate (level_9);
						stopInstatiate = true;
				} else if (!stopInstatiate && checkLevel == 10) {
						Instantiate (level_10);
						stopInstatiate = true;
				}			
		}
}

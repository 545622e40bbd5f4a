using UnityEngine;

/// <summary>
/// Spins the main rotor on its local up axis at spinningSpeed degrees per second.
/// </summary>
public class rotor : MonoBehaviour {
		public float spinningSpeed = 500;
		// Use this for initialization
		void Start () {
		}

		// Update is called once per frame
		void Update () 
		{
				transform.Rotate (Vector3.up, Time.deltaTime * spinningSpeed);
		}

}

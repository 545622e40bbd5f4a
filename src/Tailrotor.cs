using UnityEngine;

/// <summary>
/// Spins the tail rotor on its local forward axis at spinningSpeed degrees per second.
/// </summary>
public class Tailrotor : MonoBehaviour {
		public float spinningSpeed = 500;
		// Use this for initialization
		void Start () {
		}

		// Update is called once per frame
		void Update () 
		{
				transform.Rotate(Vector3.forward, Time.deltaTime * spinningSpeed);
		}
}

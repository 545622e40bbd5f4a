// Stand-in for the Unity engine (UnityEngine): the objects and components that the game's scripts
// use, plain, with only the members that they, the example and the tests call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Gone => destroyed;

		static bool Dead (Object o) => ReferenceEquals (o, null) || o.Gone;
		// A destroyed object compares equal to null, as in Unity.
		public static bool operator == (Object a, Object b) => Dead (a) ? Dead (b) : !Dead (b) && ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		internal Object Copy () => (Object)MemberwiseClone ();

		public static Object Instantiate (Object original) => Engine.Clone ((GameObject)original);

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var clone = Engine.Clone ((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy (Object obj) => Engine.doomed.Add ((GameObject)obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;
		public Animation animation => GetComponent<Animation> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) => Engine.Live.FirstOrDefault (g => g.name == name);
		public static GameObject FindWithTag (string tag) => Engine.Live.FirstOrDefault (g => g.tag == tag);
		public static GameObject FindGameObjectWithTag (string tag) => FindWithTag (tag);
		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Live.Where (g => g.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool Gone => gameObject.Gone;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource> ();
		public Animation animation => GetComponent<Animation> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	/// <summary>
	/// World position and rotation; moving a parent moves its children by as much. Enumerates the
	/// children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Vector3 at;
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get => at;
			set {
				var moved = value - at;
				at = value;
				foreach (var child in children)
					child.position += moved;
			}
		}

		public Transform parent {
			get => up;
			set {
				up?.children.Remove (this);
				up = value;
				up?.children.Add (this);
			}
		}

		public IEnumerator GetEnumerator () => children.GetEnumerator ();
		public Vector3 forward => rotation * Vector3.forward;
		public void LookAt (Transform target) => LookAt (target.position);
		public void LookAt (Vector3 point) => rotation = Quaternion.LookRotation (point - position);
		public void Rotate (Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis (angle, axis);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print (object message) => Debug.Log (message);
		public void StartCoroutine (IEnumerator routine) => Engine.StartRoutine (this, routine);

		// Unity finds Awake, Start, Update and OnCollisionEnter by name, private or not; an exception
		// is logged and the frame goes on.
		internal void Send (string method, params object[] args)
		{
			try {
				GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Camera : Component
	{
		public static Camera main => Engine.Active<Camera> ().FirstOrDefault (c => c.tag == "MainCamera");
	}

	/// <summary>
	/// A sphere, as every collider is here.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce (Vector3 force) => velocity += force * (Engine.frame / mass);
	}

	public class NavMeshAgent : Component
	{
		public float speed = 3.5f;
		public Vector3 destination;
		public bool hasPath;

		public void SetDestination (Vector3 target)
		{
			destination = target;
			hasPath = true;
		}

		public float remainingDistance => hasPath ? Vector3.Distance (transform.position, destination) : 0;
	}

	/// <summary>
	/// No renderer: keeps the name of the clip that plays.
	/// </summary>
	public class Animation : Component
	{
		string playing;
		public void Play (string clip) => playing = clip;
		public bool IsPlaying (string clip) => playing == clip;

		public void Stop (string clip)
		{
			if (playing == clip)
				playing = null;
		}
	}

	/// <summary>
	/// No sound device: keeps what was played.
	/// </summary>
	public class AudioSource : Component
	{
		public bool isPlaying;
		public AudioClip lastShot;
		public void Play () => isPlaying = true;
		public void PlayOneShot (AudioClip clip) => lastShot = clip;

		/// <summary>
		/// Plays the clip from a new object of its own at the position, so it outlives the caller.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			var player = new GameObject ("One shot audio");
			player.transform.position = position;
			player.AddComponent<AudioSource> ().PlayOneShot (clip);
		}
	}

	public class AudioClip : Object
	{
	}
}

// Stand-in for the Unity engine (UnityEngine): its static services, and Engine, the host loop that
// Unity runs (scenes, frames, Awake/Start/Update, coroutines, agents, bodies, collisions, keys).
// Not Unity's code: plain, with only what the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random numbers = new System.Random ();
		public static int Range (int min, int max) => numbers.Next (min, max);
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to the process's standard error, unlike Unity, which writes to its Console window
		/// and log file.
		/// </summary>
		public static void Log (object message) => Console.Error.WriteLine (message);
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Holds ints only, in memory for this process, unlike Unity's PlayerPrefs, which also
		/// store floats and strings and keep them on disk between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out var value) ? value : 0;
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) => Engine.next = index;
		/// <summary>
		/// Only sets the flag that the host loop checks, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit () => Engine.quit = true;
		/// <summary>
		/// Prints the URL to standard output, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine (url);
	}

	public static class Screen
	{
		public static bool showCursor;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => Engine.keys.Contains (key);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest sphere that the ray meets, skipping any that it starts inside.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			var d = direction.normalized;
			hitInfo = new RaycastHit ();
			foreach (var c in Engine.Active<Collider> ()) {
				var toCentre = c.transform.position - origin;
				float along = Vector3.Dot (toCentre, d), r2 = c.radius * c.radius;
				float off2 = Vector3.Dot (toCentre, toCentre) - along * along;
				if (Vector3.Dot (toCentre, toCentre) <= r2 || along < 0 || off2 > r2)
					continue;
				float distance = along - (float)Math.Sqrt (r2 - off2);
				if (distance <= maxDistance) {
					maxDistance = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// The host loop. The host registers scene builders, loads a scene, presses keys and runs
	/// frames of 0.02 s.
	/// </summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float at;
		}

		public const float frame = 0.02f;
		public static bool quit;
		internal static int next = -1;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> doomed = new List<GameObject> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		internal static IEnumerable<GameObject> Live => objects.Where (g => g.activeInHierarchy);
		public static IEnumerable<T> Active<T> () where T : Component => Live.SelectMany (g => g.components.OfType<T> ());
		public static void Scene (int index, Action build) => scenes[index] = build;
		public static void Press (KeyCode key) => keys.Add (key);

		/// <summary>
		/// Keeps the object and its children out of the scene, as a prefab.
		/// </summary>
		public static GameObject Prefab (GameObject prefab)
		{
			foreach (var g in Tree (prefab))
				objects.Remove (g);
			return prefab;
		}

		/// <summary>
		/// Removes every scene object and builds the scene; statics stay.
		/// </summary>
		public static void Load (int index)
		{
			foreach (var g in objects)
				g.destroyed = true;
			objects.Clear ();
			doomed.Clear ();
			routines.Clear ();
			touching.Clear ();
			next = -1;
			Application.loadedLevel = index;
			scenes[index] ();
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / frame); i > 0 && !quit; i--)
				Frame ();
		}

		public static void Frame ()
		{
			Time.deltaTime = frame * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var script in Active<MonoBehaviour> ().ToList ()) {
				if (!script.gameObject.activeInHierarchy)
					continue;
				if (!script.started) {
					script.started = true;
					// Awake runs here, just before Start in the script's first frame, unlike
					// Unity, which calls Awake when the object is loaded or created.
					script.Send ("Awake");
					script.Send ("Start");
				}
				script.Send ("Update");
			}
			foreach (var r in routines.ToList ())
				if (r.owner.Gone || Time.time >= r.at && !Step (r))
					routines.Remove (r);
			foreach (var agent in Active<NavMeshAgent> ())
				if (agent.hasPath)
					agent.transform.position = Vector3.MoveTowards (agent.transform.position, agent.destination, agent.speed * Time.deltaTime);
			foreach (var body in Active<Rigidbody> ())
				body.transform.position += body.velocity * Time.deltaTime;
			var colliders = Active<Collider> ().ToList ();
			foreach (var body in Active<Rigidbody> ().ToList ()) {
				var c = body.GetComponent<Collider> ();
				if (c == null)
					continue;
				foreach (var other in colliders.Where (o => o != c)) {
					if (Vector3.Distance (c.transform.position, other.transform.position) >= c.radius + other.radius)
						touching.Remove ((c, other));
					else if (touching.Add ((c, other))) {
						Touch (c.gameObject, other.gameObject);
						Touch (other.gameObject, c.gameObject);
					}
				}
			}
			foreach (var g in doomed)
				Kill (g);
			doomed.Clear ();
			keys.Clear ();
			if (next >= 0)
				Load (next);
		}

		static void Touch (GameObject to, GameObject other)
		{
			foreach (var script in to.components.OfType<MonoBehaviour> ().ToList ())
				script.Send ("OnCollisionEnter", new Collision { gameObject = other });
		}

		static void Kill (GameObject g)
		{
			g.transform.parent = null;
			foreach (var part in Tree (g)) {
				part.destroyed = true;
				objects.Remove (part);
			}
		}

		static IEnumerable<GameObject> Tree (GameObject g) => g.transform.children.SelectMany (c => Tree (c.gameObject)).Prepend (g).ToList ();

		/// <summary>
		/// Runs the routine to its first yield; WaitForSeconds counts scaled time.
		/// </summary>
		internal static void StartRoutine (MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			if (Step (r))
				routines.Add (r);
		}

		static bool Step (Routine r)
		{
			try {
				if (!r.steps.MoveNext ())
					return false;
			} catch (Exception e) {
				Debug.Log (e);
				return false;
			}
			r.at = Time.time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}

		/// <summary>
		/// Clones the object with its children and components into the scene; references inside
		/// the clone point at the clone's own parts.
		/// </summary>
		internal static GameObject Clone (GameObject original)
		{
			var map = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			var clone = CloneTree (original, map);
			clone.name = original.name + "(Clone)";
			foreach (var component in map.Values.OfType<Component> ())
				for (var type = component.GetType (); type.Assembly != typeof (Engine).Assembly; type = type.BaseType)
					foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var value = field.GetValue (component);
						if (value is Object o && map.TryGetValue (o, out var mapped))
							field.SetValue (component, mapped);
						else if (value is Object[] array) {
							array = (Object[])array.Clone ();
							for (int i = 0; i < array.Length; i++)
								if (array[i] is Object item && map.TryGetValue (item, out mapped))
									array[i] = mapped;
							field.SetValue (component, array);
						}
					}
			return clone;
		}

		static GameObject CloneTree (GameObject original, Dictionary<Object, Object> map)
		{
			var clone = (GameObject)original.Copy ();
			map[original] = clone;
			clone.components = new List<Component> ();
			foreach (var component in original.components) {
				var copy = (Component)component.Copy ();
				copy.gameObject = clone;
				if (copy is MonoBehaviour script)
					script.started = false;
				clone.components.Add (copy);
				map[component] = copy;
			}
			clone.transform = (Transform)map[original.transform];
			clone.transform.children = new List<Transform> ();
			clone.transform.parent = null;
			objects.Add (clone);
			foreach (var child in original.transform.children.ToList ())
				CloneTree (child.gameObject, map).transform.parent = clone.transform;
			return clone;
		}
	}
}

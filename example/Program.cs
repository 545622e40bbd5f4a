// The start: a console host that does the engine's part. It builds scene 0 (menu), scene 1
// (gameplay) and the ten level prefabs as Unity would load them, turns each typed line into a
// button press, a key or a wait, then runs a frame and prints the screen on one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// Kill target of each level, as UiController shows it; a level has that many soldiers.
	/// </summary>
	public static readonly int[] targets = { 5, 7, 10, 12, 15, 17, 19, 20, 21, 22 };

	static void Main ()
	{
		Boot ();
		Console.WriteLine (Show ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Do (line));
	}

	/// <summary>
	/// Registers the two scenes and loads the menu, with nothing saved.
	/// </summary>
	public static void Boot ()
	{
		PlayerPrefs.DeleteAll ();
		Engine.quit = false;
		Engine.Scene (0, Menu);
		Engine.Scene (1, Gameplay);
		Engine.Load (0);
		Engine.Frame ();
	}

	/// <summary>
	/// A public method of a script in the scene presses that button; "escape" presses the Escape
	/// key and "wait S" runs S seconds. Then one frame runs, and the screen is returned.
	/// </summary>
	public static string Do (string line)
	{
		var words = line.Trim ().Split (' ');
		if (words[0] == "wait")
			Engine.Run (float.Parse (words[1], CultureInfo.InvariantCulture));
		else if (words[0] == "escape")
			Engine.Press (KeyCode.Escape);
		else {
			var button = Engine.Active<MonoBehaviour> ()
				.Select (s => (script: s, method: s.GetType ().GetMethod (words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
				.FirstOrDefault (b => b.method != null);
			if (button.method == null)
				return "no button " + words[0];
			button.method.Invoke (button.script, null);
		}
		var root = GameObject.Find ("UI Root");
		Engine.Frame ();
		// A scene that has just loaded runs its first frame before it takes input, as in Unity.
		if (GameObject.Find ("UI Root") != root)
			Engine.Frame ();
		return Show ();
	}

	/// <summary>
	/// The scene and its active panels, each with the texts of its active labels and the width of
	/// its health bar.
	/// </summary>
	public static string Show ()
	{
		var panels = Children (GameObject.Find ("UI Root")).Select (p => (p.name, texts: string.Join (" ", Texts (p))))
			.Select (p => p.texts == "" ? p.name : p.name + "{" + p.texts + "}");
		return "scene " + Application.loadedLevel + ": " + string.Join (" ", panels);
	}

	static IEnumerable<GameObject> Children (GameObject g) => g.transform.Cast<Transform> ().Select (t => t.gameObject).Where (c => c.activeSelf);

	static IEnumerable<string> Texts (GameObject panel) => Children (panel).SelectMany (g =>
		(g.GetComponent<UILabel> () is UILabel l ? new[] { l.text } : g.GetComponent<UISprite> () is UISprite s ? new[] { g.name + " " + s.width } : new string[0])
		.Where (t => !string.IsNullOrEmpty (t)).Concat (Texts (g)));

	static GameObject Add (GameObject parent, string name, bool active = true)
	{
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.SetActive (active);
		return g;
	}

	static GameObject Spot (GameObject parent, string name, float x, float z)
	{
		var g = Add (parent, name);
		g.transform.position = new Vector3 (x, 0, z);
		return g;
	}

	static UILabel Label (GameObject parent, string name, string text)
	{
		var label = Add (parent, name).AddComponent<UILabel> ();
		label.text = text;
		return label;
	}

	static AudioClip Clip (string name) => new AudioClip { name = name };

	static GameObject MainCamera (string name, bool active)
	{
		var g = Add (null, name, active);
		g.tag = "MainCamera";
		g.AddComponent<Camera> ();
		return g;
	}

	/// <summary>
	/// Scene 0: the menu, with level 1 always open and levels 2 to 10 behind locks.
	/// </summary>
	static void Menu ()
	{
		var root = new GameObject ("UI Root");
		root.AddComponent<AudioSource> ();
		var ui = root.AddComponent<infoUI> ();
		ui.clickSound = Clip ("click");
		ui.menu = Add (root, "menu");
		ui.info = Add (root, "info", false);
		ui.levelSelection = Add (root, "levelSelection", false);
		Label (ui.levelSelection, "level 1", "1");
		ui.spriteLevel = new GameObject[9];
		ui.unLockSprite = new GameObject[9];
		for (int i = 0; i < 9; i++) {
			ui.spriteLevel[i] = Add (ui.levelSelection, "lock " + (i + 2));
			ui.unLockSprite[i] = Label (ui.levelSelection, "level " + (i + 2), "" + (i + 2)).gameObject;
		}
		ui.soundSetting = ui.SOUNDsETTING = Add (root, "sound");
		ui.speaker = Add (root, "speaker");
		ui.mute = Add (root, "mute", false);
		ui.Quit = Add (root, "quit?", false);
		ui.loadingScreen = Add (root, "loading", false);
	}

	/// <summary>
	/// Scene 1: the HUD and popups, the level spawner, the friend, the truck, the player camera
	/// looking along +z from the origin, and the truck camera.
	/// </summary>
	static void Gameplay ()
	{
		var root = new GameObject ("UI Root");
		var ui = root.AddComponent<UiController> ();
		ui.hphide = Add (root, "hud");
		ui.deathcounter = Label (ui.hphide, "kills", "0");
		ui.totalenemy = Label (ui.hphide, "target", "");
		ui.Health_br = Add (ui.hphide, "health").AddComponent<UISprite> ();
		ui.pauseBtn = Add (root, "pauseBtn");
		ui.Playerhide = Add (root, "fireBtn");
		ui.PausePopup = Add (root, "pause", false);
		ui.levelComplete = Add (root, "levelComplete", false);
		ui.gameFailed = Add (root, "levelFailed", false);
		Label (ui.gameFailed, "target title", "target");
		ui.totalenemy2 = Label (ui.gameFailed, "target", "");
		Label (ui.gameFailed, "kills title", "kills");
		ui.deathcounter1 = Label (ui.gameFailed, "kills", "");
		ui.loadingScreen = Add (root, "loading", false);
		var spawner = new GameObject ("levels").AddComponent<instantiate_Level> ();
		for (int n = 1; n <= 10; n++)
			typeof (instantiate_Level).GetField ("level_" + n).SetValue (spawner, Level (n));
		var friend = Spot (null, "friend", 40, 0);
		friend.tag = "friend";
		friend.AddComponent<Collider> ().radius = 1;
		friend.AddComponent<Animation> ();
		friend.AddComponent<friend_ai> ();
		var truck = Spot (null, "truck", -10, 2);
		truck.tag = "truck";
		truck.AddComponent<Collider> ().radius = 2;
		truck.AddComponent<AudioSource> ();
		var blast = truck.AddComponent<smokeope> ();
		blast.truckDestroy = Add (null, "wreck", false);
		blast.fire = Engine.Prefab (new GameObject ("fire"));
		blast.Blastsou = Clip ("blast");
		truck.AddComponent<sou11> ().truckSoud = Clip ("engine");
		ui.Playercam = MainCamera ("player camera", true);
		ui.Playercam.AddComponent<PlayerShooting> ();
		ui.truckcam = MainCamera ("truck camera", false);
		ui.truckcam.transform.position = new Vector3 (-10, 5, -10);
		new GameObject ("1");
	}

	/// <summary>
	/// Level prefab n. Soldiers stop on the player camera's line of fire (the +z axis), one
	/// enemyAi soldier standing there from the start, one move soldier and enemy_controller ones
	/// running in; the helicopter hovers there first and the destroyHelli one stands at its end.
	/// The friend at (40, 0, 0) and the truck are within their fire.
	/// </summary>
	static GameObject Level (int n)
	{
		var level = new GameObject ("level " + n);
		var flame = Engine.Prefab (new GameObject ("flame"));
		for (int i = 0; i < targets[n - 1]; i++) {
			var soldier = Spot (level, "soldier " + (i + 1), -8, 12 + 2 * i);
			soldier.tag = "polo";
			soldier.AddComponent<Collider> ();
			soldier.AddComponent<Animation> ();
			soldier.AddComponent<AudioSource> ();
			soldier.AddComponent<NavMeshAgent> ();
			var spot = Spot (level, "spot " + (i + 1), 0, 12 + 2 * i);
			if (i == 0) {
				soldier.transform.position = new Vector3 (0, 0, 10);
				soldier.transform.LookAt (new Vector3 (-10, 0, 2));
				var ai = soldier.AddComponent<enemyAi> ();
				ai.flame = flame;
				ai.spawnPoint = soldier;
				ai.agentDestinationTarget = new[] { spot, spot };
			} else if (i == 1) {
				var runner = soldier.AddComponent<move> ();
				runner.flame = flame;
				runner.agentDestinationTarget = new[] { spot, Spot (level, "spot 2b", 0, 15) };
			} else {
				var gunner = soldier.AddComponent<enemy_controller> ();
				gunner.enemyMesh = soldier;
				gunner.sparkGun = Add (soldier, "spark", false);
				gunner.bloodEffect = Add (soldier, "blood", false);
				gunner.agentDestinationTarget = new[] { spot, spot };
				gunner.soliderFiring = Clip ("rifle");
			}
		}
		var heli = Add (level, "helicopter");
		heli.AddComponent<Collider> ().radius = 1.5f;
		heli.AddComponent<AudioSource> ();
		Add (heli, "rotor").AddComponent<rotor> ();
		Add (heli, "tail rotor").AddComponent<Tailrotor> ();
		var gun = Add (heli, "gun");
		gun.transform.position = new Vector3 (0, -2, 0);
		gun.AddComponent<AudioSource> ();
		var shooting = gun.AddComponent<HeliShooting> ();
		shooting.bulletPosition = gun;
		shooting.fireSound = Clip ("heli gun");
		shooting.bullet = Engine.Prefab (new GameObject ("bullet"));
		shooting.bullet.AddComponent<Collider> ().radius = 0.2f;
		shooting.bullet.AddComponent<Rigidbody> ();
		shooting.bullet.AddComponent<damage> ();
		heli.transform.position = new Vector3 (0, 0, 70);
		var flight = heli.AddComponent<hellcontroler> ();
		flight.Destination = new[] { Spot (level, "hover 1", 0, 70).transform, Spot (level, "hover 2", 30, 70).transform };
		flight.agent = Add (level, "flight path").AddComponent<NavMeshAgent> ();
		var heli2 = Spot (level, "helicopter 2", 0, 80);
		heli2.AddComponent<Collider> ().radius = 1.5f;
		heli2.AddComponent<destroyHelli> ().Blast = Engine.Prefab (new GameObject ("blast"));
		Spot (level, "billboard", 5, 20).AddComponent<lookplayer> ();
		return Engine.Prefab (level);
	}
}

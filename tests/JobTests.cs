/*
 * Plays the example game through Game.Do, the same typed lines the console takes, and checks the
 * one-line screen it returns together with the scripts' static counters, PlayerPrefs and Time.
 * Each test gets a fresh Game.Boot from the constructor, which clears saved values and reloads the
 * menu, but static fields of the scripts and of Engine outlive scene loads, so the tests must run
 * one at a time. A "wait S" line runs round(S / 0.02) frames and Do then runs one more, so "wait
 * 1.4" advances 71 frames, 1.42 s of unscaled time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/design.md, played through the example's scenes as a user would: typed
/// lines, frames, the screen and the scripts' statics.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Health lost per hit on level n, at index n - 1: after 2.5 s a level with target t has lost t
	/// - 2 hits, one per soldier after the first two, so level 1 shows 372 - 3 * 2 = 366.
	/// </summary>
	static readonly int[] damage = { 2, 3, 3, 3, 4, 4, 4, 5, 6, 10 };
	/// <summary>
	/// Level 1 at its start: kills label "0", target label "/5", the health sprite at its full
	/// width of 372, and the two active buttons.
	/// </summary>
	const string hud1 = "scene 1: hud{0 /5 health 372} pauseBtn fireBtn";

	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the game before every test;
	/// Debug.Log writes to Console.Error, which is muted here.
	/// </summary>
	public JobTests ()
	{
		Console.SetError (TextWriter.Null);
		Game.Boot ();
	}

	/// <summary>
	/// Only the screen after the last line is returned; with no lines it is null.
	/// </summary>
	static string Do (params string[] lines)
	{
		string screen = null;
		foreach (var line in lines)
			screen = Game.Do (line);
		return screen;
	}

	static string Fire (int times) => Do (Enumerable.Repeat ("fire", times).ToArray ());
	/// <summary>
	/// Every GameObject has exactly one Transform, so this counts the active objects with that
	/// name.
	/// </summary>
	static int Count (string name) => Engine.Active<Transform> ().Count (t => t.gameObject.name == name);

	/// <summary>
	/// Shoots the soldier standing on the line of fire, the helicopter (4 hits) and the
	/// destroyHelli one (2 hits), then the four soldiers that have run in.
	/// </summary>
	static void KillAllOfLevel1 ()
	{
		Do ("Start_btn", "loadLevel1");
		Fire (7);
		// The first seven shots can reach only soldier 1 at z = 10 and the two helicopters; the
		// other soldiers start at x = -8 and stand on the line of fire at x = 0 only after this
		// wait.
		Do ("wait 2.5");
		Fire (4);
	}

	static void PlayUntilHealthIsGone ()
	{
		// Plain frames with no screen; the 3000 frames (60 s) cap the loop if health never falls
		// below 1.
		for (int i = 0; i < 3000 && UiController.HealthbrWidth >= 1; i++)
			Engine.Frame ();
	}

	[Fact]
	public void Menu_start_level_selection_and_quit_confirmation ()
	{
		Assert.Equal ("scene 0: menu sound speaker", Game.Show ());
		Assert.Equal ("scene 0: levelSelection{1} speaker", Do ("Start_btn"));
		Assert.Equal ("scene 0: speaker quit?", Do ("quit"));
		Assert.Equal ("scene 0: menu sound speaker", Do ("no"));
		// Escape on the menu opens the same quit prompt as the quit button.
		Assert.Equal ("scene 0: speaker quit?", Do ("escape"));
		Assert.False (Engine.quit);
		Do ("yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void Saved_stage_opens_levels_and_loading_sets_the_level_everywhere ()
	{
		Assert.Equal ("scene 0: levelSelection{1} speaker", Do ("Start_btn"));
		PlayerPrefs.SetInt ("unloackLevelStage", 3);
		// "wait 0" runs no frames of its own, only Do's one frame, which is enough for the menu to
		// redraw its locks from the saved stage.
		Assert.Equal ("scene 0: levelSelection{1 2 3} speaker", Do ("wait 0"));
		PlayerPrefs.SetInt ("unloackLevelStage", 10);
		Assert.Equal ("scene 0: levelSelection{1 2 3 4 5 6 7 8 9 10} speaker", Do ("wait 0"));
		Assert.Equal ("scene 1: hud{0 /12 health 372} pauseBtn fireBtn", Do ("loadLevel4"));
		Assert.Equal (4, UiController.checkLevel);
		Assert.Equal (4, instantiate_Level.checkLevel);
		Assert.Equal (4, enemy_controller.level_check);
	}

	[Fact]
	public void Sound_on_and_off ()
	{
		Assert.Equal ("scene 0: menu sound mute", Do ("SoundOff"));
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("scene 0: menu sound speaker", Do ("SoundOn"));
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void Store_links_open_from_the_menu_and_the_popups ()
	{
		var shown = new StringWriter ();
		var stdout = Console.Out;
		Console.SetOut (shown);
		try {
			// Application.OpenURL writes each URL to Console.Out, so this captures one line per
			// store button; the menu and the pause popup open the same two links in the same
			// order.
			Do ("moreGames", "RateUs", "Start_btn", "loadLevel1", "pausGeame", "more", "rateus");
		} finally {
			Console.SetOut (stdout);
		}
		var urls = shown.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		Assert.Equal (4, urls.Length);
		Assert.StartsWith ("https://", urls[0]);
		Assert.NotEqual (urls[0], urls[1]);
		Assert.Equal (urls[0], urls[2]);
		Assert.Equal (urls[1], urls[3]);
	}

	[Fact]
	public void The_chosen_level_spawns_once ()
	{
		Do ("Start_btn", "loadLevel2", "wait 1");
		// targets[1] is 7, so one level 2 clone holding 7 soldiers means the spawner ran once.
		Assert.Equal (7, GameObject.FindGameObjectsWithTag ("polo").Length);
		Assert.Equal (1, Count ("level 2(Clone)"));
	}

	[Fact]
	public void Hud_shows_target_kills_and_health ()
	{
		Assert.Equal (hud1, Do ("Start_btn", "loadLevel1"));
		Assert.Equal ("scene 1: hud{1 /5 health 372} pauseBtn fireBtn", Do ("fire"));
		Assert.Equal ("scene 1: hud{1 /5 health 366} pauseBtn fireBtn", Do ("wait 2.5"));
	}

	[Fact]
	public void Fire_kills_the_soldier_in_line_then_hits_the_helicopter ()
	{
		Do ("Start_btn", "loadLevel1", "fire");
		Assert.Equal (1, UiController.totalDied);
		Assert.Null (GameObject.Find ("soldier 1"));
		// With soldier 1 gone, the ray along +z next meets the helicopter at z = 70; the friend at
		// x = 40 and the truck lie off that line.
		Do ("fire");
		Assert.Equal (1, UiController.totalDied);
		Assert.Equal (1, hellcontroler.bulletConter);
	}

	[Fact]
	public void Level_complete_saves_the_stage_and_freezes_under_the_popup ()
	{
		KillAllOfLevel1 ();
		Assert.Equal (5, UiController.totalDied);
		Assert.Equal (2, PlayerPrefs.GetInt ("unloackLevelStage"));
		// 71 frames (1.42 s) after the last kill the popup is still hidden; 6 frames more (1.54 s)
		// and it is all that shows.
		Assert.DoesNotContain ("levelComplete", Do ("wait 1.4"));
		Assert.Equal ("scene 1: levelComplete", Do ("wait 0.1"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("scene 0: levelSelection{1 2} speaker", Do ("menue", "Start_btn"));

		// A saved stage above the one just won is left as it is.
		PlayerPrefs.SetInt ("unloackLevelStage", 5);
		KillAllOfLevel1 ();
		Assert.Equal (5, PlayerPrefs.GetInt ("unloackLevelStage"));
	}

	[Fact]
	public void Level_failed_blows_up_the_truck_switches_camera_and_shows_the_popup_after_4_s ()
	{
		Do ("Start_btn", "loadLevel1", "fire");
		PlayUntilHealthIsGone ();
		Do ("wait 0");
		Assert.Null (GameObject.FindWithTag ("truck"));
		Assert.Contains (Engine.Active<AudioSource> (), a => a.lastShot?.name == "blast");
		Assert.NotNull (GameObject.Find ("wreck"));
		Assert.Equal ("truck camera", Camera.main.gameObject.name);
		// The failure popup appears between 3.8 and 4.0 s of frames after the health ran out.
		Assert.DoesNotContain ("levelFailed", Do ("wait 3.8"));
		Assert.Equal ("scene 1: levelFailed{target 5 kills 1}", Do ("wait 0.2"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Pause_shows_the_popup_and_freezes_until_resume ()
	{
		Do ("Start_btn", "loadLevel1");
		Assert.Equal (hud1 + " pause", Do ("pausGeame"));
		// Five seconds under the pause popup change nothing on screen, health included.
		Assert.Equal (hud1 + " pause", Do ("wait 5"));
		Assert.Equal (hud1, Do ("resume"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Popup_buttons_go_to_the_next_level_restart_and_menu ()
	{
		KillAllOfLevel1 ();
		Assert.Equal ("scene 1: levelComplete", Do ("wait 1.6"));
		Assert.Equal ("scene 1: hud{0 /7 health 372} pauseBtn fireBtn", Do ("nextLevel"));
		Assert.Equal (2, instantiate_Level.checkLevel);
		Assert.Equal (2, enemy_controller.level_check);
		Do ("wait 1");
		Assert.NotNull (GameObject.Find ("helicopter"));
		Do ("pausGeame", "fire");
		// A restart from the pause popup resets kills and health and sets time running again.
		Assert.Equal ("scene 1: hud{0 /7 health 372} pauseBtn fireBtn", Do ("restar"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("scene 0: menu sound speaker", Do ("menue"));
	}

	[Fact]
	public void Enemy_controller_soldiers_run_stop_and_fire_at_the_friend ()
	{
		Do ("Start_btn", "loadLevel1", "wait 1");
		var soldier = GameObject.Find ("soldier 3");
		Assert.True (soldier.animation.IsPlaying ("Run"));
		// After 1 s it is still between its start at x = -8 and its spot at x = 0.
		Assert.InRange (soldier.transform.position.x, -7.9f, -0.1f);
		Do ("wait 1.5");
		Assert.Equal (0, soldier.GetComponent<NavMeshAgent> ().remainingDistance);
		Assert.True (soldier.animation.IsPlaying ("Fire_standing"));
		// On level 1, soldiers 3 to 5 carry enemy_controller, and each has hit once for 2.
		Assert.Equal (372 - 3 * 2, UiController.HealthbrWidth);
	}

	[Fact]
	public void EnemyAi_and_move_soldiers_fire_flame_and_move_holds_each_spot ()
	{
		Do ("Start_btn", "loadLevel1");
		float start = Time.time;
		Do ("wait 3");
		var runner = GameObject.Find ("soldier 2").GetComponent<move> ();
		Assert.True (runner.GetComponent<NavMeshAgent> ().remainingDistance < 1);
		Assert.Equal (0, runner.transform.position.x);
		Assert.True (runner.animation.IsPlaying ("Fire_standing"));
		var flames = Engine.Active<Transform> ().Where (t => t.gameObject.name == "flame(Clone)").ToList ();
		// Flame clones lie at the truck's x of -10 and at z = 10, where soldier 1 stands.
		Assert.Contains (flames, f => f.position.x == -10);
		Assert.Contains (flames, f => f.position.z == 10);
		Do ("wait 5");
		float setOff = runner.currentTime;
		// The move soldier sets off again 7 to 8 s after load; the later checks show that it keeps
		// that time and holds the spot it reached.
		Assert.InRange (setOff - start, 7, 8);
		Do ("wait 5");
		Assert.Equal (setOff, runner.currentTime);
		Assert.True (runner.GetComponent<NavMeshAgent> ().remainingDistance < 1);
	}

	[Fact]
	public void Helicopter_hovers_flies_on_fires_bullets_and_is_shot_down ()
	{
		Do ("Start_btn", "loadLevel1", "wait 3");
		var heli = GameObject.Find ("helicopter");
		// Three seconds in, the helicopter still hovers at hover 1, its start at (0, 0, 70).
		Assert.Equal (new Vector3 (0, 0, 70), heli.transform.position);
		Assert.True (Count ("bullet(Clone)") > 5);
		Do ("wait 1");
		int health = UiController.HealthbrWidth;
		Do ("wait 0.5");
		Assert.Equal (health - 2, UiController.HealthbrWidth);
		// By now it has left hover 1 for hover 2 at x = 30.
		Assert.InRange (heli.transform.position.x, 1, 30);

		// After the restart, the first shot kills soldier 1 again; the helicopter then takes four
		// hits, and helicopter 2 behind it at z = 80 takes two.
		Do ("restar", "fire");
		Fire (3);
		Assert.NotNull (GameObject.Find ("helicopter"));
		Fire (1);
		Assert.Null (GameObject.Find ("helicopter"));
		Fire (1);
		Assert.NotNull (GameObject.Find ("helicopter 2"));
		Fire (1);
		Assert.Null (GameObject.Find ("helicopter 2"));
		Assert.Equal (1, Count ("blast(Clone)"));
	}

	[Fact]
	public void Friend_aims_and_fires_then_crouches ()
	{
		Do ("Start_btn", "loadLevel1", "wait 3");
		var friend = GameObject.Find ("friend");
		Assert.True (friend.animation.IsPlaying ("Fire_standing"));
		// (0, 0, 10) - (40, 0, 0) = (-40, 0, 10): the friend faces soldier 1's spot.
		Assert.True (Vector3.Distance (friend.transform.forward, new Vector3 (-40, 0, 10).normalized) < 0.01f);
		Do ("wait 5.5");
		Assert.True (friend.animation.IsPlaying ("MG_FromStand_toSquat_A"));
		Do ("wait 1");
		Assert.False (friend.animation.IsPlaying ("MG_FromStand_toSquat_A"));
	}

	[Fact]
	public void Rotors_spin_billboard_faces_the_camera_and_the_truck_sounds ()
	{
		Do ("Start_btn", "loadLevel1");
		var rotor = GameObject.Find ("rotor").transform;
		var tail = GameObject.Find ("tail rotor").transform;
		Quaternion rotorBefore = rotor.rotation, tailBefore = tail.rotation;
		var truck = GameObject.Find ("truck").GetComponent<AudioSource> ();
		Do ("wait 4");
		Assert.NotEqual (rotorBefore, rotor.rotation);
		Assert.NotEqual (tailBefore, tail.rotation);
		// Seen from the billboard at (5, 0, 20), the camera at the origin lies along (-5, 0, -20).
		Assert.True (Vector3.Distance (GameObject.Find ("billboard").transform.forward, new Vector3 (-5, 0, -20).normalized) < 0.01f);
		Assert.Null (truck.lastShot);
		Do ("wait 1.5");
		// The engine clip first plays between 4 and 5.5 s after load, and not again within the
		// next 0.4 s.
		Assert.Equal ("engine", truck.lastShot.name);
		truck.lastShot = null;
		Do ("wait 0.4");
		Assert.Null (truck.lastShot);
	}

	[Fact]
	public void Each_level_shows_its_target_deals_its_damage_and_completes_at_the_target ()
	{
		for (int n = 1; n <= 10; n++) {
			int target = Game.targets[n - 1];
			Game.Boot ();
			// loadLevelN works straight from the menu because Do calls a public method on any
			// active script, whether or not its panel is shown.
			Assert.Equal ("scene 1: hud{0 /" + target + " health 372} pauseBtn fireBtn", Do ("loadLevel" + n));
			Do ("wait 2.5");
			Assert.Equal (372 - (target - 2) * damage[n - 1], UiController.HealthbrWidth);
			// Shots take the nearest soldier first, so target - 1 shots leave one standing and the
			// level does not complete; the last shot brings kills up to the target.
			Fire (target - 1);
			Assert.DoesNotContain ("levelComplete", Do ("wait 2"));
			Fire (1);
			Assert.Equal ("scene 1: levelComplete", Do ("wait 1.6"));
			// Stage n + 1 is saved after levels 1 to 9; after level 10 the key reads 0, the value
			// it has after Boot's DeleteAll.
			Assert.Equal (n < 10 ? n + 1 : 0, PlayerPrefs.GetInt ("unloackLevelStage"));
		}
	}

	[Fact]
	public void A_level_outside_1_to_10_spawns_nothing_until_a_valid_one_is_set ()
	{
		UiController.checkLevel = instantiate_Level.checkLevel = 11;
		Engine.Load (1);
		// The target label stays empty for level 11, and Show drops empty texts, so the HUD reads
		// "0 health 372" with no "/t".
		Assert.Equal ("scene 1: hud{0 health 372} pauseBtn fireBtn", Do ("wait 1"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("polo"));
		instantiate_Level.checkLevel = 3;
		// Two frames after checkLevel becomes 3, the 10 soldiers of level 3 (targets[2]) are in
		// the scene.
		Do ("wait 0", "wait 0");
		Assert.Equal (10, GameObject.FindGameObjectsWithTag ("polo").Length);
	}

	[Fact]
	public void Completion_and_failure_timers_wait_while_the_game_is_frozen ()
	{
		KillAllOfLevel1 ();
		// Running 1.4 s after the resume still shows no popup, because the 5 s spent paused do not
		// count.
		Assert.DoesNotContain ("levelComplete", Do ("pausGeame", "wait 5", "resume", "wait 1.4"));
		Assert.Equal ("scene 1: levelComplete", Do ("wait 0.1"));

		Do ("restar");
		PlayUntilHealthIsGone ();
		// In the same way, 2 + 1.8 s of running frames stay short of the 4 s failure delay, and
		// 0.2 s more reaches it.
		Assert.DoesNotContain ("levelFailed", Do ("wait 2", "pausGeame", "wait 10", "resume", "wait 1.8"));
		Assert.Contains ("levelFailed", Do ("wait 0.2"));
	}
}

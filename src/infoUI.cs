/*
 * Controls the main menu. It toggles the menu, level-select, quit and sound panels, and each frame
 * reads PlayerPrefs for the mute flag and the unlocked stage. Each loadLevelN method writes the
 * chosen level into UiController.checkLevel, instantiate_Level.checkLevel and
 * enemy_controller.level_check, then loads scene 1. The UiController scene returns here by loading
 * scene 0.
 */
using UnityEngine;

public class infoUI : MonoBehaviour
{
	public GameObject menu;
	public GameObject info;
	public GameObject levelSelection;
	public GameObject[] spriteLevel;
	public GameObject[] unLockSprite;
	public GameObject loadingScreen;
	public AudioClip clickSound;
	public GameObject soundSetting;
	public GameObject Quit;
	public GameObject speaker;
	public GameObject mute;
	public GameObject SOUNDsETTING;
	// Use this for initialization
	void Start ()
	{
		
		loadingScreen.SetActive(false);
		menu.SetActive (true);
		levelSelection.SetActive (false);
		// Resets the global time scale, which the gameplay scene leaves at 0 when the player
		// returns to the menu.
		Time.timeScale=1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The "audio" value 1 means muted, as SoundOff writes it; SoundOn writes 0, the value
		// read when nothing is saved.
		if(PlayerPrefs.GetInt("audio")==1)
		{AudioListener.volume=0;}
		else
		{AudioListener.volume=1;}
		
		for (int i = 0; i < spriteLevel.Length; i++) 
		{
			// Entry i shows its unLockSprite once the saved stage is greater than i + 1. Example:
			// with a stage of 4, entries 0 to 2 show unLockSprite and the rest show spriteLevel.
			// With nothing saved (0), all entries show spriteLevel. unLockSprite needs at least as
			// many entries as spriteLevel.
			spriteLevel[i].SetActive(PlayerPrefs.GetInt("unloackLevelStage") > i + 1 ? false : true);
			unLockSprite[i].SetActive(PlayerPrefs.GetInt("unloackLevelStage") > i + 1 ? true : false);
		}
				// The Escape key, which is also the Android back button, opens the quit
				// confirmation panel.
				if(Input.GetKeyDown(KeyCode.Escape))
				{
						quit();
				}
	}
	public void Start_btn ()
	{
				Quit.SetActive(false);
				soundSetting.SetActive(false);
				menu.SetActive (false);
				levelSelection.SetActive (true);
				audio.PlayOneShot (clickSound);
	}
	/// <summary>
	/// The confirmation handler for the quit panel.
	/// </summary>
	public void yes()
	{
				Application.Quit();
		}
		public void no()

		{

				// Declining the quit returns to the main menu panel.
				moveToMenu ();
				}
	public void moreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=GalmelixGames&hl=en");
	}
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.galmelix.sniper.rescue.mission&hl=en");
	}
	
	
	public void SoundOn()
	{
		PlayerPrefs.SetInt("audio", 0);
		speaker.SetActive(true);
		mute.SetActive(false);
	}
	public void SoundOff()
	{
		// Update reads this on the next frame and sets the listener volume to 0.
		PlayerPrefs.SetInt("audio", 1);
		mute.SetActive(true);
		speaker.SetActive(false);
	}
	public void quit()
	{
				Quit.SetActive(true);
				soundSetting.SetActive(false);
				menu.SetActive (false);
				levelSelection.SetActive (false);
				audio.PlayOneShot (clickSound);
	}
	public void moveToMenu()
	{
				Quit.SetActive(false);
				// This activates SOUNDsETTING, while the other handlers hide soundSetting.
				SOUNDsETTING.SetActive(true);
				menu.SetActive (true);
				levelSelection.SetActive (false);
				audio.PlayOneShot (clickSound);
	}
	public void loadLevel1()
	{
		Quit.SetActive(false);
		// All three statics must be set before the gameplay scene starts. UiController uses
		// checkLevel for the kill target, and enemy_controller uses level_check for damage per
		// hit.
		enemy_controller.level_check=1;
		soundSetting.SetActive(false);
		loadingScreen.SetActive(true);
			levelSelection.SetActive(false);
				UiController.checkLevel = 1;
				instantiate_Level.checkLevel = 1;
			Application.LoadLevel(1);
	}
	public void loadLevel2()
	{
		Quit.SetActive(false);
		soundSetting.SetActive(false);
		levelSelection.SetActive(false);
		loadingScreen.SetActive(true);
				UiController.checkLevel = 2;
				instantiate_Level.checkLevel = 2;
		Application.LoadLevel(1);
		// Here level_check is set after the LoadLevel call. The value is static either way.
		enemy_controller.level_check=2;
	}
	public void loadLevel3()
	{
		Quit.SetActive(false);
		soundSetting.SetActive(false);
		loadingScreen.SetActive(true);
		levelSelection.SetActive(false);
				UiController.checkLevel = 3;
				instantiate_Level.checkLevel = 3;
				Application.LoadLevel (1);
		enemy_controller.level_check=3;
	}

	public void loadLevel4()
	{
				Quit.SetActive(false);
				soundSetting.SetActive(false);
				loadingScreen.SetActive(true);
				levelSelection.SetActive(false);
				UiController.checkLevel = 4;
				instantiate_Level.checkLevel = 4;
				Application.LoadLevel (1);
				enemy_controller.level_check=4;
	}
	public void loadLevel5()
	{
				Quit.SetActive(false);
				soundSetting.SetActive(false);
				loadingScreen.SetActive(true);
				levelSelection.SetActive(false);
				UiController.checkLevel = 5;
				instantiate_Level.checkLevel = 5;
				Application.LoadLevel (1);
				enemy_controller.level_check=5;
	}

	public void loadLevel6()
	{
				Quit.SetActive(false);
				soundSetting.SetActive(false);
				loadingScreen.SetActive(true);
				levelSelection.SetActive(false);
				UiController.checkLevel = 6;
				instantiate_Level.checkLevel = 6;
				Application.LoadLevel (1);
				enemy_controller.level_check=6;
	}
	public void loadLevel7()
	{
				Quit.SetActive(false);
				soundSetting.SetActive(false);
				loadingScreen.SetActive(true);
				levelSelection.SetActive(false);
				UiController.checkLevel = 7;
				instantiate_Level.checkLevel = 7;
				Application.LoadLevel (1);
				enemy_controller.level_check=7;
	}
	public void loadLevel8()
	{
				Quit.SetActive(false);
				soundSetting.SetActive(false);
				loadingScreen.SetActive(true);
				levelSelection.SetActive(false);
				UiController.checkLevel = 8;
				instantiate_Level.checkLevel = 8;
				Application.LoadLevel (1);
				enemy_controller.level_check=8;
	}
	public void loadLevel9()
	{
				Quit.SetActive(false);
				soundSetting.SetActive(false);
				loadingScreen.SetActive(true);
				levelSelection.SetActive(false);
				UiController.checkLevel = 9;
				instantiate_Level.checkLevel = 9;
				Application.LoadLevel (1);
				enemy_controller.level_check=9;
	}
	/// <summary>
	/// The last level. UiController saves no further unlock stage on completing it, and nextLevel
	/// replays it.
	/// </summary>
	public void loadLevel10()
	{
				Quit.SetActive(false);
				soundSetting.SetActive(false);
				loadingScreen.SetActive(true);
				levelSelection.SetActive(false);
				UiController.checkLevel = 10;
				instantiate_Level.checkLevel = 10;
				Application.LoadLevel (1);
				enemy_controller.level_check=10;
	}
	
}

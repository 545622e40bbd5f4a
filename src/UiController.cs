/*
 * Runs the in-level HUD and flow through static fields that other scripts write: HealthbrWidth
 * drives the health bar, totalDied the kill count, and checkLevel picks a kill target of 5, 7, 10,
 * 12, 15, 17, 19, 20, 21 or 22 for levels 1 to 10. Update checks both endings each frame. Health
 * below 1 switches cameras and starts the failure coroutine, which shows the fail panel after 4 s.
 * Reaching the kill target saves unlock progress and starts the completion coroutine, which shows
 * its panel after 1.5 s. Both coroutines and the pause set Time.timeScale to 0. The remaining
 * public methods are button handlers that reload scene 0 or scene 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
public class UiController : MonoBehaviour
{
	public UISprite Health_br;
	/// <summary>
	/// Static, so damage scripts can subtract from it directly. Start resets it to 372 each time
	/// the scene loads, and Update copies it into the bar's width every frame.
	/// </summary>
	public static int HealthbrWidth;
	public GameObject PausePopup;
	public GameObject levelComplete;
	public GameObject gameFailed;
	/// <summary>
	/// Static, so it keeps its value across scene loads. infoUI.loadLevelN and nextLevel set it. A
	/// value outside 1 to 10 matches no branch, which leaves no target label, no completion and no
	/// restart.
	/// </summary>
	public static int checkLevel;
	/// <summary>
	/// Kill count compared against the level's target. Start resets it to 0 on every scene load.
	/// </summary>
	public static int totalDied;
	public UILabel deathcounter;
	public UILabel deathcounter1;
	
	public GameObject pauseBtn ;
	public GameObject loadingScreen;
	public GameObject hphide;
	public GameObject Playerhide;
	public GameObject Playercam;
	public GameObject truckcam;
	public UILabel totalenemy;
	public UILabel totalenemy2;
	/// <summary>
	/// Found by tag in Start. It may be null, so it is checked before use.
	/// </summary>
	GameObject myTruck;
	/// <summary>
	/// Runs before any Start, so the ads service is initialized before pausGeame can show an ad. On
	/// unsupported platforms it only logs.
	/// </summary>
	private void Awake(){
		if (Advertisement.isSupported) {
						Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
				} else {
						Debug.Log ("Platform not supported");
				}
	}
	// Use this for initialization
	void Start () {
		// 372 is full health. At level 1, each hit from enemy_controller subtracts 2, so 186 hits
		// empty the bar.
		HealthbrWidth=372;
		Screen.showCursor=true;
		gameFailed.SetActive(false);
		PausePopup.SetActive(false);
		levelComplete.SetActive(false);
		totalDied=0;
		Health_br.width = HealthbrWidth;
		// Required because the win, fail and pause paths leave the global Time.timeScale at 0, and
		// that value outlives a scene load.
		Time.timeScale=1;
		pauseBtn.SetActive(true);

		// Keeps the screen on during play.
		Screen.sleepTimeout= SleepTimeout.NeverSleep;
		loadingScreen.SetActive(false);
		myTruck=GameObject.FindGameObjectWithTag("truck");
	}
	
	// Update is called once per frame
	void Update () {
		if (checkLevel == 1) {
			// Together with deathcounter this reads as kills out of target, for example "3" and
			// "/5". The numbers must match the thresholds further down.
			totalenemy.text="/5";
		}
		else if(checkLevel==2)
		{totalenemy.text="/7";}
		
		else if(checkLevel==3)
		{totalenemy.text="/10";}
		
		else if(checkLevel==4)
		{totalenemy.text="/12";}
		
		else if(checkLevel==5)
		{totalenemy.text="/15";}
		
		else if(checkLevel==6)
		{totalenemy.text="/17";}
		
		else if(checkLevel==7)
		{totalenemy.text="/19";}
		
		else if(checkLevel==8)
		{totalenemy.text="/20";}
		
		else if(checkLevel==9)
		{totalenemy.text="/21";}
		
		else if(checkLevel==10)
		{totalenemy.text="/22";}


		// HealthbrWidth can go below zero, because hits subtract 2 to 10 at a time.
		Health_br.width = HealthbrWidth;
		deathcounter.text = "" + totalDied;
		// Any value of 0 or less counts as dead.
		if (HealthbrWidth < 1) {
						if (myTruck!=null) {
							myTruck.GetComponent<smokeope>().isCheckBlast=true;
						}
			// Switches from the player camera to the truck camera for the 4 s before the fail
			// panel appears.
			Playercam.SetActive(false);
			truckcam.SetActive(true);
			StartCoroutine(timer_LevelFaield());
				}
				
		// Kill targets per level; the unlock stage saved to PlayerPrefs is raised to one above the
		// current level, never lowered, and is read by infoUI to show unlocked buttons. Like the
		// failure check, this restarts the coroutine every frame once the target is met.
		if (checkLevel == 1) {
						if (totalDied >= 5) {
								// Example: finishing level 3 with a saved stage of 2 writes 4.
								// With a saved stage of 7 it keeps 7.
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 2));
								StartCoroutine (timer_LevelComplete ());
						}
				} else if (checkLevel == 2) {
						if (totalDied >= 7) {
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 3));
								StartCoroutine (timer_LevelComplete ());
						}
				} else if (checkLevel == 3) {
						if (totalDied >= 10) {
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 4));
								StartCoroutine (timer_LevelComplete ());
						}
				} else if (checkLevel == 4) {
						if (totalDied >= 12) {
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 5));
								StartCoroutine (timer_LevelComplete ());
						}
				} else if (checkLevel == 5) {
						if (totalDied >= 15) {
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 6));
								StartCoroutine (timer_LevelComplete ());
						}

				} else if (checkLevel == 6) {
						if (totalDied >= 17) {
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 7));
								StartCoroutine (timer_LevelComplete ());
						}

				} else if (checkLevel == 7) {
						if (totalDied >= 19) {
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 8));
								StartCoroutine (timer_LevelComplete ());
						}
				} else if (checkLevel == 8) {
						if (totalDied >= 20) {
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 9));
								StartCoroutine (timer_LevelComplete ());
						}
				} else if (checkLevel == 9) {
						if (totalDied >= 21) {
								PlayerPrefs.SetInt ("unloackLevelStage", Mathf.Max (PlayerPrefs.GetInt ("unloackLevelStage"), 10));
								StartCoroutine (timer_LevelComplete ());
						}
				} else if (checkLevel == 10) {
						// Level 10 is the last level, so no further stage is saved.
						if (totalDied >= 22) {
								StartCoroutine (timer_LevelComplete ());
						}
				}
	
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so the 1.5 s delay only advances while Time.timeScale is
	/// above 0.
	/// </summary>
	IEnumerator timer_LevelComplete()
	{
		yield return new WaitForSeconds(1.5f);
		hphide.SetActive(false);
		levelComplete.SetActive(true);
		pauseBtn.SetActive(false);
		// This freezes gameplay under the panel. restar, or the next scene's Start, sets the time
		// scale back to 1.
		Time.timeScale=0;
		Playerhide.SetActive(false);
	}
	/// <summary>
	/// Fills the fail panel's labels with the level target and the kills reached before the delay,
	/// then shows the panel and freezes time.
	/// </summary>
	IEnumerator timer_LevelFaield()
	{

		if (checkLevel == 1) {
						totalenemy2.text="5";
				} 
		else if(checkLevel==2)
		{totalenemy2.text="7";}
		
		else if(checkLevel==3)
		{totalenemy2.text="10";}
		
		else if(checkLevel==4)
		{totalenemy2.text="12";}
		
		else if(checkLevel==5)
		{totalenemy2.text="15";}
		
		else if(checkLevel==6)
		{totalenemy2.text="17";}
		
		else if(checkLevel==7)
		{totalenemy2.text="19";}
		
		else if(checkLevel==8)
		{totalenemy2.text="20";}
		
		else if(checkLevel==9)
		{totalenemy2.text="21";}
		
		else if(checkLevel==10)
		{totalenemy2.text="22";}
		// The count is captured here, before the 4 s wait.
		deathcounter1.text = "" + totalDied;
		yield return new WaitForSeconds(4f);
		gameFailed.SetActive(true);
		hphide.SetActive(false);
		Playerhide.SetActive(false);
		pauseBtn.SetActive(false);
		Time.timeScale=0;
	}
	/// <summary>
	/// Shows an ad with the default placement; the callback only logs the result. The pause popup
	/// opens and time stops without waiting for the ad.
	/// </summary>
	public void pausGeame()
	{
		             ShowOptions options = new ShowOptions ();
		             options.resultCallback = result => {
			               Debug.Log (result.ToString ());
		             };
		             Advertisement.Show (null, options);
		PausePopup.SetActive(true);
		Time.timeScale=0;
	}
	public void resume()
	{
		PausePopup.SetActive(false);
		// This is the only handler that unfreezes time without reloading.
		Time.timeScale=1;
	}
	public void more()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=GalmelixGames&hl=en");
	}
	public void rateus()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.galmelix.sniper.rescue.mission&hl=en");
	}
	/// <summary>
	/// Does not reset Time.timeScale. infoUI.Start in scene 0 sets it back to 1.
	/// </summary>
	public void menue()
	{
		levelComplete.SetActive(false);
		gameFailed.SetActive(false);
		loadingScreen.SetActive(true);
		Application.LoadLevel(0);
	}
	/// <summary>
	/// Moves checkLevel, instantiate_Level.checkLevel and enemy_controller.level_check on by one,
	/// capped at 10, then reloads gameplay scene 1.
	/// </summary>
	public void nextLevel()
	{
        // The interstitial ad is started and shown before the scene change below.
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.show("default");
		// Levels 1 to 9 each advance by one, and level 10 reloads level 10. The time scale stays
		// at 0 here, and the reloaded scene's Start sets it to 1.
		if (checkLevel == 1) {
						checkLevel = 2;
						levelComplete.SetActive(false);
						instantiate_Level.checkLevel = 2;
						loadingScreen.SetActive(true);
						Application.LoadLevel (1);
				}
				else if (checkLevel == 2) {
			checkLevel=3;
			levelComplete.SetActive(false);
			instantiate_Level.checkLevel = 3;
			loadingScreen.SetActive(true);
			Application.LoadLevel (1);
				}
				else if (checkLevel == 3) {
				checkLevel=4;
				levelComplete.SetActive(false);
				instantiate_Level.checkLevel = 4;
				loadingScreen.SetActive(true);
				Application.LoadLevel (1);
		}
		else if (checkLevel == 4) {
				checkLevel=5;
				levelComplete.SetActive(false);
				instantiate_Level.checkLevel = 5;
				loadingScreen.SetActive(true);
				Application.LoadLevel (1);
		}
		
		else if (checkLevel == 5) {
				checkLevel=6;
				levelComplete.SetActive(false);
				instantiate_Level.checkLevel = 6;
				loadingScreen.SetActive(true);
				Application.LoadLevel (1);
		}
		else if (checkLevel == 6) {
				checkLevel=7;
				levelComplete.SetActive(false);
				instantiate_Level.checkLevel = 7;
				loadingScreen.SetActive(true);
				Application.LoadLevel (1);
		}
		else if (checkLevel == 7) {
				checkLevel=8;
				levelComplete.SetActive(false);
				instantiate_Level.checkLevel = 8;
				loadingScreen.SetActive(true);
				Application.LoadLevel (1);
		}
		else if (checkLevel == 8) {
				checkLevel=9;
				levelComplete.SetActive(false);
				instantiate_Level.checkLevel = 9;
				loadingScreen.SetActive(true);
				Application.LoadLevel (1);
		}
		else if (checkLevel == 9) {
				checkLevel=10;
				levelComplete.SetActive(false);
				instantiate_Level.checkLevel = 10;
				loadingScreen.SetActive(true);
				Application.LoadLevel (1);
		}
		else if (checkLevel == 10) {
				checkLevel=10;
				levelComplete.SetActive(false);
				instantiate_Level.checkLevel = 10;
				loadingScreen.SetActive(true);
				Application.LoadLevel (1);
		}
		// Runs even when checkLevel is outside 1 to 10, copying that value into level_check. The
		// value is static, so the reloaded scene reads it.
		enemy_controller.level_check = checkLevel;
	}


	/// <summary>
	/// Reloads scene 1 at the current level, and sets the time scale to 1 so gameplay runs after a
	/// pause or an ending.
	/// </summary>
	public void restar(){
				if (checkLevel == 1) {
						levelComplete.SetActive (false);
						loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 1;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;
				} else if (checkLevel == 2) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 2;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;
				} else if (checkLevel == 3) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 3;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;
				} else if (checkLevel == 4) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 4;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;
				}
				else if (checkLevel == 5) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 5;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;
				}
				else if (checkLevel == 6) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 6;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;				}
				else if (checkLevel == 7) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 7;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;				}
				else if (checkLevel == 8) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 8;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;				}
				else if (checkLevel == 9) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 9;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;
				}
				else if (checkLevel == 10) {
						levelComplete.SetActive (false);
			loadingScreen.SetActive(true);
						instantiate_Level.checkLevel = 10;
						Application.LoadLevel (1);
						gameFailed.SetActive (false);
						PausePopup.SetActive (false);
						Time.timeScale = 1;
				}

	}


}

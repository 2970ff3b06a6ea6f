/*
 * Runs one timed level. Awake spawns the terrain prefab, Start resets state and applies the saved
 * music volume, and once isGameStarted is set Update counts the timer down and calls ShowGameOver
 * when it reaches zero. The public ShowGameComplete and ShowGameOver each hide the controls and
 * set isGameComplete, then run an Invoke chain: two seconds to the wait image, two more to an
 * interstitial ad, then 0.4 seconds to the result dialog, which sets Time.timeScale to 0.
 * Progress, cash and the ad counters are kept in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using ChartboostSDK;
using AssemblyCSharp;

public class GamePlayScript : MonoBehaviour {
	public GameObject timebar;
	public float totalTime;
	float currentTime;
	/// <summary>
	/// Set by ObjectiveDialogScript when its OK button is pressed; the countdown waits for it.
	/// </summary>
	public static bool isGameStarted;
	bool isGameComplete;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public GameObject objectiveDialogue;
	public GameObject pauseDialogue;
	public GameObject[] GameButtons;
	public Text objecttiveText;
	public Text reward;
	public Text timetext;
	public GameObject waitImg;
	private int MusicControl;
	private GameObject Sound;
	private AudioSource audio;
	public GameObject HeadLight;

	void Awake(){
		Instantiate(Resources.Load("BUS_terrin_01",typeof(GameObject)));
		// Caches a Chartboost interstitial so the later showInterstitial calls can have one ready.
		Chartboost.cacheInterstitial (CBLocation.GameScreen);
	}

	// Use this for initialization
	void Start () {
		HeadLight = GameObject.Find ("Headlight");
		// GameObject.Find skips inactive objects, so the headlight is looked up before it is
		// switched off.
		HeadLight.SetActive (false);
		HideGameButtons();
		GameConstant.counter = 0;
		isGameStarted = false;
		isGameComplete = false;
		GameCompleteDialog.SetActive (false);
		GameFailDialog.SetActive (false);
		pauseDialogue.SetActive (false);
		timetext.text = (totalTime + "");
		currentTime = totalTime;
		Sound = GameObject.Find("gp");
		audio = Sound.GetComponent<AudioSource> ();
		MusicControl = 1;
		// Uses the same MusicControl pref as the settings screen: 1 is full volume, 2 is silent.
		int MusicController = PlayerPrefs.GetInt ("MusicControl",1);
		if (MusicController == 1) {
			audio.volume = 1;
		} else if (MusicController == 2) {
			audio.volume = 0;
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Time.deltaTime can carry currentTime slightly below zero on the last frame;
		// ToMinuteSeconds then shows 0 : 00.
		if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused) {
			currentTime -= Time.deltaTime;
			timetext.text = ToMinuteSeconds(currentTime);
		}
		// ShowGameComplete also sets isGameComplete, so a completed level never turns into a
		// failure, and game over fires only once.
		if (isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused) {
			isGameComplete = true;
			ShowGameOver();
		}
	}

	/// <summary>
	/// Truncates rather than rounds: 125.7 gives 2 minutes and 5 seconds, shown as 2 : 05.
	/// </summary>
	string ToMinuteSeconds(float time) {
		int minutes = (int)(time / 60);
		int seconds = (int)(time % 60);

		if (seconds < 10) {
			return minutes + " : 0" + seconds;
		}
		return minutes + " : " + seconds;
	}

	public void ShowGameComplete(){
		GameObject.Find ("CompleteImage").GetComponent<Image> ().enabled = true;
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("gp").GetComponent<AudioSource> ().Stop ();
		// Only finishing the highest unlocked level unlocks the next one: with totalLevels 3,
		// finishing level 3 saves 4, while replaying level 2 saves nothing.
		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		if (currentLevel == totalLevels) {
			totalLevels++;
			PlayerPrefs.SetInt ("totalLevels",totalLevels);
		}
		isGameComplete = true;
		HideGameButtons ();

		// The reward depends on the scene name, from 1000 for Level1 up to 3000 for Level9 and
		// Level10; other names award nothing.
		if (Application.loadedLevelName.Equals ("Level1")) {
			AddCash (1000);
		} else if (Application.loadedLevelName.Equals ("Level2")) {
			AddCash (1500);
		} else if (Application.loadedLevelName.Equals ("Level3")) {
			AddCash (2000);
		} else if (Application.loadedLevelName.Equals ("Level4")) {
			AddCash (2000);
		} else if (Application.loadedLevelName.Equals ("Level5")) {
			AddCash (2000);
		} else if (Application.loadedLevelName.Equals ("Level6")) {
			AddCash (2000);
		} else if (Application.loadedLevelName.Equals ("Level7")) {
			AddCash (2000);
		} else if (Application.loadedLevelName.Equals ("Level8")) {
			AddCash (2500);
		} else if (Application.loadedLevelName.Equals ("Level9")) {
			AddCash (3000);
		} else if (Application.loadedLevelName.Equals ("Level10")) {
			AddCash (3000);
		}

		// Invoke runs on scaled time, so this chain only advances while Time.timeScale is above 0.
		Invoke ("Wait_Img_FunComp", 2f); 
	}

	void Wait_Img_FunComp(){
		waitImg.SetActive (true);
		Invoke ("ShowAdGameComplete", 2f);
	}

	void ShowAdGameComplete(){
		// Even counts show the Google Mobile Ads interstitial and odd counts show Chartboost; the
		// failure path keeps its own AdCallCV counter with the order reversed.
		int call = PlayerPrefs.GetInt ("AdCallVC", 0);
		if (call % 2 == 0) {
			print ("Call to Admob Ad");
			FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		} else {
			print ("Call to chartboost ad");

			Chartboost.showInterstitial (CBLocation.GameScreen);
		}
		call += 1;
		PlayerPrefs.SetInt ("AdCallVC", call);
		GameObject.Find ("CompleteImage").GetComponent<Image> ().enabled = false;
		Invoke ("GameComplete_Dialouge", 0.4f);
	}

	void GameComplete_Dialouge(){
		waitImg.SetActive (false);
		GameCompleteDialog.SetActive (true);
		// Stays at 0 until something sets it back, as PauseMenuScript's restart and home buttons
		// and LevelSelectionScript's Start do.
		Time.timeScale = 0;
	}
		
	void AddCash(int cashWin) {
		// Defaults to 0 if never saved; the reward label shows this level's amount, not the new
		// total.
		int usercash = PlayerPrefs.GetInt("UserCash");
		reward.text = (cashWin + "");
		usercash += cashWin;
		PlayerPrefs.SetInt("UserCash",usercash);
	}

	public void HideGameButtons(){
		foreach (GameObject butt in GameButtons) {
			butt.SetActive(false);
		}
	}

	/// <summary>
	/// Enables every button, then hides some by SteeringControls: 1 hides index 2, 2 hides 0 and 1,
	/// and 3 hides 0 to 2, so GameButtons needs at least three entries.
	/// </summary>
	public void ShowGameButtons() {
		foreach (GameObject butt in GameButtons) {
			butt.SetActive(true);
		}
		int GameController = PlayerPrefs.GetInt ("SteeringControls", 1);
		if (GameController == 1) {
			GameButtons [2].SetActive (false);
		} else if (GameController == 2) {
			GameButtons [1].SetActive (false);
			GameButtons [0].SetActive (false);
		} else if (GameController == 3) {
			GameButtons [1].SetActive (false);
			GameButtons [0].SetActive (false);
			GameButtons [2].SetActive (false);
		}
	}

	public void ShowGameOver() {
		GameObject.Find ("FailImage").GetComponent<Image> ().enabled = true;
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("gp").GetComponent<AudioSource> ().Stop ();
		isGameComplete = true;
		HideGameButtons();
		FinalPositionScript.complt = false;
		Invoke ("Wait_Img_Fun", 2f);
	}

	void Wait_Img_Fun(){
		waitImg.SetActive (true);
		Invoke ("ShowAdGameOver", 2f);

	}
	void ShowAdGameOver(){
		int call = PlayerPrefs.GetInt ("AdCallCV", 0);
		if (call % 2 == 0) {
			print ("Call to chartboost ad");
			Chartboost.showInterstitial (CBLocation.GameScreen);
		
		} 
		else 
		{
			print ("Call to Admob Ad");
			FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		}
		call += 1;
		PlayerPrefs.SetInt ("AdCallCV", call);
		GameObject.Find ("FailImage").GetComponent<Image> ().enabled = false;
		Invoke ("GameOVER_Dialouge", 0.4f);
	}


	void GameOVER_Dialouge() {
		waitImg.SetActive (false);
		GameFailDialog.SetActive (true);
		Time.timeScale = 0;
	}

	public void pauseButtonClicked(){
		Time.timeScale = 0;
		// Time stops before the ad is shown; a ready Unity Ads video is preferred, otherwise the
		// Google Mobile Ads interstitial is shown.
		if (Advertisement.IsReady ()) {
		
			Advertisement.Show ();
			
		} else {
			FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
		pauseDialogue.SetActive(true);
	}
	
	public void TurnHeadLightOn() {
		if (HeadLight.activeInHierarchy) {
			HeadLight.SetActive(false);
		} else {
			HeadLight.SetActive(true);
		}
	}
}

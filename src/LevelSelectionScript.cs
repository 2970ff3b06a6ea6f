/*
 * Unlocks level buttons from the saved totalLevels count. On a pick, it stores the one-based
 * level, waits 1.5 seconds, shows an interstitial and loads that level's scene 0.4 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using AssemblyCSharp;

public class LevelSelectionScript : MonoBehaviour {
	public GameObject[] locks;
	int currentLevel;
	public GameObject PleaseWait;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		int totalLevel = PlayerPrefs.GetInt ("totalLevels",1);
		// Locks all ten first, then unlocks the first totalLevels; with totalLevels 3, indices 0
		// to 2 open.
		for (int i = 0; i < 10; i++) {
			locks[i].SetActive(true);
		}
		for (int i = 0; i < totalLevel && i < locks.Length; i++) {
			 locks[i].SetActive(false);
		}
	}

	public void LevelButtonClicked(int level) {
		// level is zero-based from the button; the saved and loaded number is one higher.
		PlayerPrefs.SetInt("CurrentLevel",level + 1);
		currentLevel = level + 1;
		PleaseWait.SetActive(true);

		Invoke ("showad", 1.5f);
	}

	void showad(){
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();

		Invoke ("LoadLevel", 0.4f);
	}

	public void BackButtonClicked() {
		if (Advertisement.IsReady ()) {
		
			Advertisement.Show ();
		
		} 
		Application.LoadLevel("Bus Selection");
	}

	void LoadLevel(){
		PleaseWait.SetActive (false);
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;

		Application.LoadLevel("Level" + currentLevel);
	}
}

/*
 * Drives the main menu. Start initialises Unity Ads, hides the rate and exit dialogs and counts
 * visits; Escape opens the exit dialog with an ad; the buttons move on to bus selection, open
 * store pages or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using ChartboostSDK;
using AssemblyCSharp;
public class MainMenuScript : MonoBehaviour {
	private GameObject rateDialogue;
	private GameObject exitDialogue;
	// Use this for initialization
	void Awake () {
	}

	void Start () {
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
		// ShowRateDialog starts at 1 and is bumped before the check, so the rate dialog appears on
		// visits 2, 5, 8 and so on until AlreadyRated is set.
		int rateDialog_ShowCount = PlayerPrefs.GetInt ("ShowRateDialog", 1);
		int rated = PlayerPrefs.GetInt ("AlreadyRated");
		rateDialog_ShowCount += 1;
		PlayerPrefs.SetInt ("ShowRateDialog", rateDialog_ShowCount);
		// Both dialogs are found while still active, since GameObject.Find skips inactive objects,
		// and are hidden straight after.
		rateDialogue = GameObject.Find ("RateUsDialogue");
		rateDialogue.SetActive (false);
		exitDialogue = GameObject.Find ("ExitDialogue");
		
		exitDialogue.SetActive (false);

		if (rated == 0 && (rateDialog_ShowCount % 3 == 0)) {
			
			ShowRateDialogue ();
		}
	}

	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			showExitDialogue();
		}
	}

	public void PlayButtonClicked() {
		Application.LoadLevel("Bus Selection");
	}

	public void RateButtonClicked(){
		// Marks the game as rated before showing the dialog, so the automatic prompt in Start
		// stops.
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		ShowRateDialogue ();
	}

	public void MoreButtonClicked() {
		Application.OpenURL("market://search?q=pub:Example Publisher");

	}


	void showExitDialogue() {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else {
			FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		}
		exitDialogue.SetActive(true);
	}

	void HideExitDialogue() {
		exitDialogue.SetActive(false);
	}

	void ShowRateDialogue() {
		rateDialogue.SetActive (true);
	}

	void HideRateDialogue() {
		rateDialogue.SetActive (false);
	}

	public void likeItClicked() {
		rateDialogue.SetActive (false);
		Application.OpenURL("market://details?id=com.example.heavy.mountain.bus.simulator");
	}

	public void LaterButtonClicked() {
		rateDialogue.SetActive (false);
	}
	public void yesButtonCliekd(){
		Application.Quit();
	}
	public void noButtonClicked(){
		exitDialogue.SetActive(false);
	}
}

/*
 * Runs the in-level pause dialog and the steering choice. The static isGamePaused flag is what
 * stops GamePlayScript's countdown. The SteeringControls pref (1 buttons, 2 steering wheel, 3
 * tilt) is read again by GamePlayScript.ShowGameButtons and by the settings screen.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {
	public static bool isGamePaused;
	public GameObject buttonschecked;
	public GameObject Tiltchecked;
	public GameObject steeringchecked;
	public GameObject steering;
	public GameObject LeftButton;
	public GameObject RightButton;
	int busNo;
	public GameObject tiltControl;
	public GameObject BtnControl;

	void Start () {
		// Shows the checkmark for the saved mode; only tilt also turns its control object on here,
		// while the button and wheel objects keep their scene state. Values outside 1 to 3 leave
		// every checkmark as it is in the scene.
		int selectedButton = PlayerPrefs.GetInt ("SteeringControls", 1);
		if (selectedButton == 1) {
			Tiltchecked.SetActive (false);
			steeringchecked.SetActive (false);
			buttonschecked.SetActive (true);
		}
		if (selectedButton == 2) {
			
			Tiltchecked.SetActive (false);
			steeringchecked.SetActive (true);
			buttonschecked.SetActive (false);
		}
		if (selectedButton == 3) {
				
			Tiltchecked.SetActive (true);
			steeringchecked.SetActive (false);
			buttonschecked.SetActive (false);
			tiltControl.SetActive (true);
		}
		PlayerPrefs.GetInt ("SteeringControls", 1);
		busNo = PlayerPrefs.GetInt ("SelectedBus", 1);
		isGamePaused = false;
	}
	
	public void ShowPauseDailog() {
		gameObject.SetActive (true);
		Time.timeScale = 0;
	}
	
	public void HidePauseDialog() {
		gameObject.SetActive(false);
		Time.timeScale = 1;
	}
	
	public void PauseButtonClicked() {
		// The flag, not only timeScale, holds GamePlayScript's countdown and its game-over check.
		isGamePaused = true;
		ShowPauseDailog ();
		Time.timeScale = 0;
	}
	
	public void ResumeButtonClicked() {
		Time.timeScale = 1;
		isGamePaused = false;
		HidePauseDialog ();
	}
	
	public void RestartButtonClicked() {
		// Time.timeScale is global and survives the scene load, so it is reset to 1 first; the
		// static flag is cleared as well.
		isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void HomeButtonClicked() {
		isGamePaused = false;
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}

	public void ButtonsOptionClicked() {
		// Each option saves its mode and swaps which control objects and checkmarks are visible;
		// the other two options do the same with 3 for tilt and 2 for the wheel.
		PlayerPrefs.SetInt ("SteeringControls", 1);
		buttonschecked.SetActive (true);
		Tiltchecked.SetActive (false);
		BtnControl.SetActive (true);
		LeftButton.SetActive (true);
		RightButton.SetActive (true);
		tiltControl.SetActive (false);
		steeringchecked.SetActive (false);
		steering.SetActive (false);
	}

	public void TiltOptionClicked() {
		PlayerPrefs.SetInt ("SteeringControls", 3);
		buttonschecked.SetActive (false);
		Tiltchecked.SetActive (true);
		BtnControl.SetActive (false);
		tiltControl.SetActive (true);
		steeringchecked.SetActive (false);
		steering.SetActive (false);
	}

	public void  SteeringOptionClicked() {
		PlayerPrefs.SetInt ("SteeringControls", 2);
		buttonschecked.SetActive (false);
		Tiltchecked.SetActive (false);
		steeringchecked.SetActive (true);
		steering.SetActive (true);
		BtnControl.SetActive (false);
		tiltControl.SetActive (false);
	}
}

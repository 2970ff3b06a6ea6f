/*
 * Holds the level at Time.timeScale 0 from Start until OK. The OK button shows the controls, sets
 * GamePlayScript.isGameStarted to start the countdown and restores time.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	AudioSource sound;

	void Start () {
		Time.timeScale = 0;
	}
	
	public void ShowObjectiveDialog() {
		gameObject.SetActive (true);
	}

	public void HideObjectiveDialog() {
		gameObject.SetActive (false);
	}

	public void OkButtonClicked() {
		FindObjectOfType<GamePlayScript> ().ShowGameButtons ();
		GamePlayScript.isGameStarted = true;
		Time.timeScale = 1f;
		HideObjectiveDialog ();
	}
}

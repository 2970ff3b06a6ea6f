using UnityEngine;

/// <summary>
/// The bus in view of MoveCamera is the one chosen.
/// </summary>
public class BusSelectionScript : MonoBehaviour {
	public void SelectButtonClicked() {
		PlayerPrefs.SetInt ("SelectedBus", MoveCamera.busInView);
		Application.LoadLevel ("Level Selection");
	}
}

using UnityEngine;

/// <summary>
/// The level's finish: the bus entering it completes the level once.
/// </summary>
public class FinalPositionScript : MonoBehaviour {
	public static bool complt;

	void Start () {
		// Static, so a completion from the last level is cleared here.
		complt = false;
	}

	void OnTriggerEnter(Collider other) {
		if (!complt) {
			complt = true;
			FindObjectOfType<GamePlayScript> ().ShowGameComplete ();
		}
	}
}

/*
 * Turns the object about y in 60-degree steps with iTween's spring easing. The angle is negated,
 * so each clockwise call adds 60 to currentAngle and targets y = -currentAngle: from 0, one call
 * targets -60.
 */
using UnityEngine;

public class PatchControllerScript : MonoBehaviour {
	int currentAngle;
	bool right;
	// Use this for initialization
	void Start () {
		currentAngle = 0;
		right = false;
	}

	// Update is called once per frame
	void Update () {
		currentAngle += 60;
		iTween.MoveTo(gameObject, iTween.Hash("y", -currentAngle, "easeType", "spring", "loopType", "none"));
	}

	public void RotateClockWise() {
		currentAngle += 60;

		iTween.RotateTo(gameObject, iTween.Hash("y", -currentAngle, "easeType", "spring", "loopType", "none"));
	}

	public void RotateAntiClockWise() {
		currentAngle -= 60;
		iTween.RotateTo(gameObject, iTween.Hash("y", -currentAngle, "easeType", "spring", "loopType", "none"));
	}
}

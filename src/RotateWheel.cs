using UnityEngine;

/// <summary>
/// Copies the wheel's local rotation onto this object every frame, so the two always match.
/// </summary>
public class RotateWheel : MonoBehaviour {
	public Transform wheel;
	Vector3 rot;
	Vector3 rotx;
	int a;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.localRotation = wheel.localRotation;
	}
}

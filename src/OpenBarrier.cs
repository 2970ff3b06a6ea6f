/*
 * Enabling both gate animators starts their animations, and three seconds later the train's audio
 * source is disabled.
 */
using UnityEngine;


public class OpenBarrier : MonoBehaviour {
	public Animator phatak1,phatak2;
	public AudioSource trainSound;
	void Start () {
	
	}
	void Update () {
	
	}
	public void openGates() {
		phatak1.enabled=true;
		phatak2.enabled=true;
		Invoke("disableTrain",3f);
	}
	void disableTrain(){
		trainSound.enabled = false;
	}
}

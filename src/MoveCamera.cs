/*
 * Moves the attached camera toward a viewpoint beside whichever marker busInView selects, easing
 * every frame and keeping it aimed at that marker; the arrow methods only change the index, and
 * Update does the moving.
 */
using UnityEngine;

/// <summary>
/// Browses six camera positions, one per marker; busInView runs 1 to 6 and wraps both ways.
/// </summary>
public class MoveCamera : MonoBehaviour
{
	public Transform startMarker;
	public Transform endMarker1;
	public Transform endMarker2;
	public Transform endMarker3;
	public Transform endMarker4;
	public Transform endMarker5;
	public float speed;
	float startTime;
    float journeyLength;
	private Transform target;
	/// <summary>
	/// Static and reset to 1 in Start, so each load of the scene begins at the first marker.
	/// </summary>
	public static int busInView;

	bool ismove;

	void Start()
	{
		busInView = 1;

		ismove = true;

	}

	/// <summary>
	/// Steps forward and wraps 6 to 1; the camera follows on later frames.
	/// </summary>
	public void RightBtnmoveclick(){

		if (busInView!=6) {
			busInView++;
		}
		else {
			busInView=1;}


	}
	
	public void LeftBtnmoveclick(){
		
		if (busInView!=1) {
			busInView--;
		}
		else {
			busInView=6;}
		
	}

	
	void Update()
	{

		// Each frame, x and z are set to Mathf.SmoothStep(current, marker plus offset, speed),
		// which covers a fixed share of the remaining gap. With speed 0.1 the smoothed factor is
		// 0.1 × 0.1 × (3 − 0.2) = 0.028, or 2.8 percent per frame, an easing that depends on frame
		// rate. Height is fixed at 4 here and at 3 for the other markers.
		if (busInView==1 && busInView !=6) {
			transform.position = new Vector3(Mathf.SmoothStep (transform.position.x, startMarker.position.x+5 ,speed),4,Mathf.SmoothStep (transform.position.z, startMarker.position.z+9 ,speed));
			transform.LookAt(startMarker);
			print (busInView);
		}
		else if (busInView==2 && busInView !=6) {
			transform.position = new Vector3(Mathf.SmoothStep (transform.position.x, endMarker1.position.x+13 ,speed),3,Mathf.SmoothStep (transform.position.z, endMarker1.position.z+5 ,speed));
			transform.LookAt(endMarker1.transform);
			print (busInView);
		
		}
		else if (busInView==3 && busInView !=6) {
			transform.position = new Vector3(Mathf.SmoothStep (transform.position.x, endMarker2.position.x-2 ,speed),3,Mathf.SmoothStep (transform.position.z, endMarker2.position.z-12 ,speed));
			transform.LookAt(endMarker2.transform);
			print (busInView);
		
		}
		else if (busInView==4 && busInView !=6) {
			transform.position = new Vector3(Mathf.SmoothStep (transform.position.x, endMarker3.position.x+8.5f ,speed),3,Mathf.SmoothStep (transform.position.z, endMarker3.position.z-3 ,speed));
			transform.LookAt(endMarker3.transform);
			print (busInView);
		
		}
		else if (busInView==5 && busInView !=6) {
			transform.position = new Vector3(Mathf.SmoothStep (transform.position.x, endMarker4.position.x+7 ,speed),3,Mathf.SmoothStep (transform.position.z, endMarker4.position.z-7 ,speed));
			transform.LookAt(endMarker4.transform);
			print (busInView);
		
		}
		else if (busInView==6) {
			transform.position = new Vector3(Mathf.SmoothStep (transform.position.x, endMarker5.position.x-10 ,speed),3,Mathf.SmoothStep (transform.position.z, endMarker5.position.z+4 ,speed));
			transform.LookAt(endMarker5.transform);
			print (busInView);
		}
		
	}
}

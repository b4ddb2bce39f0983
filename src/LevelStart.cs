/*
 * Shows the MD object when the level starts. When a click's ray from cam hits LSB, MD is hidden
 * and Loading is shown. The levelStart coroutine then turns on the car's RadarSystem, shows the
 * timer and cash objects, enables the pause button's collider and the camera's TimeController, and
 * mutes the camera's AudioSource.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {
	public GameObject MD;
	public GameObject LSB;
	public GameObject Loading;
	public GameObject cartiltcontroll;
	public GameObject timegame;
	public GameObject cash;

	public GameObject gas;		
	public GameObject brake;
	public GameObject handbrake;
	public GameObject kkmh;
	public GameObject rpm;
	public GameObject right;
	public GameObject left;
	public GameObject carcontrol;
	public GameObject joystick;	

	public GameObject character;
	public GameObject car;
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	// Use this for initialization
	void Start () {
		MD.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {	
		ray = cam.ScreenPointToRay (Input.mousePosition);		
		 	
		if (Input.GetMouseButtonDown (0)) {
						if (Physics.Raycast (ray, out hit)) {
								if (hit.collider.gameObject == LSB)
										{
										MD.SetActive (false);
										Loading.SetActive(true);
					// The string must match the levelStart method name.
					StartCoroutine("levelStart");
				}
						}
		}
	}

	IEnumerator levelStart()
	{
		yield return new WaitForSeconds (0.1F);
		car.GetComponent<RadarSystem>().enabled = true;
		Loading.SetActive(false);
		timegame.SetActive(true);
		cash.SetActive(true);
		// This requires an object tagged "pause" with a BoxCollider. Otherwise the lookup or the
		// GetComponent call fails.
		GameObject.FindGameObjectWithTag ("pause").GetComponent<BoxCollider> ().enabled = true;
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = true;
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().volume = 0;	
	}
}

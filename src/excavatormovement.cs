/*
 * Runs one dig cycle each time the on-screen joystick sprite is pressed; the press is found by a
 * ray from hcamera through the mouse. A press flips status, swaps the sprite, plays "Take 001" and
 * counts the pick. Update then swings excavatorbody out in growing yaw steps and back in shrinking
 * ones. SwitchVehicle waits for the animation to finish, then either allows another pick or, once
 * enough picks are counted, hides the joystick and calls VehicleController.ChangeCar.
 */
using UnityEngine;
using System.Collections;


public class excavatormovement : MonoBehaviour {

	public GameObject dumperArrow;
	bool status;
	bool isjoystickup;
	RaycastHit hit;
	RaycastHit hit2;
	public Camera hcamera;
	Ray ray;
	public GameObject excavatorinsand;
	public GameObject sandindumper;
	public GameObject excavatorbody;
	public GameObject joystick;
	public GameObject sandpar;
	float yamount=0f;
	public Sprite  joyForward,joyReverse;
	
	public GameObject fillAgainTextMesh;
	Vector3 fillAgainTextMeshPos;
	public int howManyTimesPick;
	int Counter;
	/// <summary>
	/// Picks needed, indexed by loaded scene number, so that number must stay within 0–17; scenes
	/// 0–2 get 0 and the rest get 1.
	/// </summary>
	private int[] pictimeCal = {0,0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1}; 
	bool dumped=false;
	bool isJoyStickPressed;
	
	void Start () {
		
		if(sandpar)
			sandpar.SetActive (false);

		howManyTimesPick = pictimeCal[Application.loadedLevel];
		fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
		yamount=0f;
		isjoystickup=true;
		dumped=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (status) {
			if(yamount<=0.7f){
				excavatorinsand.SetActive(true);
				// Each frame adds 0.005 to the yaw step and rotates by it, so the swing speeds up.
				// Since the idle pass leaves yamount at about -0.005, it passes 0.69 after about
				// 140 frames, when the body has turned roughly 48.6 degrees.
				yamount=yamount+0.005f;
				if(yamount>0.69)
				{
					// The first pick adds no sand; from the second pick on, height grows by 0.5 at
					// most once per pick.
					if(Counter>1 && !dumped)
					{
						sandindumper.transform.localScale = new Vector3(sandindumper.transform.localScale.x,sandindumper.transform.localScale.y+0.5f,sandindumper.transform.localScale.z);
						dumped=true;
					}
					
					Debug.Log(yamount);
					status=false;
					excavatorinsand.SetActive(false);
					sandindumper.SetActive(true);
				}
				
				excavatorbody.transform.Rotate (0,yamount,0);
			}
		}
		// This also runs in the frame where status turns false, replaying the same steps in
		// reverse, so the body ends near its start angle.
		if (!status) {
			if(yamount>=0.0f){
				excavatorbody.transform.Rotate (0,-yamount,0);
				yamount=yamount-0.005f;
			}
		}
		
		ray = hcamera.ScreenPointToRay (Input.mousePosition);
		
		if (Physics.Raycast(ray,out hit)) {
			
			if(Input.GetMouseButtonDown (0)){
				// isJoyStickPressed blocks further presses until SwitchVehicle clears it after the
				// animation's length.
				if(hit.collider.gameObject==joystick  && ! isJoyStickPressed)
				{
					fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
					fillAgainTextMesh.SetActive(false);
					
					Debug.Log("new "+hit.collider.gameObject.name);
					status=!status;
					hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
					isjoystickup = !isjoystickup;
					isJoyStickPressed = true;
					GetComponent<Animation>().Play ("Take 001");
					
					Counter ++;
					StartCoroutine ("SwitchVehicle",GetComponent<Animation>()["Take 001"].length);		 
				}
			}
		}
	}
	
	IEnumerator SwitchVehicle(float t)
	{
		yield return new WaitForSeconds(t);
		
		isJoyStickPressed = false;
		joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
		// Exact match, so the handover happens on the pick that reaches howManyTimesPick.
		if(Counter==howManyTimesPick)
		{
			dumperArrow.SetActive(true);
			joystick.SetActive(false);
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
			Debug.Log("Car Change");
			dumped =true;
		}
		else{
			fillAgainTextMesh.SetActive(true);
			dumped = false;
		}

		
	}
	
}

/*
 * Runs the scripted stages of a driving level from trigger volumes the vehicle enters, choosing
 * the action by the entered object's name. Car stages swap which vehicle is active and point the
 * RCCCarCamera and the GameDialogs on the MainCamera-tagged object at it. Bus stages snap the
 * vehicle onto a stop marker, freeze it, hide the driving UI and start passengers walking, then
 * start a coroutine that after a delay adds to passangerCounter and either gives control back or
 * shows success. Update watches that shared counter to reveal the second set of stops. Coroutines
 * are started by string name, so renaming one means updating every StartCoroutine string.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Must sit on the driven vehicle's object, because OnTriggerEnter and the coroutines read its own
/// Rigidbody and RadarSystem through transform.GetComponent.
/// </summary>
public class CarLoading : MonoBehaviour {

	/// <summary>
	/// truckLife and truckDes are switched on when des3Cube hands control to the truck, and
	/// truckDes is switched off again at des5Cube.
	/// </summary>
	public GameObject truckDes, truckLife;
	public GameObject slope1, slope2,carDes1,carDes2,carDes3,carDes4, heightcube1, heightcube2;
	public GameObject carCam;
	public GameObject dummyTruck, dummyCar1, dummyCar2;
	/// <summary>
	/// The camera and GameDialogs are handed these in order: Car1 until des1Cube, then Car2 until
	/// des3Cube, then finalTruck.
	/// </summary>
	public GameObject finalTruck, Car1, Car2;
	public GameObject passanger1, passanger2, passanger3, passanger4, passanger5, passanger6, finalDes;
	/// <summary>
	/// The gas, brake, handbrake, left and right buttons are hidden by disabling their Image
	/// component rather than the object, while cartiltControlls is toggled with SetActive.
	/// </summary>
	public GameObject carControlls, cartiltControlls, gas, brake,handbrake,right,left;
	/// <summary>
	/// Stop markers whose position and rotation the vehicle is snapped to on parking; the parents
	/// of pCube4 to pCube6 are switched on by Update once the first round of pickups is done.
	/// </summary>
	public GameObject pCube1, pCube2, pCube3, pCube4, pCube5, pCube6;
	public GameObject path1, path2, path3;
	public int camCounter;
	/// <summary>
	/// Static, so it is shared by every instance and keeps its value across scene loads; Start sets
	/// it back to 1 for that reason.
	/// </summary>
	public static int carCounter = 1;

	/// <summary>
	/// Guards the one-time reveal in Update. The coroutines take a bool parameter with the same
	/// name, which shadows this field inside them and does not change it.
	/// </summary>
	bool picked = false;
	/// <summary>
	/// Counts passengers collected in the current round; Update resets it to 0 after the first
	/// round, and the second-round coroutines compare it against 3 to decide on success.
	/// </summary>
	public int passangerCounter = 0;
	void Start () {
		picked = false;
		passangerCounter = 0;
		carCounter = 1;
	}
	void Update () {
		// Example for the bus: busParking adds 2 and busParking2 adds 1, giving 3, so this block
		// runs once, zeroes the counter and reveals stops four to six. busParking3 then adds 2 and
		// busParking4 adds 1, and that coroutine sees 3 and shows success, while picked being true
		// keeps this block from running again.
		if (passangerCounter >= 3 && !picked) {
			picked = true;
			passangerCounter = 0;
			pCube4.transform.parent.gameObject.SetActive(true);
			pCube5.transform.parent.gameObject.SetActive(true);
			pCube6.transform.parent.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Each named branch first deactivates the entered trigger object, so it fires only once per
	/// pass. The stages use separate if blocks, so a name is tested against every group, and within
	/// stage 1 and stage 2 the names form else-if chains.
	/// </summary>
	void OnTriggerEnter(Collider col){

		//STAGE 1............CAR
		if (col.GetComponent<Collider> ().name == "bridgeWater") {
			// Entering the object named bridgeWater starts the failure dialog after its 0.5 second
			// wait, and it is not deactivated, so entering it again starts the dialog again.
			StartCoroutine ("showFailedDailog");
		}
		// heightCube sets the camera height to 1 and enables heightcube2; heightCube2 sets it to 2
		// and enables heightcube1. Each volume turns itself off and the other on, so repeated
		// passes alternate between the two heights.
		if (col.GetComponent<Collider> ().name == "heightCube") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			heightcube2.SetActive (true);
			carCam.GetComponent<RCCCarCamera> ().height = 1f;
		} else if (col.GetComponent<Collider> ().name == "heightCube2") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			heightcube1.SetActive (true);
			carCam.GetComponent<RCCCarCamera> ().height = 2f;

		}


		//STAGE 2............CAR
		if (col.GetComponent<Collider> ().name == "des1Cube") {

			col.GetComponent<Collider> ().gameObject.SetActive (false);
			// Freezes the physics of the object this script is on while control moves to Car2.
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			slope1.SetActive (false);
			slope2.SetActive (true);
			Car1.SetActive (false);
			Car2.SetActive (true);
			// The camera target, its Rigidbody and the dialog's car are changed together so that
			// following and the dialogs refer to the same vehicle.
			carCam.GetComponent<RCCCarCamera> ().playerCar = Car2.transform;
			carCam.GetComponent<RCCCarCamera> ().playerRigid = Car2.GetComponent<Rigidbody> ();
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().car = Car2;
			dummyCar1.SetActive (true);
			carDes1.SetActive (false);
			carDes3.SetActive (true);


		} else if (col.GetComponent<Collider> ().name == "des2Cube") {
			// des2Cube and des4Cube only switch themselves off and change nothing else.
			col.GetComponent<Collider> ().gameObject.SetActive (false);



		} else if (col.GetComponent<Collider> ().name == "des3Cube") {
			
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			Car2.SetActive (false);
			truckLife.SetActive(true);
			finalTruck.SetActive (true);
			// The truck is followed from farther away and higher up (distance 16, height 7.5) than
			// the cars.
			carCam.GetComponent<RCCCarCamera> ().distance = 16;
			carCam.GetComponent<RCCCarCamera> ().height = 7.5f;
			carCam.GetComponent<RCCCarCamera> ().playerCar = finalTruck.transform;
			carCam.GetComponent<RCCCarCamera> ().playerRigid = finalTruck.GetComponent<Rigidbody> ();
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().car = finalTruck;
			dummyTruck.SetActive (false);
			truckDes.SetActive (true);

		} else if (col.GetComponent<Collider> ().name == "des4Cube") {

			col.GetComponent<Collider> ().gameObject.SetActive (false);

		} else if (col.GetComponent<Collider> ().name == "des5Cube") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			truckDes.SetActive(false);
			// des5Cube ends the truck stage: the destination marker goes away and success is shown
			// after 0.5 seconds.
			StartCoroutine ("showSuccessDailog");

		}


		//STAGE 3..........SCHOOL BUS
		if (col.GetComponent<Collider> ().name == "Parking") {

			// Parking, Parking2 and Parking3 are the first-round stops, each collecting one
			// passenger through delay, delay2 or delay3 with false.
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			// Snapping to the marker's pose lines the bus up with the walking passenger before the
			// kinematic freeze holds it there.
			transform.position = pCube1.transform.position;
			transform.rotation = pCube1.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			passanger1.GetComponent<Animation> ().CrossFade ("walk");
			passanger1.GetComponent<CharterScript> ().enabled = true;
			// false selects the first-round branch, which hides passanger1 after the wait and
			// always gives control back.
			StartCoroutine ("delay", false);
		}
		if (col.GetComponent<Collider> ().name == "Parking2") {
			
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube2.transform.position;
			transform.rotation = pCube2.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger2.GetComponent<Animation> ().CrossFade ("walk");
			passanger2.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("delay2",false);
		}
		if (col.GetComponent<Collider> ().name == "Parking3") {
			
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube3.transform.position;
			transform.rotation = pCube3.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger3.GetComponent<Animation> ().CrossFade ("walk");
			passanger3.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("delay3",false);
		}
		if (col.GetComponent<Collider> ().name == "Parking4") {
			
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube4.transform.position;
			transform.rotation = pCube4.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			// The second-round passenger object is switched on before it is animated and its
			// CharterScript is enabled.
			passanger4.SetActive (true);
			passanger4.GetComponent<Animation> ().CrossFade ("walk");
			passanger4.GetComponent<CharterScript> ().enabled = true;
			// The same coroutine with true works on passanger4 instead, leaves it idle and
			// visible, and shows success if this pickup brings the count to 3.
			StartCoroutine ("delay",true);
		}
		if (col.GetComponent<Collider> ().name == "Parking5") {
			
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube5.transform.position;
			transform.rotation = pCube5.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger5.SetActive (true);
			passanger5.GetComponent<Animation> ().CrossFade ("walk");
			passanger5.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("delay2",true);
		}
		if (col.GetComponent<Collider> ().name == "Parking6") {
			
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube6.transform.position;
			transform.rotation = pCube6.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger6.SetActive (true);
			passanger6.GetComponent<Animation> ().CrossFade ("walk");
			passanger6.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("delay3",true);
		}
		// The bus route collects passanger1 and passanger2 at one stop, so busDelay adds 2 to the
		// counter instead of 1.
		if (col.GetComponent<Collider> ().name == "busParking") {
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube1.transform.position;
			transform.rotation = pCube1.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			passanger1.GetComponent<Animation> ().CrossFade ("walk");
			passanger1.GetComponent<CharterScript> ().enabled = true;
			passanger2.GetComponent<Animation> ().CrossFade ("walk");
			passanger2.GetComponent<CharterScript> ().enabled = true;
			// busDelay with false hides both boarding passengers after 3.5 seconds and gives
			// control back.
			StartCoroutine ("busDelay",false);
		}
		if (col.GetComponent<Collider> ().name == "busParking2") {

			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube3.transform.position;
			transform.rotation = pCube3.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger3.GetComponent<Animation> ().CrossFade ("walk");
			passanger3.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("busDelay2",false);
		}
		if (col.GetComponent<Collider> ().name == "busParking3") {
			
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube4.transform.position;
			transform.rotation = pCube4.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			passanger4.SetActive (true);
			passanger4.GetComponent<Animation> ().CrossFade ("walk");
			passanger4.GetComponent<CharterScript> ().enabled = true;
			passanger5.SetActive (true);
			passanger5.GetComponent<Animation> ().CrossFade ("walk");
			passanger5.GetComponent<CharterScript> ().enabled = true;
			// Second-round bus stop for passanger4 and passanger5; busDelay with true adds 2 and
			// checks for success.
			StartCoroutine ("busDelay",true);
		}
		if (col.GetComponent<Collider> ().name == "busParking4") {
			
			col.GetComponent<Collider> ().gameObject.SetActive (false);
			transform.GetComponent<Rigidbody> ().isKinematic = true;
			gas.GetComponent<Image> ().enabled = false;
			brake.GetComponent<Image> ().enabled = false;
			handbrake.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			cartiltControlls.SetActive (false);
			transform.position = pCube6.transform.position;
			transform.rotation = pCube6.transform.rotation;
			transform.GetComponent<RadarSystem> ().enabled = false;
			passanger6.SetActive (true);
			passanger6.GetComponent<Animation> ().CrossFade ("walk");
			passanger6.GetComponent<CharterScript> ().enabled = true;
			StartCoroutine ("busDelay2",true);
		}
	}
	/// <summary>
	/// Waits 3.5 seconds while the passengers walk. With false it restores physics, radar and UI,
	/// hides passanger1 and passanger2 and adds 2. With true it adds 2, stops passanger4 and
	/// passanger5 walking and sets them to idle, then either shows success or restores control.
	/// </summary>
	IEnumerator busDelay(bool picked){
		if (!picked) {
			yield return new WaitForSeconds (3.5f);
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			passanger1.SetActive (false);
			passanger2.SetActive (false);
			// The counter is raised only after the wait, so Update cannot reveal the next stops
			// before this pickup has finished.
			passangerCounter = passangerCounter + 2;
		} else {
			yield return new WaitForSeconds (3.5f);
			passangerCounter = passangerCounter + 2;
			passanger4.GetComponent<Animation> ().Stop ("walk");
			passanger4.GetComponent<CharterScript> ().enabled = false;
			passanger4.GetComponent<Animation> ().CrossFade ("idle");
			passanger5.GetComponent<Animation> ().Stop ("walk");
			passanger5.GetComponent<CharterScript> ().enabled = false;
			passanger5.GetComponent<Animation> ().CrossFade ("idle");

			// Example: the counter is 0 after Update's reset, so busDelay(true) raises it to 2,
			// this check fails and control returns; busDelay2(true) later raises it to 3 and shows
			// success, leaving the bus frozen.
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Handles the single-passenger bus stops in the same way as busDelay, using passanger3 for the
	/// first round and passanger6 for the second, and adding 1 per pickup.
	/// </summary>
	IEnumerator busDelay2(bool picked){
		if (!picked) {
			yield return new WaitForSeconds (3.5f);
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			passanger3.SetActive (false);
			passangerCounter++;
		} else {
			yield return new WaitForSeconds (3.5f);
			passangerCounter++;
			passanger6.GetComponent<Animation> ().Stop ("walk");
			passanger6.GetComponent<CharterScript> ().enabled = false;
			passanger6.GetComponent<Animation> ().CrossFade ("idle");
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Car-route pickup for the first or fourth passenger. The walk animation is cross-faded again
	/// at the start, and the 3.5 second wait lets the passenger finish walking before the counter
	/// and controls change.
	/// </summary>
	IEnumerator delay(bool picked){
		if (!picked) {
			passanger1.GetComponent<Animation> ().CrossFade ("walk");
			yield return new WaitForSeconds (3.5f);
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			// First-round passengers are switched off after boarding, while second-round ones stay
			// visible in idle.
			passanger1.SetActive (false);
			passangerCounter++;
		} else {
			passanger4.GetComponent<Animation> ().CrossFade ("walk");
			yield return new WaitForSeconds (3.5f);
			passangerCounter++;
			passanger4.GetComponent<Animation> ().Stop ("walk");
			passanger4.GetComponent<CharterScript> ().enabled = false;
			passanger4.GetComponent<Animation> ().CrossFade ("idle");
			// With three single pickups in the second round, only the one that brings the counter
			// to 3 shows success; the earlier ones hand control back.
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}			
		}
	}
	/// <summary>
	/// Same as delay but for passanger2 and passanger5. The first-round wait here is 3.3 seconds,
	/// while every other wait in these coroutines is 3.5.
	/// </summary>
	IEnumerator delay2(bool picked){
		if (!picked) {
			passanger2.GetComponent<Animation> ().CrossFade ("walk");
			yield return new WaitForSeconds (3.3f);
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			passanger2.SetActive (false);
			passangerCounter++;
		} else {
			passanger5.GetComponent<Animation> ().CrossFade ("walk");
			yield return new WaitForSeconds (3.5f);
			passangerCounter++;
			passanger5.GetComponent<Animation> ().Stop ("walk");
			passanger5.GetComponent<CharterScript> ().enabled = false;
			passanger5.GetComponent<Animation> ().CrossFade ("idle");
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Same as delay but for passanger3 and passanger6, each adding 1 to the counter.
	/// </summary>
	IEnumerator delay3(bool picked){
		if (!picked) {
			passanger3.GetComponent<Animation> ().CrossFade ("walk");
			yield return new WaitForSeconds (3.5f);
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.GetComponent<RadarSystem> ().enabled = true;
			gas.GetComponent<Image> ().enabled = true;
			brake.GetComponent<Image> ().enabled = true;
			handbrake.GetComponent<Image> ().enabled = true;
			left.GetComponent<Image> ().enabled = true;
			right.GetComponent<Image> ().enabled = true;
			cartiltControlls.SetActive (true);
			passanger3.SetActive (false);
			passangerCounter++;
		} else {
			passanger6.GetComponent<Animation> ().CrossFade ("walk");
			yield return new WaitForSeconds (3.5f);
			passangerCounter++;
			passanger6.GetComponent<Animation> ().Stop ("walk");
			passanger6.GetComponent<CharterScript> ().enabled = false;
			passanger6.GetComponent<Animation> ().CrossFade ("idle");
			if (passangerCounter >= 3) {
				StartCoroutine ("showSuccessDailog");
			} else {
				transform.GetComponent<Rigidbody> ().isKinematic = false;
				transform.GetComponent<RadarSystem> ().enabled = true;
				gas.GetComponent<Image> ().enabled = true;
				brake.GetComponent<Image> ().enabled = true;
				handbrake.GetComponent<Image> ().enabled = true;
				left.GetComponent<Image> ().enabled = true;
				right.GetComponent<Image> ().enabled = true;
				cartiltControlls.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Success and failure wait 0.5 seconds and then look up GameDialogs on the object tagged
	/// MainCamera each time, so that object must carry the component when the dialog fires.
	/// </summary>
	IEnumerator showSuccessDailog(){
		yield return new WaitForSeconds (0.5f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
	IEnumerator showFailedDailog(){
		yield return new WaitForSeconds (0.5f);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
	}
}

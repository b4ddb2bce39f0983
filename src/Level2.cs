/*
 * Turns on the driving buttons and the rpm display at start. When the vehicle's trigger enters the
 * object named "truckDesCube", that cube is deactivated, the rigidbody is made kinematic, the same
 * controls are hidden, and after two seconds the success dialog on the MainCamera object opens.
 */
using UnityEngine;
using System.Collections;

public class Level2 : MonoBehaviour
{
		public GameObject gas;
		public GameObject brake;
		public GameObject right;
		public GameObject left;
		public GameObject rpm;
		public GameObject handbrake;
		public bool pauseSetting = false;

		void Start ()
		{
				gas.GetComponent<UnityEngine.UI.Image> ().enabled = true;
				brake.GetComponent<UnityEngine.UI.Image> ().enabled = true;
		handbrake.GetComponent<UnityEngine.UI.Image> ().enabled = true;
				right.GetComponent<UnityEngine.UI.Image> ().enabled = true;
				left.GetComponent<UnityEngine.UI.Image> ().enabled = true;
				rpm.SetActive (true);
		}

		void Update ()
		{
		}

		void OnTriggerEnter (Collider col)
		{

		if ((col.GetComponent<Collider> ().name) == "truckDesCube") {
						// Deactivating the cube stops it from firing this trigger again.
						col.GetComponent<Collider> ().gameObject.SetActive (false);		
						transform.GetComponent<Rigidbody> ().isKinematic = true;
						gas.GetComponent<UnityEngine.UI.Image> ().enabled = false;
						brake.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				handbrake.GetComponent<UnityEngine.UI.Image> ().enabled = false;
						right.GetComponent<UnityEngine.UI.Image> ().enabled = false;
						left.GetComponent<UnityEngine.UI.Image> ().enabled = false;
						rpm.SetActive (false);
						// The string must match the coroutine's method name exactly, or nothing
						// runs.
						StartCoroutine ("showSuccessDailog");
			

				}

		}

		IEnumerator showSuccessDailog ()
		{					
				// WaitForSeconds counts scaled time, so the wait only passes while Time.timeScale
				// is above zero.
				yield return new WaitForSeconds (2);
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		}
}

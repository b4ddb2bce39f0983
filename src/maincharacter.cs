/*
 * Switches the scene from walking to driving, or to the delivery ending, when the character's
 * trigger touches a named collider. Touching "Cubecollidecar" hides the walking character and
 * joystick, then brings up the car camera, the seated character and the driving controls. Touching
 * "Parkingpizadelivery2" stops the walk and shows the pizza lady. After a delay it pauses the game
 * and opens the success dialog.
 */
using UnityEngine;
using System.Collections;

public class maincharacter : MonoBehaviour
{
		/// <summary>
		/// Static flag, set to 1 once the car is entered; Start resets it to 0.
		/// </summary>
		public static int count=0;
		public GameObject arrowmen;
		public GameObject pizzalady;
		public GameObject menupizaaheading;
		public GameObject canvas;
		public GameObject carcamera;
		public GameObject joystick;
		public GameObject arrowcar;
		public GameObject character;
		public GameObject charactersit;
		public GameObject gas;
		public GameObject brake;
		public GameObject handbrake;
		public GameObject kkmh;
		public GameObject rpm;
		public GameObject right;
		public GameObject left;
		public GameObject carcontrol;
		
		// Use this for initialization
		void Start ()
		{
		count = 0;
				
				
		}
		
		// Update is called once per frame
		void Update ()
		{
		}
		
		void OnTriggerEnter (Collider col)
		{
				if (col.GetComponent<Collider> ().name == "Cubecollidecar") {
			count = 1;
					// Turning off the touched object's BoxCollider keeps this switch from firing
					// again.
					col.GetComponent<Collider> ().transform.GetComponent<BoxCollider> ().enabled = false;	

			canvas.SetActive (true);
			carcamera.SetActive (true);
			joystick.SetActive (false);
			charactersit.SetActive (true);
			arrowcar.SetActive (true);
			gas.GetComponent<UnityEngine.UI.Image>().enabled = true;
			brake.GetComponent<UnityEngine.UI.Image>().enabled = true;
			handbrake.GetComponent<UnityEngine.UI.Image>().enabled = true;
			right.GetComponent<UnityEngine.UI.Image>().enabled = true;
			left.GetComponent<UnityEngine.UI.Image>().enabled = true;
			kkmh.SetActive(true);
			rpm.SetActive(true);
			carcontrol.SetActive (true);
			character.SetActive (false);

		}
				if (col.GetComponent<Collider> ().name == "Parkingpizadelivery2") {
			
			joystick.SetActive (false);
			arrowmen.SetActive(false);
			transform.GetComponent<Animation> ().CrossFade ("idle");
				
									UnityEngine.GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("targetrank3");
									pizzalady.SetActive (true);
						StartCoroutine("lvlcomplete2");
		}
		}

		IEnumerator lvlcomplete(){
					menupizaaheading.SetActive(false);
					yield return new WaitForSeconds (3.0f);
					Time.timeScale = 0;
					GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
			}

		IEnumerator lvlcomplete2(){
			// WaitForSeconds counts scaled time, so timeScale is zeroed only after the wait;
			// zeroing it first would stall the coroutine.
			yield return new WaitForSeconds (10.2f);
			Time.timeScale = 0;
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		}

}

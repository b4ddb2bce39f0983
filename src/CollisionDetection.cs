/*
 * Reacts to hits reported by this object's CharacterController. Touching an object named
 * "destination" adds 100 to the saved "myCash" total, freezes time, hides the controls object and
 * opens the success dialog, guarded so that it happens once. Touching anything tagged "fail" does
 * the same without pay and opens the failed dialog instead. Both dialogs are reached through the
 * GameDialogs component on the object tagged MainCamera.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	public GameObject controls;
	public GameObject playerCube;
	public GameObject[] cashAnim;
	public TextMesh tmCash;

	/// <summary>
	/// Static flags outlive a scene reload, so Start resets them to false for each new level.
	/// </summary>
	static bool isCashPaid = false;
	static bool val2 = false;


	// Use this for initialization
	void Start () {
		isCashPaid = false;
		val2 = false;
		playerCube.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnControllerColliderHit (ControllerColliderHit hit){
		Debug.Log (hit.collider.name);
		if (hit.collider.name == "destination") {
			
			Debug.Log(hit.collider.name);
			// isCashPaid makes repeated contacts with the destination pay the 100 cash only once.
			if(isCashPaid == false)
			{
			// GetInt returns 0 when the key is missing, so the first payout stores 100.
			PlayerPrefs.SetInt ("myCash", PlayerPrefs.GetInt ("myCash") + 100);
			tmCash.text = PlayerPrefs.GetInt("myCash").ToString();
			isCashPaid = true;					
			
			Time.timeScale =0;
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
				controls.SetActive(false);
			}			
		}

		// Unlike the destination branch, this has no guard, so every contact with a "fail" object
		// calls Dia_Failed again.
		if (hit.collider.tag == "fail") {				
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
			Time.timeScale =0;
			controls.SetActive(false);
		}

	}

}

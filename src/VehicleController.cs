/*
 * ChangeCar hands driving to the dumper. It disables CarController and Rotation on every exc entry
 * whose index differs from the saved "choice" preference, then makes the dumper's rigidbody
 * non-kinematic and enables and resets its controller.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour {

	public GameObject excavator1;
	public GameObject excavator2;
	public GameObject dumper;
	public GameObject[] exc;

	// Use this for initialization
	void Start () {
		ActiveExc ();

		GetComponent<AudioListener>().enabled = true;
	}

	public void ActiveExc () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void ChangeCar () {
		for(int i = 0; i<exc.Length; i++)
		{
			if (i != PlayerPrefs.GetInt("choice"))
			{
				exc[i].GetComponent<CarController>().enabled = false;
				exc[i].GetComponent<Rotation>().enabled = false;
			}
		}
		dumper.GetComponent<Rigidbody>().isKinematic = false;
		dumper.GetComponent<CarController>().enabled = true;
		dumper.GetComponent<CarController>().Default();
		dumper.GetComponent<Rotation>().enabled = true;
	}

	public void ApplyBreaks(bool apply){
		excavator1.SendMessage("ApplyBreaks");
		dumper.SendMessage("ApplyBreaks");
	}
}

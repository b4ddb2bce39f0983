/*
 * Each frame, casts a ray up to 20 units along the object's local down axis. The first time it
 * hits an object named "Parking", the rigidbody becomes kinematic, the object snaps to
 * parkingRef's x/z position and rotation while keeping its own height, and the parking object is
 * shown.
 */
using UnityEngine;

public class Detection : MonoBehaviour {
	RaycastHit hit;
	public GameObject parking;
	public GameObject parkingRef;
	bool status=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 up = transform.TransformDirection (Vector3.up);
		if (Physics.Raycast (transform.position, -up, out hit, 20)) {		
			if(hit.collider.name == "Parking" && status == false)
			{
				GetComponent<Rigidbody>().isKinematic = true;
				transform.position = new Vector3(parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
				transform.rotation = parkingRef.transform.rotation;
				// status makes the snap happen once; later frames with the same hit skip it.
				status = true;
				parking.SetActive(true);
			}	
		}	
	}
}

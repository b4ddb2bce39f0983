using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The vehicle's radar. While enabled it lists, every frame, the traffic (objects tagged "cars")
/// within range, as positions relative to the vehicle: x to its right, z ahead.
/// </summary>
public class RadarSystem : MonoBehaviour {
	public float range = 100f;
	public List<Vector3> traffic = new List<Vector3>();

	// Update is called once per frame
	void Update () {
		traffic.Clear ();
		foreach (GameObject car in GameObject.FindGameObjectsWithTag ("cars")) {
			Vector3 offset = car.transform.position - transform.position;
			if (offset.magnitude <= range)
				traffic.Add (transform.InverseTransformDirection (offset));
		}
	}
}

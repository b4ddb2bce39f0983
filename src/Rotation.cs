using UnityEngine;

/// <summary>
/// Steers the vehicle's CarController from the player's input: the tilt of the device when tilt
/// steering is on (PlayerPrefs "steering" not 0, as CarController reads it), else the horizontal axis.
/// </summary>
public class Rotation : MonoBehaviour {
	CarController car;

	// Use this for initialization
	void Start () {
		car = GetComponent<CarController> ();
	}

	// Update is called once per frame
	void Update () {
		float input = PlayerPrefs.GetInt ("steering") != 0 ? Input.acceleration.x : Input.GetAxis ("Horizontal");
		car.steer = Mathf.Clamp (car.maxSteer * input, -car.maxSteer, car.maxSteer);
	}
}

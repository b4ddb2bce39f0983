using UnityEngine;

public class cuberotatecamera : MonoBehaviour {
public static bool tyreR = false;
	
	// Use this for initialization
	void Start () 
	{

	tyreR = false;


	}
	
	// Update is called once per frame
	void Update () 
	{

		// Turns 0.8 degrees per frame, not per second; at 60 fps that is 48 degrees per second.
		transform.Rotate (0, .8f, 0);
	
	}
}

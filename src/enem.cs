using UnityEngine;

public class enem : MonoBehaviour {
	public Transform Target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves at most 1 unit per second toward Target without overshooting it.
		transform.position = Vector3.MoveTowards (transform.position, Target.position, 1 *Time.deltaTime);



	}
}

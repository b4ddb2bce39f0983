using UnityEngine;

/// <summary>
/// Walks a rider, civilian or traffic car along its path while enabled: towards the next point at
/// speed, facing it, and from the last point on to the first again. Disabled, it stays put.
/// </summary>
public class CharterScript : MonoBehaviour {
	public Transform path;
	public float speed = 2f;
	/// <summary>
	/// A traffic car's 1-based number in heicalcollision.traficCars.
	/// </summary>
	public new int tag;
	int next = 1;

	// Update is called once per frame
	void Update () {
		// Index 0 is the path object itself, as in PathShow; the points are its children.
		Transform[] points = path.GetComponentsInChildren<Transform> ();
		if (transform.position == points [next].position)
			next = next % (points.Length - 1) + 1;
		transform.LookAt (points [next]);
		transform.position = Vector3.MoveTowards (transform.position, points [next].position, speed * Time.deltaTime);
	}
}

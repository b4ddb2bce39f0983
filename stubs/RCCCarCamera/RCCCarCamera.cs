// Stand-in for the car camera of the RCC vehicle asset: a small working replacement, written
// from the game's callers. Each frame it sits distance behind and height above playerCar, facing it.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
	public Rigidbody playerRigid;
	public float distance = 6f;
	public float height = 2f;

	void LateUpdate ()
	{
		if (!playerCar)
			return;
		transform.position = playerCar.position - playerCar.forward * distance + Vector3.up * height;
		transform.LookAt (playerCar);
	}
}

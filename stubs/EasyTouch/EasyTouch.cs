// Stand-in for the EasyTouch touch-input asset: a small working replacement with the members the
// game calls, written from its callers.
using System;
using UnityEngine;

public class Gesture
{
	// The object under the touch, or null.
	public GameObject pickObject;
}

// Raises On_TouchStart when a touch or a mouse press begins.
public class EasyTouch : MonoBehaviour
{
	public static event Action<Gesture> On_TouchStart;

	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
			TouchStart (Input.mousePosition);
		for (int i = 0; i < Input.touchCount; i++)
			if (Input.GetTouch (i).phase == TouchPhase.Began)
				TouchStart (Input.GetTouch (i).position);
	}

	void TouchStart (Vector3 screenPosition)
	{
		Gesture gesture = new Gesture { pickObject = EasyButton.Pick (screenPosition) };
		if (On_TouchStart != null)
			On_TouchStart (gesture);
	}
}

// Raises On_ButtonUp with its object's name when a press begun on its collider ends.
public class EasyButton : MonoBehaviour
{
	public static event Action<string> On_ButtonUp;
	bool pressed;

	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
			pressed = Pick (Input.mousePosition) == gameObject;
		bool ended = Input.GetMouseButtonUp (0);
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Began && Pick (touch.position) == gameObject)
				pressed = true;
			ended |= touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
		}
		if (pressed && ended) {
			pressed = false;
			if (On_ButtonUp != null)
				On_ButtonUp (name);
		}
	}

	internal static GameObject Pick (Vector3 screenPosition)
	{
		RaycastHit hit;
		Camera cam = Camera.main;
		return cam != null && Physics.Raycast (cam.ScreenPointToRay (screenPosition), out hit) ? hit.collider.gameObject : null;
	}
}

public class EasyJoystick : MonoBehaviour
{
	public bool visible = true;
	public Vector2 JoystickAxis;

	// Drives the stick from code instead of a touch.
	public void On_Manual (Vector2 movement)
	{
		JoystickAxis = movement;
	}
}

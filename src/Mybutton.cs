/*
 * The static HitChecker overloads forward to the instance stored in mybutton. That field is set in
 * Start, so calls made before this component starts fail. Each call casts a ray from the mouse
 * position through the main camera or a given camera.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {
	
	RaycastHit hit;
	Ray ray;
	static public Mybutton mybutton;
	// Use this for initialization
	void Start () {	
		mybutton = this;
		}

	public static bool HitChecker(GameObject button){
		return mybutton.Basichit(button);
		}

	public static bool HitChecker(GameObject button,Camera hcamera){
		return mybutton.Basichit(button,hcamera);
		}
	public bool Basichit(GameObject button){
		 ray = Camera.main.ScreenPointToRay(Input.mousePosition);		
				// Only the nearest collider counts. The result is false when nothing is hit or
				// when another collider lies in front of the button.
				if (Physics.Raycast (ray, out hit)) {			
			if(hit.collider.gameObject == button)
			{
				return true;
				}
			else
			{
				return false;
			}
				}
		return false;
		}

	public bool Basichit(GameObject button,Camera camera){
		ray = camera.ScreenPointToRay(Input.mousePosition);		
		if (Physics.Raycast (ray, out hit)) {			
			if(hit.collider.gameObject == button)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}
	
}

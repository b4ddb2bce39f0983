/*
 * Runs a menu scene. On start it requests an interstitial ad, and on Android it creates a native
 * exit dialog once. Each frame it raycasts from the mouse position and, on a left click, acts on
 * the hit collider's name: it loads the next scene, opens a store page, or shows the exit dialog.
 */
using UnityEngine;
using System.Collections;



public class mainmenu : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public GameObject dialogexit,fb,exit,play,moreapps,yes,no;
 private AndroidJavaClass exitClass;
	 private AndroidJavaObject exitClassObject;
public static bool ads=false;
	// Use this for initialization
	void Start () {
 DMAD.Instance.ShowInterstitial ("Ads");
		if(Application.platform==RuntimePlatform.Android)
		{
			exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			// The native instance is kept so later Escape presses or exit clicks can show the
			// dialog. It stays null off Android, which the exit-button check guards against.
			exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
	}
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{

			if(Application.platform==RuntimePlatform.Android)
		{
				exitClassObject.Call("ShowExitDialog");
		}
		}
		ray= Camera.main.ScreenPointToRay(Input.mousePosition) ;
		if(Physics.Raycast(ray,out hit) ){
			
			if(Input.GetMouseButtonDown(0)){
				Debug.Log(hit.collider.name);
				
				
				if(hit.collider.name=="play")
				{
					// Loads whichever scene follows this one in the build order.
					Application.LoadLevel(Application.loadedLevel+1);
				}
				if(hit.collider.name=="moreapps"||hit.collider.gameObject==moreapps)
				{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
				}
			
			if(hit.collider.name=="feedback")
			{
Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busgame");
			}
				if(hit.collider.name=="exit" && exitClassObject!=null)
				{
					exitClassObject.Call("ShowExitDialog");
				}
				
			}	
			
		}
		
				
	}
	
	/// <summary>
	/// Waits 0.2 seconds, then resets the object's sprite tint to white. The object needs a
	/// SpriteRenderer.
	/// </summary>
	IEnumerator changecolor(GameObject gob)
	{
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color=Color.white;
		
	}
}

/*
 * Lets the player step through five excavator choices with left and right arrow colliders and
 * start the next scene with a "select" collider. Each frame it compares saved myCash with the
 * current choice's threshold, which sets sel and the locked label. It then shows the matching body
 * and button and stores the choice in the static bus. Cash is only compared, never deducted.
 * Escape on Android returns to the previous scene.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Static, so every instance shares them; Start resets them to their defaults.
	/// </summary>
	public static bool sel=false;
	public static int bus=1;
	/// <summary>
	/// Current choice; the arrow clicks keep it between 1 and 5.
	/// </summary>
	int exnumber;
	public GameObject textLocked, prizeObj;
	public GameObject red, yellow, green, purple, blue, left, right, blueb, greenb, yellowb, purpleb, redb;
	public TextMesh prices;
	public TextMesh totalSCore;
	bool isChanged;
	// Use this for initialization
	void Start () 
	{
		bus=1;
		sel=false;
		exnumber = 1;
		totalSCore.text = PlayerPrefs.GetInt("myCash").ToString()+" $";
	}
	// Update is called once per frame
	void Update () 
	{
		// Only reacts on Android, where Unity reports the back key as Escape.
		if (Input.GetKeyUp(KeyCode.Escape) ) {
			if(Application.platform == RuntimePlatform.Android){
				Application.LoadLevel(Application.loadedLevel-1);
			}						
		}

		// Unlock thresholds are 1000, 2000, 3000 and 4000 for choices 2 to 5. For example, with
		// 1500 cash choice 2 is selectable, while choice 3 shows the locked label and its price
		// and blocks select.
		if (exnumber == 1) {
			textLocked.SetActive(false);
			sel=true;
		} else if (exnumber == 2) {
			if (PlayerPrefs.GetInt ("myCash") >= 1000) {
				textLocked.SetActive (false);
				sel = true;
			} else {
				textLocked.SetActive (true);
				prices.text = "2500 $";
				sel = false;
			}
		} else if (exnumber == 3) {
			if (PlayerPrefs.GetInt ("myCash") >= 2000) {
				textLocked.SetActive (false);
				sel = true;
			} else {
				textLocked.SetActive (true);
				prices.text = "3000 $";
				sel = false;
			}
		} else if (exnumber == 4) {
			if (PlayerPrefs.GetInt ("myCash") >= 3000) {
				textLocked.SetActive (false);
				sel = true;
			} else {
				textLocked.SetActive (true);
				prices.text = "5000 $";
				sel = false;
			}
		} else if (exnumber == 5) {
			if (PlayerPrefs.GetInt ("myCash") >= 4000) {
				textLocked.SetActive (false);
				sel = true;
			} else {
				textLocked.SetActive (true);
				prices.text = "5000 $";
				sel = false;
			}
		}



		// Written every frame with the same value, whatever the current choice.
		PlayerPrefs.SetInt ("choice", 1);
		Debug.Log ("update");
		// Exactly one coloured model and its matching button stay active; choice 1 also blanks the
		// price text.
		if (exnumber == 1) {
			blue.SetActive (true);
			green.SetActive (false);
			yellow.SetActive (false);
			purple.SetActive (false);
			red.SetActive (false);

			blueb.SetActive (true);
			greenb.SetActive (false);
			yellowb.SetActive (false);
			purpleb.SetActive (false);
			redb.SetActive (false);


			red.SetActive (false);
			bus = 1;

			Debug.Log ("left click" + bus + "xx");

			prices.text = " ";
		} else if (exnumber == 2) {
			yellow.SetActive (false);
			bus = 2;


			blue.SetActive (false);
			green.SetActive (true);
			yellow.SetActive (false);
			purple.SetActive (false);
			red.SetActive (false);

			blueb.SetActive (false);
			greenb.SetActive (true);
			yellowb.SetActive (false);
			purpleb.SetActive (false);
			redb.SetActive (false);
			Debug.Log ("left click" + bus + "yy");
		} else if (exnumber == 3) {
			bus = 3;


			blue.SetActive (false);
			green.SetActive (false);
			yellow.SetActive (true);
			purple.SetActive (false);
			red.SetActive (false);

			blueb.SetActive (false);
			greenb.SetActive (false);
			yellowb.SetActive (true);
			purpleb.SetActive (false);
			redb.SetActive (false);
			Debug.Log ("left click" + bus + "yy");
		} else if (exnumber == 4) {
			yellow.SetActive (false);
			bus = 4;


			blue.SetActive (false);
			green.SetActive (false);
			yellow.SetActive (false);
			purple.SetActive (true);
			red.SetActive (false);

			blueb.SetActive (false);
			greenb.SetActive (false);
			yellowb.SetActive (false);
			purpleb.SetActive (true);
			redb.SetActive (false);
			Debug.Log ("left click" + bus + "yy");
		} else if (exnumber == 5) {
			yellow.SetActive (false);
			bus = 5;

			blue.SetActive (false);
			green.SetActive (false);
			yellow.SetActive (false);
			purple.SetActive (false);
			red.SetActive (true);

			blueb.SetActive (false);
			greenb.SetActive (false);
			yellowb.SetActive (false);
			purpleb.SetActive (false);
			redb.SetActive (true);
			Debug.Log ("left click" + bus + "yy");
		}
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// Clicks are read after the display update, so a new choice appears on the next frame.
		if (Physics.Raycast (ray, out hit)) {
			if (Input.GetMouseButtonDown (0)) {
				Debug.Log (hit.collider.name);
				if (hit.collider.gameObject == right) {
					
					Debug.Log ("left click" + bus + "");
					if (exnumber < 5) {
						exnumber = exnumber + 1;
					}
				}
				if (hit.collider.gameObject == left) {
					if (exnumber > 1) {
						Debug.Log ("rite click" + bus + "");
						exnumber = exnumber - 1;
					}
				}
				// The next scene loads only when this frame's check unlocked the current choice.
				if (hit.collider.name == "select") {
					
					if(sel==true)
					{
					Application.LoadLevel (Application.loadedLevel + 1);
					}
				}

			}
		}
	}
}

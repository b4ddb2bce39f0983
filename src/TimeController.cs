/*
 * Runs the per-level countdown, shows a fixed cash figure for each scene, and handles taps on the
 * pause button, the settings button and three control-mode buttons. Start shows one of five
 * colored objects based on excavatorselectionscript.bus, clears the static flags and loads the
 * level's time limit from a table indexed by scene. Update ray-casts each click against these
 * objects, counts down while not paused, and on running out opens the time-up dialog on the main
 * camera's GameDialogs and stops time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimeController : MonoBehaviour {

	public TextMesh timeTM;
	public Material newmaterial;
	public float timeToCompleteLevel;
	public static bool isTimeOver;
	public static bool isGamePaused;
	public static bool controlltilt = false;
	public static bool controllbutton = false;
	public static bool controllsteer = false;
	public static int carCounter;
	public static int counter = 1;
	public GameObject buttonPaused;
	public GameObject camera;
	public GameObject carbutton;
	public GameObject cartilt;
	public GameObject carsteer;
	public GameObject controls;
	public GameObject settings;
	public Camera cam;
	private RaycastHit hit;
	private Ray ray;
	public GameObject red;
	public GameObject blue;
	public GameObject green;
	public GameObject yellow;
	public GameObject purple;
	public GameObject gamecontrol;
	private bool checkIt;
	public TextMesh cash;
	public GameObject taxiDriver;
	public GameObject Car;
	public GameObject joyStick;
	public GameObject carCam;
	public GameObject gas;
	public GameObject brake;
	public GameObject handbrake;
	public GameObject right;
	public GameObject left;
	public GameObject carcontrol;
	public GameObject mainCam;
	/// <summary>
	/// Time limits in seconds, indexed by Application.loadedLevel; for example, scene 0 gets 150
	/// and scene 2 gets 300.
	/// </summary>
	private int[] timeToCompleteLevels = new int[23]{150,0,300,300,350,350,300,300,350,350,300,300,300,300,350,350,350,200,200,200,200,200,220};


	void Start()

	{
		// A bus value outside 1–5 activates none of the five colored objects.
		if (excavatorselectionscript.bus == 1) 
		{
			blue.SetActive (true);
		} 
		else if(excavatorselectionscript.bus == 2)
		{
			print ("green...");
			green.SetActive (true);
		}
		else if (excavatorselectionscript.bus == 3)
		{
			yellow.SetActive (true);
		}
		else if (excavatorselectionscript.bus == 4)
		{
			purple.SetActive (true);
		}
		else if (excavatorselectionscript.bus == 5)
		{
			red.SetActive (true);
		}
			
		// These static flags keep their values across scene loads, so they are cleared here before
		// a control mode is picked again.
		controlltilt = false;

		controllbutton = false;

		controllsteer = false;


		timeToCompleteLevel = timeToCompleteLevels [Application.loadedLevel];
		checkIt = false;

		counter = 1;
		isTimeOver = false;
		isGamePaused = false;
		gas.GetComponent<Image> ().enabled = true;
		brake.GetComponent<Image> ().enabled = true;
		handbrake.GetComponent<Image> ().enabled = true;
		left.GetComponent<Image> ().enabled = true;
		right.GetComponent<Image> ().enabled = true;



	}

	void Update () {

		// The label is rewritten every frame, and scenes outside 3–17 leave it as it is.
		if (Application.loadedLevel == 3) 
		{
			cash.text = "100$";
		}
		if (Application.loadedLevel == 4) 
		{
			cash.text = "500$";
		}
		if (Application.loadedLevel == 5) 
		{
			cash.text = "800$";
		}
		if (Application.loadedLevel == 6) 
		{
			cash.text = "1200$";
		}

		if (Application.loadedLevel == 7) 
		{
			cash.text = "1600$";
		}
		if (Application.loadedLevel == 8) 
		{
			cash.text = "1800$";
		}
		if (Application.loadedLevel == 9) 
		{
			cash.text = "2000$";
		}
		if (Application.loadedLevel == 10) 
		{
			cash.text = "2200$";
		}
		if (Application.loadedLevel == 11) 
		{
			cash.text = "2600$";
		}
		if (Application.loadedLevel == 12) 
		{
			cash.text = "2800$";
		}
		if (Application.loadedLevel == 13) 
		{
			cash.text = "3000$";
		}
		if (Application.loadedLevel == 14) 
		{
			cash.text = "3100$";
		}
		if (Application.loadedLevel == 15) 
		{
			cash.text = "3200$";
		}
		if (Application.loadedLevel == 16) 
		{
			cash.text = "3300$";
		}
		if (Application.loadedLevel == 17) 
		{
			cash.text = "3400$";
		}

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Escape is the Android back key, and only on Android does it return to scene 0.
			if (Application.platform == RuntimePlatform.Android) 
			{
				Application.LoadLevel(0);
			}
		}
		ray = cam.ScreenPointToRay(Input.mousePosition);
        //level time management
        if (Input.GetMouseButtonDown (0))
		{
			if (Physics.Raycast(ray, out hit))
			{
				// Setting timeScale to 0 makes Time.deltaTime zero. The countdown below also
				// checks isGamePaused.
				if(hit.collider.gameObject == buttonPaused)
				{
					GetComponent<GameDialogs> (). Dia_Paused (true);
					isGamePaused = true;
					Time.timeScale = 0;
				}
				if(hit.collider.gameObject == settings)
				{
					StartCoroutine ("buttons");
				}
				// Each mode button sets its own flag and hides all three choices. Settings shows
				// them again through the buttons coroutine.
				if (hit.collider.gameObject == carbutton)
				{
					controllbutton = true;
					print ("carbutton");
					cartilt.SetActive (false);
					carsteer.SetActive (false);
					carbutton.SetActive (false);

				}
				if (hit.collider.gameObject == cartilt)
				{

					controlltilt = true;
					print ("tilt");
					cartilt.SetActive (false);
					carsteer.SetActive (false);
					carbutton.SetActive (false);
				}
				if (hit.collider.gameObject == carsteer)
				{
					controllsteer = true;
					print ("steering");
					cartilt.SetActive (false);
					carsteer.SetActive (false);
					carbutton.SetActive (false);
				}
			}
		}

		//toolbar time
		if(timeToCompleteLevel >= 0 && ! isGamePaused){
			// Because the guard is >= 0, the value can step just below zero once, for example 0.01
			// - 0.016 = -0.006, and that triggers the time-up branch.
			timeToCompleteLevel -= Time.deltaTime;
		}
		
		//player run out of time
		if(timeToCompleteLevel < 0 && ! isTimeOver){
			// isTimeOver makes the dialog open only once, even though timeToCompleteLevel stays
			// negative.
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>()
				. Dia_TimesUp();
			isTimeOver = true;
			Time.timeScale = 0;
		}
		
		//update the timer
		timeTM.text = ((int)timeToCompleteLevel).ToString() + " / " +
			timeToCompleteLevels[Application.loadedLevel].ToString();
	}

	/// <summary>
	/// Shows the three mode buttons one at a time, 0.1 s apart. WaitForSeconds counts scaled time,
	/// so it stalls while timeScale is 0.
	/// </summary>
	IEnumerator buttons()
	{
		yield return new WaitForSeconds(0.1f);
		cartilt.SetActive (true);
		yield return new WaitForSeconds(0.1f);
		carsteer.SetActive (true);
		yield return new WaitForSeconds(0.1f);
		carbutton.SetActive (true);
	}


	/// <summary>
	/// Waits t scaled seconds, then opens the success dialog on the main camera's GameDialogs.
	/// </summary>
	IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds (t);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}
}

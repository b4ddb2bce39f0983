/*
 * Shows the end-of-level, pause, time's-up and game-over panels and moves between scenes. Each end
 * dialog sets TimeController.isGamePaused, shows its panel over the shared allBG backdrop, turns
 * the vehicle controls off and hides the pause button. Dia_Success also records level progress
 * under "LevelOpen". Dia_Success, Dia_Failed, Dia_TimesUp and Dia_Paused also call
 * DMAD.Instance.ShowInterstitial. The scene-changing buttons load scenes by build index or by
 * name, and Btn_Resume undoes a pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameDialogs : MonoBehaviour
{
		public GameObject success;
		public GameObject failed;
		public GameObject timesup;
		public GameObject gameover;
		public GameObject paused;

		public GameObject allBG;

		public GameObject carcamera;
		public GameObject carConverButton;
		public GameObject robootConvertButton;

		public GameObject carControls;
		public GameObject carTiltControlls;

		public GameObject joyStick1;
		public GameObject gas;		
		public GameObject brake;
		public GameObject handbrake;
		public GameObject right;
		public GameObject left;

		public GameObject character;
		public GameObject car;
		private int cash;
		int[] timeToCompleteLevels = new int[]{0, 0, 0, 10, 160, 140, 120, 100, 120, 130, 145, 150, 165};
		public TextMesh timesuccess;
		public TextMesh timefail;
		public TextMesh tmcash;
		public GameObject btn_Paused;

		public GameObject joystickcontrols;
		public GameObject loading;
		/// <summary>
		/// Btn_Restart sets this to true. The next GameDialogs.Update sets it back to false.
		/// </summary>
		public static bool restartcar=false;
		public static bool isCar=false;
		public static bool ads=false;
		
		void Start ()
		{		
		// Restores normal time, because CollisionDetection sets Time.timeScale to 0 before a
		// success or failure dialog and that value survives a scene load.
		Time.timeScale = 1;
		// The inspector value is replaced by a lookup of the path "controllers/pause". Find
		// returns null when no such object exists, which is why ShowAdd checks it first.
		btn_Paused = GameObject.Find("controllers/pause");
		tmcash.text = PlayerPrefs.GetInt ("myCash").ToString ();
		
		}

		void Update ()
		{
		Debug.Log ("................");
			restartcar = false;
		}
		
		//	BUTTON ADS SHOW 
		public void ShowAdd ()
		{
				if (btn_Paused) {
						btn_Paused.SetActive (false);					
				}
		}
		
		//	UI DIALOGBOXES 
		public void Dia_Success ()
		{		
				TimeController.isGamePaused = true;
				success.SetActive (true);
				allBG.SetActive (true);
				DisableVehControls (false);
				ShowAdd ();	
			
				// Progress only grows. For example, if scene index 6 succeeds while "LevelOpen"
				// holds 3, it becomes 5. A stored 7 is left unchanged.
				if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel - 1) {
						PlayerPrefs.SetInt ("LevelOpen", Application.loadedLevel - 1);
				}	
				
				DMAD.Instance.ShowInterstitial ("Ads");		
		}
		
		public void Dia_Failed ()
		{
				TimeController.isGamePaused = true;
				failed.SetActive (true);
				allBG.SetActive (true);
				DisableVehControls (false);
				ShowAdd ();			
				DMAD.Instance.ShowInterstitial ("Ads");	
		}		
		
		/// <summary>
		/// Passing true shows the pause panel and backdrop and turns the controls off. Passing
		/// false hides both and turns the controls back on.
		/// </summary>
		public void Dia_Paused (bool a)
		{
		paused.SetActive (a);
		allBG.SetActive (a);
		DisableVehControls (!a);
			DMAD.Instance.ShowInterstitial ("Ads");					
		}	
		
		public void Dia_GameOver ()
		{
				TimeController.isGamePaused = true;
				gameover.SetActive (true);
				allBG.SetActive (true);
				DisableVehControls (false);
				ShowAdd ();			
		}	
		public void Dia_TimesUp ()
		{
				TimeController.isGamePaused = true;
				timesup.SetActive (true);
				allBG.SetActive (true);
				DisableVehControls (false);
				ShowAdd ();	
				DMAD.Instance.ShowInterstitial ("Ads");		
		}
	/// <summary>
	/// The argument is the enabled state, so false disables the controls. The gas, brake,
	/// handbrake, right and left buttons only have their Image components switched, so their
	/// GameObjects stay active.
	/// </summary>
	public void DisableVehControls(bool a)
		{
		car.GetComponent<RadarSystem>().enabled = a;		
		carControls.SetActive(a);
		gas.GetComponent<Image> ().enabled = a;
		brake.GetComponent<Image> ().enabled = a;
		handbrake.GetComponent<Image>().enabled = a;
		right.GetComponent<Image> ().enabled = a;
		left.GetComponent<Image> ().enabled = a;
				
		}	
		public void Btn_Main ()
		{
				Application.LoadLevel (0);		
		}
		public void Btn_Restart ()
		{	

				Application.LoadLevel (Application.loadedLevel);
		loading.SetActive(true);
		joystickcontrols.SetActive(false);
		restartcar=true;
		}
		public void Btn_Next ()
		{
				Application.LoadLevel ("LevelSelection");
		}	
		
		/// <summary>
		/// Resuming clears the pause flag and sets timeScale back to 1, undoing the freeze set on a
		/// collision.
		/// </summary>
		public void Btn_Resume ()
		{
				
				Dia_Paused (false);
		TimeController.isGamePaused = false;	
		Time.timeScale = 1;
		}	
		
}

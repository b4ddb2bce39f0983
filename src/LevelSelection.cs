/*
 * Drives the level-select scene. Awake reads the saved "LevelOpen" count, sets it to 1 when it is
 * unset and lowers 16 to 15. Each frame, the first levelOpen entries of levels get their collider
 * enabled and their sprite hidden. A mouse click raycasts from the main camera. A hit on backBtn
 * loads the previous scene by build index. A hit on any collider other than backBtn, left or rite
 * shows the loading object and loads the scene with that collider's name. On Android, Escape goes
 * back two scenes, and Start creates the exit dialog through a Java class.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
		public bool check;
		public GameObject backBtn;
		public GameObject loading;
		public GameObject left;
		public GameObject rite;
		public GameObject secpart1;
		public GameObject secpart2;
		public GameObject lev;
		
		RaycastHit hit;
		public GameObject[] levels;
		public int levelOpen;
		public AudioClip bsound;

		
		AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
		
		void Awake ()
		{
				Debug.Log (PlayerPrefs.GetInt ("LevelOpen"));
				// A missing key reads as 0, so on first launch level 1 is unlocked.
				if (PlayerPrefs.GetInt ("LevelOpen") == 0) {
						PlayerPrefs.SetInt ("LevelOpen", 1);
						
				}
		if(PlayerPrefs.GetInt ("LevelOpen") == 16)
		{
			PlayerPrefs.SetInt ("LevelOpen", 15);
		}

				levelOpen = PlayerPrefs.GetInt ("LevelOpen");
		}
		void Start()
		{
			if (Application.platform == RuntimePlatform.Android) 
			{
				exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
				exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
				exitClassObject.Call ("CreateExitDialog");
			}
		}		
		void Update ()
		{
			if (Input.GetKeyUp (KeyCode.Escape)) {
								if (Application.platform == RuntimePlatform.Android) {
										Application.LoadLevel (Application.loadedLevel - 2);
								}
						}

				// levelOpen must not exceed levels.Length, or indexing throws.
				for (int i=0; i< levelOpen; i++) {					
						levels [i].GetComponent<BoxCollider> ().enabled = true;
						levels [i].GetComponent<SpriteRenderer> ().enabled = false;					
				}	
		check = Physics.Raycast (Camera.main.ScreenPointToRay(Input.mousePosition), out hit); 
				if (check) {
						if (Input.GetMouseButtonDown (0)) {
				GetComponent<AudioSource>().PlayOneShot(bsound);
								// The level object's name is used as the scene name, so each
								// clickable level needs a name that matches a scene in the build.
								if ((hit.collider != null) && (hit.collider.gameObject != backBtn) && (hit.collider.gameObject != left) && (hit.collider.gameObject != rite)) {
					loading.SetActive(true);
										Application.LoadLevel (hit.collider.name);
					DMAD.Instance.ShowInterstitial ("Ads");	
								}
								if (hit.collider.gameObject == backBtn) {
										Application.LoadLevel (Application.loadedLevel - 1);
								}
						}
				}
		}
}

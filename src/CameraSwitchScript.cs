using UnityEngine;

public class CameraSwitchScript : MonoBehaviour {

	bool FlagForCameraChange;
	public GameObject InsideCamera;
	public Camera UpperCamera;
	public Transform aimSprite;
	bool checkCamera;
	public AudioClip clip;
	public Sprite cam1,cam2;
	public GameObject dashBoard;


	// Use this for initialization



	void Awake()
	{
		// The tagged interior camera fills in a missing Inspector reference. The lookup sees only
		// active objects, so an interior camera that starts off must be set in the Inspector.
		if(InsideCamera==null)
			InsideCamera=GameObject.FindWithTag("innerCamera");
	}

	void Start () {

		// Only levels with a load index of 20 or below look up the main camera; above that,
		// UpperCamera keeps whatever the Inspector assigned.
		if(Application.loadedLevel <= 20)
			UpperCamera=GameObject.FindWithTag("MainCamera").GetComponent<Camera>();

		// cam1 is overwritten by the starting sprite, so it is the outside-view icon that the
		// second tap restores.
		cam1 = gameObject.GetComponent<SpriteRenderer>().sprite;

	}

	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0))
		  {
			if(Mybutton.HitChecker(this.transform.gameObject,UpperCamera))
			{
				GetComponent<AudioSource> ().PlayOneShot(clip);

					if(!FlagForCameraChange)
				{FlagForCameraChange = true;
					InsideCamera.SetActive(FlagForCameraChange);
					gameObject.GetComponent<SpriteRenderer>().sprite = cam2;
				}
					else
				{ FlagForCameraChange = false;
					InsideCamera.SetActive(FlagForCameraChange);
					gameObject.GetComponent<SpriteRenderer>().sprite = cam1;
				}
			}
		}

	}

	public void CameraEnableDisable(bool a)
	{
		InsideCamera.SetActive(a);
	}
}

/*
 * Drives a wheel-collider vehicle from on-screen controls. Each Update, while play is active, it
 * raycasts the mouse (in the editors) or each touch (elsewhere) against the gas, brake, gear,
 * joystick, horn and camera objects, sets the static apply_gas and apply_brakes flags, then turns
 * those flags into motor and brake torque on four wheel colliders. The engine loop's pitch rises
 * while the gas is held and falls after release. Start has to run first, because it creates the
 * audio sources, sets the centre of mass and reads the steering ratio and drive mode from
 * PlayerPrefs. Pause clamps the wheels with brake torque and skips Update's control body until it
 * is called with false.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarController : MonoBehaviour 
{
	/// <summary>
	/// Read through GetCollider, so each element's GameObject needs a WheelCollider. Update reads
	/// four entries, or six when isGameHasMoreTires is set.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Only the first two entries are yawed, and they only show the steering.
	/// </summary>
	public Transform[] frdisks;
	public Transform[] tyre;
	private GameObject car;
	/// <summary>
	/// Reapplied every active frame, so Center_of_Mass_Break only holds during frames that brake.
	/// </summary>
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	/// <summary>
	/// Zeroed at the start of every active frame, then set to plus or minus 0.6 and scaled by
	/// enginePower.
	/// </summary>
	public float power = 0f;
	public float brake = 0f; 
	public float steer = 0f;
	public float maxSteer = 30f;
	public float enginePower;
	float yamount;
	public bool isForwardGear;
	public bool isjoystickup;
	public bool isGameStart = false;
	public GameObject GasPad;
	public GameObject BreakPad;
	public GameObject GearPad;
	public GameObject joystick;
	public Sprite gearForward;
	public Sprite gearReverse;
	public Sprite joyForward;
	public Sprite joyReverse;
	private int keypressed= 0;
	public float divider = 30f;
	public bool soundPlay = true;
	public bool soundStopFlag = true;
	/// <summary>
	/// Static, so every CarController instance shares them; Start resets both to false.
	/// </summary>
	public static bool apply_gas=false;
	public static bool apply_brakes=false;
	bool isPaused;
	bool animat;
	public GameObject timeTextMesh;
	public GameObject excavatorbody, excavatorinsand, sandindumper;
	string gearstring= "Forward";
	bool front = false;
	bool back = false;
	CarController carscript;
	bool isCollisionEnable = true, EngineStart = true, StartTheCar = false;
	public Camera hcamera;
	Vector3 v3StartRot;
	Vector2 v2Axis;
	float fStartAngle;
	bool flag;
	Vector2 lastMousePosition;
	public float totalRotation;
	bool reachedMaxRotation,isMouseUp;
	RuntimePlatform platform;
	RaycastHit hitt;
	public int i;
	RaycastHit hit,hit2;
	Ray ray;

	bool isGameOver;
	WheelHit whit;
	public bool isFourWheelDrive;
	public AudioClip sound_carIdle, sound_raceUp, sound_raceDown;
	public AudioSource carIdle_audio, raceUp_audio;
	public AudioClip crashsound;

	void Start () 
	{
		sir = false;
		isInnerCamOn = false;
		levels = Application.loadedLevel;
		isGameStart = true;
		yamount = 0f;
		GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.Interpolate;

		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		iscollided = false;
		GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
		isForwardGear = true;
		isjoystickup = true;
		apply_gas = false;
		apply_brakes = false;
		platform = Application.platform;
		// Looks up this same component type on this object.
		carscript = (CarController)transform.GetComponent("CarController");
		flag = false;
		// Maps world to screen and back through the same camera, which returns the pad's position
		// up to float rounding.
		GasPad.transform.position = hcamera.ScreenToWorldPoint (hcamera.WorldToScreenPoint (GasPad.transform.position));
		BreakPad.transform.position = hcamera.ScreenToWorldPoint (hcamera.WorldToScreenPoint (BreakPad.transform.position));
		GearPad.transform.position = hcamera.ScreenToWorldPoint (hcamera.WorldToScreenPoint (GearPad.transform.position));

		// With the default 15 this gives 270 / 15 = 18. A stored 0 gives positive infinity,
		// because the division is in floats.
		divider = 270f/PlayerPrefs.GetInt ("steer", 15);
		// A missing key reads as 0, which means two-wheel drive.
		isFourWheelDrive = PlayerPrefs.GetInt ("fourwheeldrive") == 1;
		handleTexture = (Texture2D)Resources.Load ("handle", typeof(Texture2D));



		// Adds a new AudioSource on every Start. The idle loop starts two seconds in, so it is not
		// playing during the first two seconds.
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 1;
		carIdle_audio.loop = true;
		carIdle_audio.PlayDelayed (2);

		raceUp_audio = transform.gameObject.AddComponent<AudioSource>();
		raceUp_audio.clip = sound_raceUp;
		raceUp_audio.playOnAwake = false;
		// Pitch 0 and no Play call here, so this source stays silent unless other code starts it.
		raceUp_audio.pitch = 0;
	}

	public void SoundPlayOneTime()
	{
		soundPlay = false;
		soundStopFlag = true;
	}

	/// <summary>
	/// Stops only the idle loop and swaps both flags back to their starting values.
	/// </summary>
	public void SoundStop()
	{
		carIdle_audio.Stop ();
		soundStopFlag = false;
		soundPlay = true;
	}

	public void isGameStarted(bool temp)
	{
		isGameStart = temp;
	}

	public void Default()
	{
		GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
	}

	void Update()
	{
		RotateTyres();


		// RotateTyres above still runs every frame, even when this control body is skipped.
		if (!isPaused && !isGameOver && isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused) 
		{
			// Touch 0 overrides the mouse ray here; both branches below build their own rays
			// anyway.
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
			if (Input.touchCount > 0) {
				ray = hcamera.ScreenPointToRay (Input.GetTouch (0).position);
			}
			GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;

			GasPad.transform.localRotation = Quaternion.Euler(0,0,0);
			BreakPad.transform.localRotation = Quaternion.Euler(0,0,0);
			power = 0f;
			brake = 0f;
			int j = 0;
			Touch touch;
			int fingersOnScreen=Input.touchCount;

			// This inner if applies only when no finger is on screen, and then only on Android or
			// iOS.
			if(fingersOnScreen==0)
			if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
				power = 0f;
				brake = 0f;
				apply_brakes = false;
				apply_gas = false;
			}
			// Static; set true only when the gas pad is hit this frame, and it drives the pitch
			// ramp.
			touchDown = false;
			// The editors take the mouse path, and every other platform takes the touch path.
			if(platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor)
			{
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out hit))
				{
					// Gas is checked while the button is held. The brake, gear and camera act only
					// on the press frame, so holding the button does not toggle them again and
					// again.
					if(Input.GetMouseButton(0))
					{
						// The horn needs !EngineStart on this path but StartTheCar on the touch
						// path.
						if(hit.collider.gameObject==hornButton &&  !EngineStart)
						{
							GetComponent<AudioSource>().PlayOneShot (hornSound);
						}

						if(hit.collider.gameObject==GasPad)
						{
							apply_gas=true;
							apply_brakes=false;
							touchDown = true;
						}
					}

					if(Input.GetMouseButtonDown(0))
					{
						if(hit.collider.gameObject==BreakPad)
						{
							Debug.Log (hit.collider.gameObject.name);
							apply_brakes=true;
							apply_gas=false;                     
						}

						if(hit.collider.gameObject==cameraS)
						{
							if(!isInnerCamOn){
								inerCam.SetActive(true);
								isInnerCamOn = true;
							}
							else if(isInnerCamOn){
								inerCam.SetActive(false);
								isInnerCamOn = false;
							}
						}

						if(hit.collider.gameObject==GearPad)
						{
							Debug.Log (hit.collider.gameObject.name);
							if(isForwardGear)
							{
								hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;

							}
							else
							{
								hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
							}
							isForwardGear=!isForwardGear;
						}
					}
					// Flags clear only if the release happens over the gas or brake. Releasing
					// elsewhere leaves the last flag set.
					if(Input.GetMouseButtonUp(0))
					{
						if(Physics.Raycast(ray,out hit))
						{
							if(hit.collider.gameObject==GasPad || hit.collider.gameObject==BreakPad)
							{
								power = 0f;
								brake = 0f;
								apply_brakes=false;
								apply_gas=false;   
							}
						}
					}	
				}

				// The pitch climbs 0.01 per frame while it is at or below 1.4, so from 1.0 it
				// passes 1.4 after 41 frames (1.41). It falls 0.02 per frame only while above 1.
				if (touchDown) {
					if (carIdle_audio.pitch <= 1.4f) {
						carIdle_audio.pitch += 0.01f;
					}
				}else if(!touchDown){
					if (carIdle_audio.pitch > 1f) {
						carIdle_audio.pitch -= 0.02f;
					} else if (carIdle_audio.pitch < 0f){
						carIdle_audio.pitch = 0f;
					}
				}
			}
			else 
			{
				// First pass: acts on each touch's Began and Ended events, in finger order.
				while (j < fingersOnScreen && !isGameOver)
				{
					touch=Input.GetTouch(j);
					ray = hcamera.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray,out hit))
					{
						if(touch.phase == TouchPhase.Began)
						{
							if(hit.collider.gameObject==hornButton && StartTheCar)
							{
								GetComponent<AudioSource>().PlayOneShot (hornSound);
							}
							if(hit.collider.gameObject==GasPad)
							{
								apply_gas=true;
								apply_brakes=false;
								touchDown = true;
							}
							if(hit.collider.gameObject==BreakPad)
							{
								apply_brakes=true;
								apply_gas=false;                     
							}
							if(hit.collider.gameObject==joystick)
							{
								if(isjoystickup)
								{
									joystick.GetComponent<SpriteRenderer>().sprite = joyReverse;
								}
								else
								{
									joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
								}
								isjoystickup=!isjoystickup;
							}
							if(hit.collider.gameObject==GearPad)
							{
								if(isForwardGear)
								{
									GearPad.GetComponent<SpriteRenderer>().sprite = gearReverse;

								}
								else
								{
									GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
								}
								isForwardGear=!isForwardGear;
							}

							if(hit.collider.gameObject==cameraS)
							{
								if(!isInnerCamOn){
									inerCam.SetActive(true);
									isInnerCamOn = true;
								}
								else if(isInnerCamOn){
									inerCam.SetActive(false);
									isInnerCamOn = false;
								}
							}
						}

						// As with the mouse, an Ended touch clears the flags only when it lifts
						// over a pad.
						if(touch.phase==TouchPhase.Ended)
						{
							if(hit.collider.gameObject==GasPad || hit.collider.gameObject==BreakPad)
							{
								power = 0f;
								brake = 0f;
								apply_brakes=false;
								apply_gas=false;   
							}
						}
					}
					j++;
				}
				// Second pass: any finger resting on the gas, in any phase, keeps touchDown true,
				// so a held finger keeps the gas on after its Began frame.
				touchDown = false;
				j = 0;
				for ( ; j < fingersOnScreen && !isGameOver; j++)
				{
					touch = Input.GetTouch(j);
					ray = hcamera.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray,out hit))
					{
						if(hit.collider.gameObject==GasPad)
						{
							touchDown = true;
							break;
						}
					}
				}

				// These run only while the idle loop plays. Gas is re-asserted only while the
				// pitch is at or below 1.4, and cleared only while the pitch is at or above 1.
				// Below 1, releasing leaves apply_gas as it was.
				if(carIdle_audio.isPlaying && touchDown){
					if (carIdle_audio.pitch <= 1.4f) {
						carIdle_audio.pitch += 0.01f;
						apply_gas=true;
						apply_brakes=false;
					}
				}
				else if(carIdle_audio.isPlaying && !touchDown){
					if (carIdle_audio.pitch >= 1f) {
						carIdle_audio.pitch -= 0.02f;
						power = 0f;
						brake = 0f;
						apply_gas=false;  
					}
				}
			}

			// Gas wins over brakes when both flags are true. For example, enginePower 500 gives
			// 0.6 × 500 = 300 forward torque, or -300 in reverse.
			if(apply_gas)
			{
				GasPad.transform.localRotation = Quaternion.Euler(30,0,0);
				if(isForwardGear)
				{
					power = .6f;    //gearChange
				}
				else
				{
					power = -.6f;
				}
			}
			else if(apply_brakes)
			{
				BreakPad.transform.localRotation = Quaternion.Euler(30,0,0);
				// Brake torque scales with mass; for example, a 1500 kg body gives 750 on each
				// wheel.
				GetComponent<Rigidbody> ().centerOfMass = Center_of_Mass_Break;
				brake = (GetComponent<Rigidbody>().mass * 0.5f);
			}
			power = power * enginePower;

			// steer is passed through unchanged to both steering colliders.
			GetCollider(0).steerAngle =  steer;
			GetCollider(1).steerAngle =  steer;
			// Colliders 0 and 1 steer, and 2 and 3 are driven (0 and 1 too with four-wheel drive).
			// Braking cuts the drive torque on all four.
			if (brake > 0) {
				GetCollider(0).brakeTorque =  brake;
				GetCollider(1).brakeTorque =  brake;
				GetCollider(2).brakeTorque =  brake;
				GetCollider(3).brakeTorque =  brake;
				GetCollider(0).motorTorque = 0;
				GetCollider(1).motorTorque = 0;
				GetCollider(2).motorTorque = 0;
				GetCollider(3).motorTorque = 0;
			}
			else {
				GetCollider(0).brakeTorque =  0;
				GetCollider(1).brakeTorque =  0;
				GetCollider(2).brakeTorque =  0;
				GetCollider(3).brakeTorque =  0;
				GetCollider(2).motorTorque =  power;
				GetCollider(3).motorTorque =  power;
				if (isFourWheelDrive) {
					GetCollider(0).motorTorque = power;
					GetCollider(1).motorTorque = power;
				}
			}


			// A steering pref of 0 makes the disks follow the collider angle. Any other value yaws
			// them by tilt, for example acceleration.x 0.5 gives 10 degrees, while the colliders
			// still use steer.
			if (PlayerPrefs.GetInt ("steering") == 0) {
				frdisks [0].localRotation = Quaternion.Euler (0, GetCollider (0).steerAngle, 0);
				frdisks [1].localRotation = Quaternion.Euler (0, GetCollider (1).steerAngle, 0);
			} else {
				frdisks[0].localRotation = Quaternion.Euler (0, Input.acceleration.x*20, 0);
				frdisks[1].localRotation = Quaternion.Euler (0, Input.acceleration.x*20, 0);
			}

			// Extra tyres 4 and 5 spin from colliders 4 and 5, so tyre and wheels need six entries
			// here.
			if (isGameHasMoreTires) {
				tyre [4].Rotate (GetCollider (4).rpm * 6 * Time.deltaTime, 0, 0);
				tyre[5].Rotate(GetCollider(5).rpm * 6 * Time.deltaTime, 0, 0);
			}

			// Re-enables collision handling 0.5 s after timeToCollide; Start sets that time at
			// level load.
			if (Time.timeSinceLevelLoad - timeToCollide > 0.5f && !isCollisionEnable) {
				isCollisionEnable = true;
			}
		}
	}

	public void stopAllSounds()
	{
		carIdle_audio.Stop ();
	}

	/// <summary>
	/// rpm × 6 is degrees per second (rpm × 360 / 60). Every tyre uses collider 0's rpm; for
	/// example, 100 rpm over a 0.02 s frame turns 12 degrees.
	/// </summary>
	void RotateTyres (){

		foreach (Transform wheel in tyre){
			wheel.Rotate (GetCollider(
				0).rpm * 6 * Time.deltaTime, 0 , 0
			);
		}
	}

	/// <summary>
	/// Calls GetComponent on each use, and every torque write in Update goes through it.
	/// </summary>
	WheelCollider GetCollider(int n){
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	/// <summary>
	/// Only logs; it changes no torque.
	/// </summary>
	public void ApplyBreaks () {
		Debug.Log (transform.name + " breaks");
	}

	/// <summary>
	/// Clamps the wheels for both true and false. With mass 1500, each wheel gets 1350 brake
	/// torque. After Pause(false), the next active Update overwrites the torques.
	/// </summary>
	public void Pause(bool val)
	{
		isGameFinished = val;
		isPaused = val;
		power = 0f;
		brake = 0f; 
		apply_brakes=false;
		apply_gas=false;
		GetCollider(0).brakeTorque =  GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(1).brakeTorque =  GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(2).brakeTorque =  GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(3).brakeTorque =  GetComponent<Rigidbody>().mass*0.9f;
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
	}
	public bool isGameHasMoreTires;


	private void SetGameOverWithCrash(bool val)
	{
		isGameOver = val;
	}
	private int levels;
	public GameObject cameraS, inerCam;

	void OnCollisionEnter(Collision collision)
	{

	
	}

	void OnCollisionStay(Collision collision)
	{


	}

	/// <summary>
	/// These three helpers look only at the first touch and return false when there are no touches.
	/// </summary>
	bool isTouchDown () {
		if (Input.touchCount > 0)
			if ( Input.GetTouch(0).phase == TouchPhase.Began )
			return true;
		return false;
	}

	bool isTouchMoved () {
		if (Input.touchCount > 0)
			if ( Input.GetTouch(0).phase == TouchPhase.Moved )
				return true;
		return false;
	}

	bool isTouchEnded () {
		if (Input.touchCount > 0)
			if ( Input.GetTouch(0).phase == TouchPhase.Ended )
				return true;
		return false;
	}
	
	/// <summary>
	/// Static and shared across instances; Update resets it each active frame.
	/// </summary>
	public static bool touchDown = false;             
	string previousCollider = "";
	/// <summary>
	/// Time since level load that the 0.5 s re-enable check in Update measures from.
	/// </summary>
	float timeToCollide;
	private Texture2D handleTexture;
	private RaycastHit hitinside;
	bool sir = false, isInnerCamOn = false;
	public AudioClip Carignition;
	public GameObject StartTheCarText;
	public GameObject hornButton;
	public AudioClip 	hornSound;
	public float Brake;
	bool iscollided, status, isGameFinished;
	public Sprite s1,s2;
	public Transform tyr1, tyr2;
	public float forceStrength;
}

/*
 * Drives the car, radar, camera and crash scripts through the host engine. Each test builds a
 * scene with the shared Scene helpers and feeds it pads, touches, the Horizontal axis, tilt or
 * collisions. It then steps single frames or runs a stretch of game time, and asserts on wheel
 * torques and angles, sprites, active objects and logged lines. PlayerPrefs, Application.platform
 * and Input are static host state, so a test sets them before it builds or steps what reads them.
 */
using UnityEngine;
using Xunit;

// Driving: the car's pedals and pads, its steering and radar, the camera button and crashes.
public class DrivingTests : Scene
{
	[Fact]
	public void CarDrivesReversesBrakesAndSteersFromItsPads ()
	{
		MainCamera ();
		CarController c = Drive ("car");
		Press (c.GasPad);
		Engine.Frame ();
		// With two-wheel drive only the rear wheels (indexes 2 and 3) get the 600 torque, while
		// front wheel 0 stays at zero.
		Assert.Equal (600f, Wheel (c, 2).motorTorque);
		Assert.Equal (600f, Wheel (c, 3).motorTorque);
		Assert.Equal (0f, Wheel (c, 0).motorTorque);
		// A pitch above 1 shows the engine sound rising while the gas is held.
		Assert.True (c.carIdle_audio.pitch > 1f);
		Release ();
		// One tap on the gear pad selects reverse, which shows as the reverse sprite. The same gas
		// pad then gives -600 on the rear wheels.
		Tap (c.GearPad);
		Assert.Same (c.gearReverse, c.GearPad.GetComponent<SpriteRenderer> ().sprite);
		Press (c.GasPad);
		Assert.Equal (-600f, Wheel (c, 2).motorTorque);
		Release ();
		Press (c.BreakPad);
		// The brake pad puts 750 brake torque on every wheel, front and rear.
		Assert.All (c.wheels, w => Assert.Equal (750f, w.GetComponent<WheelCollider> ().brakeTorque));
		Release ();
		Tap (c.cameraS);
		Assert.True (c.inerCam.activeSelf);
		// The steer value is written straight to the car, and the next frame copies it to front
		// wheel 1 as its steerAngle.
		c.steer = 20f;
		Engine.Frame ();
		Assert.Equal (20f, Wheel (c, 1).steerAngle);
		// Default puts the gear back to forward, so the pad shows the forward sprite again.
		c.Default ();
		Assert.Same (c.gearForward, c.GearPad.GetComponent<SpriteRenderer> ().sprite);
	}

	[Fact]
	public void GasWinsOverBrakeAndBrakeOrPauseStopsFourWheelDrive ()
	{
		MainCamera ();
		// The pref is set before the car is built, and a frame is stepped before the pedal flags
		// are set, so the later asserts see four-wheel drive on all four wheels.
		PlayerPrefs.SetInt ("fourwheeldrive", 1);
		CarController c = Drive ("car");
		Engine.Frame ();
		// Both static flags are set at once. The expected torques show that gas wins: 600 motor
		// torque and no brake torque on any wheel.
		CarController.apply_gas = CarController.apply_brakes = true;
		Engine.Frame ();
		Assert.All (c.wheels, w => Assert.Equal (600f, w.GetComponent<WheelCollider> ().motorTorque));
		Assert.All (c.wheels, w => Assert.Equal (0f, w.GetComponent<WheelCollider> ().brakeTorque));
		// With gas released and the brake flag still on, the motor torque drops to zero on every
		// wheel.
		CarController.apply_gas = false;
		Engine.Frame ();
		Assert.All (c.wheels, w => Assert.Equal (0f, w.GetComponent<WheelCollider> ().motorTorque));
		CarController.apply_gas = true;
		Engine.Frame ();
		// Pause cuts the motor torque on every wheel at once, with no frame stepped after it, even
		// though the gas flag is still set.
		c.Pause (true);
		Assert.All (c.wheels, w => Assert.Equal (0f, w.GetComponent<WheelCollider> ().motorTorque));
	}

	[Fact]
	public void TouchesDriveOffTheEditorAndTheMouseDoesNot ()
	{
		// On Android the car reads touches. Once the touch list is cleared, a mouse press on the
		// gas pad gives no torque.
		Application.platform = RuntimePlatform.Android;
		MainCamera ();
		CarController c = Drive ("car");
		Finger (c.GasPad, TouchPhase.Began);
		Assert.Equal (600f, Wheel (c, 2).motorTorque);
		// A touch that begins on the joystick swaps its sprite to the reverse one.
		Finger (c.joystick, TouchPhase.Began);
		Assert.Same (c.joyReverse, c.joystick.GetComponent<SpriteRenderer> ().sprite);
		Input.SetTouches ();
		Press (c.GasPad);
		Assert.Equal (0f, Wheel (c, 2).motorTorque);
	}

	[Fact]
	public void PausedCarBrakesHardAndIgnoresItsPads ()
	{
		MainCamera ();
		CarController c = Drive ("car");
		Engine.Frame ();
		c.Pause (true);
		Press (c.GasPad);
		Assert.Equal (0f, Wheel (c, 2).motorTorque);
		// A paused car holds 1350 brake torque on each wheel, well above the 750 from the brake
		// pad.
		Assert.All (c.wheels, w => Assert.Equal (1350f, w.GetComponent<WheelCollider> ().brakeTorque));
	}

	[Fact]
	public void RotationSteersFromTheAxisOrTheTilt ()
	{
		MainCamera ();
		CarController c = Drive ("car");
		c.gameObject.AddComponent<Rotation> ();
		Input.SetAxis ("Horizontal", 0.5f);
		// Half the Horizontal axis is expected to give 15 degrees on front wheel 0 after 0.04 s.
		Run (0.04f);
		Assert.Equal (15f, Wheel (c, 0).steerAngle);
		// With the steering pref at 1 the x tilt steers instead. A tilt of 2 is expected to end at
		// a steer of 30, not 60.
		PlayerPrefs.SetInt ("steering", 1);
		Input.acceleration = new Vector3 (2f, 0f, 0f);
		Engine.Frame ();
		Assert.Equal (30f, c.steer);
	}

	[Fact]
	public void RadarFollowsTheTrafficAroundItsVehicleWhileEnabled ()
	{
		RadarSystem radar = Obj ("bus").AddComponent<RadarSystem> ();
		// The radar's vehicle is turned 90 degrees about y. A car 20 ahead along world z therefore
		// lands at (-20, 0, 0) in the radar's own frame, and the car 500 away is left out.
		radar.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
		GameObject taxi = Obj ("taxi"), far = Obj ("far");
		taxi.tag = far.tag = "cars";
		taxi.transform.position = new Vector3 (0f, 0f, 20f);
		far.transform.position = new Vector3 (0f, 0f, 500f);
		Engine.Frame ();
		Assert.Equal (new Vector3 (-20f, 0f, 0f), Assert.Single (radar.traffic));
		// While the radar is disabled its list keeps the last position, even though the taxi has
		// moved to the origin.
		radar.enabled = false;
		taxi.transform.position = Vector3.zero;
		Engine.Frame ();
		Assert.Equal (new Vector3 (-20f, 0f, 0f), Assert.Single (radar.traffic));
	}

	[Fact]
	public void CameraButtonTogglesTheInnerCameraAndItsIcon ()
	{
		MainCamera ();
		Obj ("buttons").AddComponent<Mybutton> ();
		// The inner camera and the button start inactive. The button is activated only after its
		// sprite, audio source and script fields are set.
		GameObject inner = Obj ("inner", false);
		inner.tag = "innerCamera";
		GameObject button = Button ("camera", 0f, 0f, false);
		SpriteRenderer icon = button.AddComponent<SpriteRenderer> ();
		Sprite outside = icon.sprite = new Sprite ();
		button.AddComponent<AudioSource> ();
		CameraSwitchScript s = button.AddComponent<CameraSwitchScript> ();
		s.InsideCamera = inner;
		s.cam2 = new Sprite ();
		s.clip = new AudioClip { name = "click" };
		button.SetActive (true);
		// Each tap flips the inner camera and the icon between the two sprites, and logs the click
		// clip being played.
		Tap (button);
		Assert.True (inner.activeSelf);
		Assert.Same (s.cam2, icon.sprite);
		Assert.Contains ("PlayOneShot click", Engine.Log);
		Tap (button);
		Assert.False (inner.activeSelf);
		Assert.Same (outside, icon.sprite);
	}

	/// <summary>
	/// Builds level 3's car as the bus, with a box collider, eleven child parts and three life
	/// icons. It sets lifeCount to 3 and the script's own tag field to 1.
	/// </summary>
	heicalcollision Bus ()
	{
		Level (3);
		car.AddComponent<BoxCollider> ();
		for (int i = 0; i < 11; i++)
			Obj ("part" + i).transform.parent = car.transform;
		heicalcollision h = car.AddComponent<heicalcollision> ();
		h.playerLife = new[] { Obj ("life1"), Obj ("life2"), Obj ("life3") };
		h.lifeCount = 3;
		h.tag = 1;
		return Wire (h);
	}

	[Fact]
	public void HittingACivilianFailsAfterTheCrashView ()
	{
		heicalcollision h = Bus ();
		// The car camera is switched on and the main camera off, so the test can see the crash
		// view hand back to the main camera.
		h.carcamera.SetActive (true);
		cam.GetComponent<Camera> ().enabled = false;
		GameObject civilian = Rider ("civilian");
		civilian.tag = "civilian";
		// The civilian starts 50 below the origin, apart from the car, until Move brings the car
		// onto it.
		civilian.AddComponent<BoxCollider> ().transform.position = new Vector3 (0f, -50f, 0f);
		civilian.GetComponent<CharterScript> ().enabled = true;
		Move (car, civilian);
		Assert.Equal ("You have killed a Civilian", h.levelFailText.text);
		Assert.True (civilian.GetComponent<Animation> ().IsPlaying ("death"));
		Assert.False (civilian.GetComponent<CharterScript> ().enabled || h.carcontrol.activeSelf);
		// After 0.1 s the main camera is back and the car camera is off, but the fail dialog
		// waits. After 4 s more it shows and time stops.
		Run (0.1f);
		Assert.True (cam.GetComponent<Camera> ().enabled);
		Assert.False (h.carcamera.activeSelf || dialogs.failed.activeSelf);
		Run (4f);
		Assert.True (dialogs.failed.activeSelf);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void HitsCostLivesUntilTheLastOneFails ()
	{
		heicalcollision h = Bus ();
		GameObject cone = Button ("cone", 0f, -50f);
		// Each hit hides the last icon still shown: index 2, then 1, then 0. The pause collider
		// stays enabled until the third hit. The car is put back at the origin and a frame stepped
		// so that the contact ends before the next hit.
		for (int hit = 1; hit <= 3; hit++) {
			Move (car, cone);
			car.transform.position = Vector3.zero;
			Engine.Frame ();
			Assert.False (h.playerLife [3 - hit].activeSelf);
			Assert.Equal (hit < 3, pause.GetComponent<BoxCollider> ().enabled);
		}
		// There is one vibration per hit, and the fail dialog shows 4.1 s after the last hit.
		Assert.Equal (3, Count ("Vibrate"));
		Run (4.1f);
		Assert.True (dialogs.failed.activeSelf);
	}

	[Fact]
	public void HitTrafficCarsDriveOnFromTheirOwnHitsAndHitsStillCostLives ()
	{
		heicalcollision h = Bus ();
		GameObject cone = Button ("cone", 20f, -50f);
		CharterScript[] drives = new CharterScript[2];
		GameObject[] bodies = new GameObject[2];
		// Two taxis have CharterScript tag fields 1 and 2. Each has a body tagged cars at x 0 or
		// 10, parented under it.
		for (int i = 0; i < 2; i++) {
			GameObject taxi = Rider ("taxi" + i);
			drives [i] = taxi.GetComponent<CharterScript> ();
			drives [i].tag = i + 1;
			drives [i].enabled = true;
			bodies [i] = Button ("taxi body" + i, i * 10f, -50f);
			bodies [i].tag = "cars";
			bodies [i].transform.parent = taxi.transform;
		}
		h.traficCars = new[] { drives [0].gameObject, drives [1].gameObject };
		// Taxi 0 is hit at 0 s and taxi 1 at 1 s. Taxi 0 is still stopped at 2.9 s and driving at
		// 3.1 s. Taxi 1 is stopped at 3.1 s, 2.1 s after its own hit, and driving by 4.1 s.
		Move (car, bodies [0]);
		Run (1f);
		Move (car, bodies [1]);
		Assert.False (drives [0].enabled || drives [1].enabled);
		Run (1.9f);
		Assert.False (drives [0].enabled);
		Run (0.2f);
		Assert.True (drives [0].enabled);
		Assert.False (drives [1].enabled);
		Run (1f);
		Assert.True (drives [1].enabled);
		// The two taxi hits and the cone make three hits, so the first icon goes and the fail
		// dialog follows.
		Move (car, cone);
		Assert.False (h.playerLife [0].activeSelf);
		Run (4.1f);
		Assert.True (dialogs.failed.activeSelf);
	}
}

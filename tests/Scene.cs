using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Does the engine's part for the tests: builds what a scene holds, then taps, moves and runs
// frames. Every test starts from Engine.Reset with no saved settings.
public abstract class Scene
{
	protected GameObject cam, car, pause;
	protected GameDialogs dialogs;

	protected Scene ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Engine.SceneLoaded = null;
		Engine.Scenes = new[] { "StartMenu", "VehicleSelection", "LevelSelection" }
			.Concat (Enumerable.Range (1, 15).Select (i => "Level" + i)).ToArray ();
		TimeController.isGamePaused = TimeController.isTimeOver = false;
	}

	protected static GameObject Obj (string name, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.SetActive (active);
		return go;
	}

	protected static Camera MainCamera ()
	{
		GameObject go = Obj ("Main Camera");
		go.tag = "MainCamera";
		return go.AddComponent<Camera> ();
	}

	// A collider 10 units in front of a camera at the origin: x from -9 to 9 and y from -5 to 5
	// are on screen.
	protected static GameObject Button (string name, float x, float y = 0f, bool active = true)
	{
		GameObject go = Obj (name, active);
		go.AddComponent<BoxCollider> ();
		go.transform.position = new Vector3 (x, y, 10f);
		return go;
	}

	// A trigger off screen, apart from every other.
	protected static GameObject Zone (string name, float x)
	{
		GameObject go = Button (name, x * 10f, 100f);
		go.GetComponent<BoxCollider> ().isTrigger = true;
		return go;
	}

	// A walker: an animation and its CharterScript, off, with a path of one point.
	protected static GameObject Rider (string name, bool active = true)
	{
		GameObject go = Obj (name, active);
		go.AddComponent<Animation> ();
		CharterScript walk = go.AddComponent<CharterScript> ();
		walk.enabled = false;
		walk.path = Obj (name + " path").transform;
		GameObject point = Obj ("point");
		point.transform.position = new Vector3 (5f, 0f, 0f);
		point.transform.parent = walk.path;
		return go;
	}

	// The Inspector's references: each unset GameObject field gets an inactive object of its name
	// with an Image, each unset TextMesh field a text.
	protected static T Wire<T> (T script) where T : Component
	{
		foreach (FieldInfo f in script.GetType ().GetFields ().Where (f => !f.IsStatic && f.GetValue (script) == null)) {
			if (f.FieldType == typeof(GameObject)) {
				GameObject go = Obj (f.Name, false);
				go.AddComponent<Image> ();
				f.SetValue (script, go);
			} else if (f.FieldType == typeof(TextMesh))
				f.SetValue (script, Obj (f.Name).AddComponent<TextMesh> ());
		}
		return script;
	}

	// The ad manager with the interstitial "inter", given its other ids before it wakes and requests.
	protected static DMAD Ads (System.Action<DMAD> ids = null)
	{
		GameObject go = Obj ("DMAD", false);
		DMAD ads = go.AddComponent<DMAD> ();
		ads.gPInterstitialID = "inter";
		if (ids != null)
			ids (ads);
		go.SetActive (true);
		return ads;
	}

	// A level: the main camera with its music and dialogs, the player's car with its radar, the
	// pause button under "controllers", and the ad manager.
	protected void Level (int index)
	{
		Load (index);
		Ads ();
		cam = MainCamera ().gameObject;
		cam.AddComponent<AudioSource> ();
		car = Obj ("car");
		car.AddComponent<Rigidbody> ();
		car.AddComponent<RadarSystem> ();
		pause = Button ("pause", 8f, 4f);
		pause.tag = "pause";
		pause.transform.parent = Obj ("controllers").transform;
		dialogs = cam.AddComponent<GameDialogs> ();
		dialogs.car = car;
		Wire (dialogs);
	}

	// A drivable vehicle as the levels hold it: a 1500 kg body, four wheels, two front disks, and
	// its pedals, gear pad, joystick and camera button in front of the main camera.
	protected static CarController Drive (string name, bool on = true)
	{
		GameObject body = Obj (name);
		body.AddComponent<Rigidbody> ().mass = 1500f;
		CarController c = body.AddComponent<CarController> ();
		c.enabled = on;
		c.hcamera = Camera.main;
		c.enginePower = 1000f;
		c.GasPad = Button ("gas", -6f, -3f);
		c.BreakPad = Button ("brake", -3f, -3f);
		c.GearPad = Button ("gear", 3f, -3f);
		c.joystick = Button ("joystick", 6f, -3f);
		c.cameraS = Button ("camera", 6f, 2f);
		c.GearPad.AddComponent<SpriteRenderer> ();
		c.joystick.AddComponent<SpriteRenderer> ();
		c.inerCam = Obj ("inner", false);
		c.wheels = Enumerable.Range (0, 4).Select (i => Obj ("wheel" + i).AddComponent<WheelCollider> ().transform).ToArray ();
		c.frdisks = new[] { Obj ("disk0").transform, Obj ("disk1").transform };
		c.tyre = new Transform[0];
		c.gearForward = new Sprite ();
		c.gearReverse = new Sprite ();
		c.joyForward = new Sprite ();
		c.joyReverse = new Sprite ();
		return c;
	}

	protected static WheelCollider Wheel (CarController c, int index)
	{
		return c.wheels [index].GetComponent<WheelCollider> ();
	}

	protected static void Load (int level)
	{
		Application.LoadLevel (level);
		Engine.Frame ();
	}

	protected static void Run (float seconds)
	{
		for (float t = 0.02f; t < seconds + 0.01f; t += 0.02f)
			Engine.Frame ();
	}

	protected static void Point (GameObject target)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
	}

	protected static void Press (GameObject target)
	{
		Point (target);
		Input.SetMouseButton (0, true);
		Engine.Frame ();
	}

	protected static void Release ()
	{
		Input.SetMouseButton (0, false);
		Engine.Frame ();
	}

	protected static void Tap (GameObject target)
	{
		Press (target);
		Release ();
	}

	protected static void Finger (GameObject target, TouchPhase phase)
	{
		Input.SetTouches (new Touch { position = Camera.main.WorldToScreenPoint (target.transform.position), phase = phase });
		Engine.Frame ();
	}

	protected static void Escape ()
	{
		Input.SetKey (KeyCode.Escape, true);
		Input.SetKey (KeyCode.Escape, false);
		Engine.Frame ();
	}

	// Moves mover onto place and runs the frame in which their contact begins.
	protected static void Move (GameObject mover, GameObject place)
	{
		mover.transform.position = place.transform.position;
		Engine.Frame ();
	}

	protected static int Count (string line)
	{
		return Engine.Log.Count (l => l == line);
	}
}

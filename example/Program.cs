// Starts the game as the engine would: builds the main menu, taps "play", then on the vehicle
// selection steps the option and taps "select". Every line the game shows is printed as it comes.
using System;
using UnityEngine;

static class Program
{
	static void Main ()
	{
		Engine.Scenes = new[] { "StartMenu", "VehicleSelection", "LevelSelection", "Level1", "Level2", "Level3" };
		Engine.SceneLoaded = index => {
			Console.WriteLine ("== scene " + index + " loaded: " + Application.loadedLevelName);
			if (index == 1)
				VehicleSelection ();
		};

		// Scene 0, the main menu, with the ad manager that every scene after it keeps.
		Camera ();
		GameObject ads = new GameObject ("DMAD");
		ads.SetActive (false);
		ads.AddComponent<DMAD> ().gPInterstitialID = "example-interstitial";
		ads.SetActive (true);
		new GameObject ("mainmenu").AddComponent<mainmenu> ();
		GameObject play = Button ("play", 0f);
		Run (20);

		Tap (play);
		Run (1);
		GameObject selection = GameObject.Find ("selection");
		excavatorselectionscript script = selection.GetComponent<excavatorselectionscript> ();
		Tap (script.right);
		Console.WriteLine ("== option " + excavatorselectionscript.bus + (script.textLocked.activeSelf ? " locked at " + script.prices.text : " open"));
		Tap (GameObject.Find ("select"));
		Console.WriteLine ("== still in scene " + Application.loadedLevel + "; back to option 1");
		Tap (script.left);
		Tap (GameObject.Find ("select"));
	}

	// Scene 1: the vehicle options, the arrows, "select" and the lock and price texts.
	static void VehicleSelection ()
	{
		Camera ();
		GameObject selection = new GameObject ("selection");
		excavatorselectionscript s = selection.AddComponent<excavatorselectionscript> ();
		s.textLocked = new GameObject ("locked");
		s.prices = new GameObject ("price").AddComponent<TextMesh> ();
		s.totalSCore = new GameObject ("total").AddComponent<TextMesh> ();
		s.blue = new GameObject ("blue");
		s.green = new GameObject ("green");
		s.yellow = new GameObject ("yellow");
		s.purple = new GameObject ("purple");
		s.red = new GameObject ("red");
		s.blueb = new GameObject ("blueb");
		s.greenb = new GameObject ("greenb");
		s.yellowb = new GameObject ("yellowb");
		s.purpleb = new GameObject ("purpleb");
		s.redb = new GameObject ("redb");
		s.left = Button ("left", -3f);
		s.right = Button ("right", 3f);
		Button ("select", 0f);
	}

	static void Camera ()
	{
		GameObject cam = new GameObject ("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
	}

	// A button: a collider 10 units in front of the camera.
	static GameObject Button (string name, float x)
	{
		GameObject button = new GameObject (name);
		button.AddComponent<BoxCollider> ();
		button.transform.position = new Vector3 (x, 0f, 10f);
		return button;
	}

	static void Tap (GameObject button)
	{
		Console.WriteLine ("== tap " + button.name);
		Input.mousePosition = UnityEngine.Camera.main.WorldToScreenPoint (button.transform.position);
		Input.SetMouseButton (0, true);
		Engine.Frame ();
		Input.SetMouseButton (0, false);
		Engine.Frame ();
	}

	static void Run (int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame ();
	}
}

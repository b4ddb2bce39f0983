/*
 * Plays the level scripts through their stages. Each fact builds a level with Level or a local
 * builder, moves the car, boy or player into trigger zones with Move, runs frames, and asserts on
 * kinematic bodies, rider and dialog activity, saved prefs and static counters. Builders end with
 * Wire, so every GameObject and TextMesh field the assertions read exists. Paired Run calls
 * bracket a delay, checking that a dialog is still hidden just before it and shown just after.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stages: bus stops, car, truck and pizza runs, the shop, the destination and the excavator.
public class StageTests : Scene
{
	// A stop: a marker with a mesh and, under it, its trigger with the stop's tag.
	static GameObject Stop (string tag, float x)
	{
		// The trigger hangs under the marker so that, after contact, the test can read the
		// marker's tag and renderer through the trigger's parent.
		GameObject marker = Obj (tag + " marker");
		marker.AddComponent<MeshRenderer> ();
		GameObject trigger = Zone (tag, x);
		trigger.tag = tag;
		trigger.transform.parent = marker.transform;
		return trigger;
	}

	[Fact]
	public void BusBoardsRidersThenDropsThemOffAndSucceeds ()
	{
		Level (3);
		// The collider lets Move raise a contact between the car and each trigger.
		car.AddComponent<BoxCollider> ();
		pickAndDrop p = car.AddComponent<pickAndDrop> ();
		p.pCounter = 3;
		p.passangersLP1 = new[] { Rider ("a"), Rider ("b") };
		p.passangersLP2 = new[] { Rider ("c") };
		// Loading riders start active and unloading riders start inactive; the stops below toggle
		// them.
		p.passangersUP1 = new[] { Rider ("d", false), Rider ("e", false) };
		p.passangersUP2 = new[] { Rider ("f", false) };
		p.UnLoadParkings = new[] { Obj ("drop 1", false), Obj ("drop 2", false) };
		GameObject stop = Stop ("parking1", 1f);
		// Reaching the first stop holds the car kinematic, starts the first rider walking, retags
		// the marker as done and hides its mesh.
		Move (car, stop);
		Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (p.passangersLP1 [0].GetComponent<CharterScript> ().enabled);
		Assert.Equal ("done", stop.transform.parent.tag);
		Assert.False (stop.transform.parent.GetComponent<MeshRenderer> ().enabled);
		// Six seconds later the car is released and the first rider is gone, while the first
		// drop-off stays hidden until the second stop.
		Run (6f);
		Assert.False (car.GetComponent<Rigidbody> ().isKinematic || p.passangersLP1 [0].activeSelf || p.UnLoadParkings [0].activeSelf);
		Move (car, Stop ("parking2", 2f));
		Run (6f);
		Assert.True (p.UnLoadParkings [0].activeSelf && p.UnLoadParkings [1].activeSelf);
		Move (car, Stop ("parking10", 3f));
		Assert.True (p.passangersUP1 [0].activeSelf);
		// After ten seconds the unloaded rider idles and the counter has gone from 3 to 1.
		Run (10f);
		Assert.True (p.passangersUP1 [0].GetComponent<Animation> ().IsPlaying ("idle"));
		Assert.Equal (1, p.pCounter);
		Move (car, Stop ("parking11", 4f));
		// Success must appear between 10.2 and 10.7 seconds after the last stop.
		Run (10.2f);
		Assert.False (dialogs.success.activeSelf);
		Run (0.5f);
		Assert.True (dialogs.success.activeSelf);
	}

	CarLoading Stages ()
	{
		Level (6);
		car.AddComponent<BoxCollider> ();
		CarLoading s = car.AddComponent<CarLoading> ();
		s.carCam = Obj ("car camera");
		s.carCam.AddComponent<RCCCarCamera> ();
		s.Car1 = Obj ("car 1");
		s.Car2 = Obj ("car 2", false);
		s.finalTruck = Obj ("truck", false);
		s.Car2.AddComponent<RadarSystem> ();
		s.finalTruck.AddComponent<RadarSystem> ();
		s.passanger1 = Rider ("p1");
		s.passanger2 = Rider ("p2");
		s.passanger3 = Rider ("p3");
		s.passanger4 = Rider ("p4", false);
		s.passanger5 = Rider ("p5", false);
		s.passanger6 = Rider ("p6", false);
		// Cubes 4 to 6 hang under an inactive round 2 object, and all cubes are spaced 10 units
		// apart at y 200, so the second round stays hidden until the first is finished.
		GameObject round2 = Obj ("round 2", false);
		GameObject[] cubes = new GameObject[6];
		for (int i = 0; i < 6; i++) {
			cubes [i] = Obj ("pCube" + (i + 1));
			cubes [i].transform.position = new Vector3 (i * 10f, 200f, 0f);
			if (i >= 3)
				cubes [i].transform.parent = round2.transform;
		}
		s.pCube1 = cubes [0];
		s.pCube2 = cubes [1];
		s.pCube3 = cubes [2];
		s.pCube4 = cubes [3];
		s.pCube5 = cubes [4];
		s.pCube6 = cubes [5];
		return Wire (s);
	}

	[Fact]
	public void StageZonesFailInWaterSwapVehiclesAndSucceed ()
	{
		CarLoading s = Stages ();
		RCCCarCamera follow = s.carCam.GetComponent<RCCCarCamera> ();
		// Touching heightCube sets the camera's follow height to 1 and shows the second height
		// cube.
		Move (car, Zone ("heightCube", 1f));
		Assert.Equal (1f, follow.height);
		Assert.True (s.heightcube2.activeSelf);
		// des1Cube swaps the first car for the second, after which both the follow camera and the
		// dialogs target the second car.
		Move (car, Zone ("des1Cube", 2f));
		Assert.False (s.Car1.activeSelf);
		Assert.True (s.Car2.activeSelf);
		Assert.Same (s.Car2.transform, follow.playerCar);
		Assert.Same (s.Car2, dialogs.car);
		Move (car, Zone ("des3Cube", 3f));
		Assert.Same (s.finalTruck, dialogs.car);
		Assert.Equal (16f, follow.distance);
		// Water fails the stage after half a second, and des5Cube then shows success.
		Move (car, Zone ("bridgeWater", 4f));
		Run (0.5f);
		Assert.True (dialogs.failed.activeSelf);
		Move (car, Zone ("des5Cube", 5f));
		Run (0.5f);
		Assert.True (dialogs.success.activeSelf);
	}

	[Theory]
	[InlineData ("Parking,Parking2,Parking3", "Parking4,Parking5,Parking6")]
	[InlineData ("busParking,busParking2", "busParking3,busParking4")]
	public void StopsBoardRidersInTwoRoundsThenSucceed (string first, string second)
	{
		CarLoading s = Stages ();
		GameObject round2 = s.pCube4.transform.parent.gameObject;
		float x = 10f;
		// Second-round zones go under round 2, so they stay inactive until the first round ends; x
		// keeps counting so that no two zones overlap.
		foreach (string stop in second.Split (','))
			Zone (stop, x++).transform.parent = round2.transform;
		foreach (string stop in first.Split (',')) {
			Assert.False (round2.activeSelf);
			// Each first-round stop holds the car kinematic and releases it within four seconds.
			Move (car, Zone (stop, x++));
			Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
			Run (4f);
			Assert.False (car.GetComponent<Rigidbody> ().isKinematic);
		}
		Assert.True (round2.activeSelf);
		Assert.Equal (0, s.passangerCounter);
		foreach (string stop in second.Split (',')) {
			Assert.False (dialogs.success.activeSelf);
			Move (car, GameObject.Find (stop));
			Run (4f);
		}
		Run (0.5f);
		Assert.True (dialogs.success.activeSelf);
		Assert.True (s.passanger6.GetComponent<Animation> ().IsPlaying ("idle"));
	}

	[Fact]
	public void TruckAtItsDestinationStopsAndSucceedsTwoSecondsLater ()
	{
		Level (4);
		car.AddComponent<BoxCollider> ();
		Level2 l = Wire (car.AddComponent<Level2> ());
		// Touching the goal hides it, the rpm display and the gas image, and makes the truck
		// kinematic; success follows between 1.9 and 2.1 seconds later.
		GameObject goal = Zone ("truckDesCube", 1f);
		Move (car, goal);
		Assert.False (goal.activeSelf || l.rpm.activeSelf || l.gas.GetComponent<Image> ().enabled);
		Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		Run (1.9f);
		Assert.False (dialogs.success.activeSelf);
		Run (0.2f);
		Assert.True (dialogs.success.activeSelf);
	}

	[Fact]
	public void PizzaBoyBoardsTheCarAndDeliversThePizza ()
	{
		Level (7);
		GameObject boy = Obj ("boy");
		boy.AddComponent<Rigidbody> ();
		boy.AddComponent<BoxCollider> ();
		boy.AddComponent<Animation> ();
		maincharacter m = Wire (boy.AddComponent<maincharacter> ());
		// The joystick starts shown so that boarding can be seen to hide it.
		m.joystick.SetActive (true);
		GameObject door = Zone ("Cubecollidecar", 1f);
		// Boarding counts the boy once, switches on the car camera, canvas, seated character and
		// car control, and disables the door's collider.
		Move (boy, door);
		Assert.Equal (1, maincharacter.count);
		Assert.True (m.carcamera.activeSelf && m.canvas.activeSelf && m.charactersit.activeSelf && m.carcontrol.activeSelf);
		Assert.False (m.joystick.activeSelf || door.GetComponent<BoxCollider> ().enabled);
		Move (boy, Zone ("Parkingpizadelivery2", 2f));
		Assert.True (m.pizzalady.activeSelf);
		Assert.True (boy.GetComponent<Animation> ().IsPlaying ("idle"));
		// Delivery shows success between 10.1 and 10.3 seconds later and leaves time scale at
		// zero.
		Run (10.1f);
		Assert.False (dialogs.success.activeSelf);
		Run (0.2f);
		Assert.True (dialogs.success.activeSelf);
		Assert.Equal (0f, Time.timeScale);
	}

	checklistSelect Shop ()
	{
		MainCamera ();
		checklistSelect s = Obj ("shop").AddComponent<checklistSelect> ();
		s.cam = Camera.main;
		s.carsedan = Obj ("sedan", false);
		s.carsedan.AddComponent<Rigidbody> ().isKinematic = true;
		string[] tags = { "pizza1", "pizza2", "pizza3", "gotocashcounter" };
		// The four tagged buttons sit at x -4, -1, 2 and 5, all on screen for Tap.
		for (int i = 0; i < tags.Length; i++)
			Button (tags [i], i * 3f - 4f).tag = tags [i];
		return Wire (s);
	}

	[Fact]
	public void ShopGivesStartingCashCountsPizzasAndBringsTheSedan ()
	{
		// cashcheck is private and static, so it is cleared by reflection; with it false, the shop
		// shows a balance of 500 and a level bonus of 100.
		typeof(checklistSelect).GetField ("cashcheck", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		// Rebuilding the shop on every load gives Load (0) a fresh shop to read below.
		Engine.SceneLoaded = level => Shop ();
		checklistSelect shop = Shop ();
		// pizza1 is tapped twice, so the small count must be 2.
		foreach (string tag in new[] { "pizza1", "pizza1", "pizza2", "pizza3" })
			Tap (GameObject.FindWithTag (tag));
		Assert.Equal ("500", shop.cbalance.text);
		Assert.Equal (100, PlayerPrefs.GetInt ("levelbonus"));
		Assert.Equal (2, checklistSelect.countsmallpiza);
		Assert.Equal (1, checklistSelect.countMediumpiza);
		Assert.Equal (1, checklistSelect.countlargepiza);
		Tap (GameObject.FindWithTag ("gotocashcounter"));
		Assert.True (shop.carsedan.activeSelf && shop.cameracar.activeSelf && shop.canvas.activeSelf);
		Run (1f);
		Assert.False (shop.carsedan.GetComponent<Rigidbody> ().isKinematic);
		PlayerPrefs.SetInt ("myCash", 800);
		// After myCash is saved as 800, the rebuilt shop's balance shows 800 when read one frame
		// after the load.
		Load (0);
		Engine.Frame ();
		Assert.Equal ("800", GameObject.Find ("shop").GetComponent<checklistSelect> ().cbalance.text);
	}

	[Fact]
	public void DestinationPaysOnceAndFailObjectsFail ()
	{
		Level (3);
		GameObject player = Obj ("player");
		player.AddComponent<CharacterController> ();
		CollisionDetection d = Wire (player.AddComponent<CollisionDetection> ());
		d.controls.SetActive (true);
		GameObject goal = Button ("destination", 0f, 50f);
		// Each visit enters the goal and then leaves it, so the second entry must not pay again
		// and cash stays at 100.
		for (int visit = 0; visit < 2; visit++) {
			Move (player, goal);
			player.transform.position = Vector3.zero;
			Engine.Frame ();
		}
		Assert.Equal (100, PlayerPrefs.GetInt ("myCash"));
		Assert.Equal ("100", d.tmCash.text);
		Assert.True (dialogs.success.activeSelf);
		Assert.False (d.controls.activeSelf);
		Assert.Equal (0f, Time.timeScale);
		// A collider tagged fail shows the failed dialog on contact.
		GameObject rock = Button ("rock", 0f, 60f);
		rock.tag = "fail";
		Move (player, rock);
		Assert.True (dialogs.failed.activeSelf);
	}

	// The vehicle selection leaves "choice" at 1, so exc[1] keeps driving and the others stop.
	excavatormovement Excavator (out VehicleController vehicles)
	{
		Level (3);
		PlayerPrefs.SetInt ("choice", 1);
		// The listener starts disabled so that the handover can be seen to enable it.
		cam.AddComponent<AudioListener> ().enabled = false;
		vehicles = cam.AddComponent<VehicleController> ();
		CarController digger = Drive ("excavator"), dumper = Drive ("dumper", false);
		digger.gameObject.AddComponent<Rotation> ();
		dumper.gameObject.AddComponent<Rotation> ().enabled = false;
		dumper.GetComponent<Rigidbody> ().isKinematic = true;
		vehicles.excavator1 = digger.gameObject;
		vehicles.dumper = dumper.gameObject;
		vehicles.exc = new[] { digger.gameObject, Obj ("chosen") };
		// A one-second dig clip lets Run (1f) cover a whole scoop.
		digger.gameObject.AddComponent<Animation> () ["Take 001"].length = 1f;
		excavatormovement e = digger.gameObject.AddComponent<excavatormovement> ();
		e.hcamera = cam.GetComponent<Camera> ();
		e.joystick = Button ("dig", 0f, 3f);
		e.joystick.AddComponent<SpriteRenderer> ();
		e.joyForward = new Sprite ();
		e.joyReverse = new Sprite ();
		return Wire (e);
	}

	[Fact]
	public void ExcavatorDigsAndHandsOverToTheDumper ()
	{
		VehicleController vehicles;
		excavatormovement e = Excavator (out vehicles);
		// A tap flips the joystick sprite to reverse and plays the dig clip; a second later the
		// dumper takes over with its body no longer kinematic.
		Tap (e.joystick);
		Assert.Same (e.joyReverse, e.joystick.GetComponent<SpriteRenderer> ().sprite);
		Assert.True (e.GetComponent<Animation> ().IsPlaying ("Take 001"));
		Run (1f);
		Assert.True (e.dumperArrow.activeSelf);
		Assert.False (e.joystick.activeSelf || vehicles.excavator1.GetComponent<CarController> ().enabled);
		Assert.True (vehicles.dumper.GetComponent<CarController> ().enabled && vehicles.dumper.GetComponent<Rotation> ().enabled);
		Assert.False (vehicles.dumper.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (cam.GetComponent<AudioListener> ().enabled);
		// ApplyBreaks reaches both vehicles, and each logs its own line.
		vehicles.ApplyBreaks (true);
		Assert.Contains ("excavator breaks", Engine.Log);
		Assert.Contains ("dumper breaks", Engine.Log);
	}

	[Fact]
	public void ExcavatorHandsOverOnlyAtTheExactScoopCount ()
	{
		VehicleController vehicles;
		excavatormovement e = Excavator (out vehicles);
		Engine.Frame ();
		// With two scoops required, the first dig only shows the refill text; the arrow appears
		// after the second.
		e.howManyTimesPick = 2;
		Tap (e.joystick);
		Run (1f);
		Assert.True (e.fillAgainTextMesh.activeSelf);
		Assert.False (e.dumperArrow.activeSelf);
		Tap (e.joystick);
		Assert.False (e.fillAgainTextMesh.activeSelf);
		Run (1f);
		Assert.True (e.dumperArrow.activeSelf);
	}

	[Fact]
	public void VehicleSnapsOnceIntoTheParkingBelowIt ()
	{
		GameObject vehicle = Obj ("vehicle");
		vehicle.AddComponent<Rigidbody> ();
		Detection d = vehicle.AddComponent<Detection> ();
		d.parking = Obj ("mark", false);
		d.parkingRef = Obj ("place");
		d.parkingRef.transform.position = new Vector3 (3f, 0f, 4f);
		// A 20 by 1 by 20 lot centred 5 units under the vehicle is the parking below it.
		BoxCollider lot = Obj ("Parking").AddComponent<BoxCollider> ();
		lot.size = new Vector3 (20f, 1f, 20f);
		lot.transform.position = new Vector3 (0f, -5f, 0f);
		vehicle.transform.position = new Vector3 (0f, 1f, 0f);
		Engine.Frame ();
		// The vehicle takes the reference's x and z but keeps its own y of 1, shows the mark and
		// turns kinematic.
		Assert.Equal (new Vector3 (3f, 1f, 4f), vehicle.transform.position);
		Assert.True (d.parking.activeSelf && vehicle.GetComponent<Rigidbody> ().isKinematic);
		// Moving the reference and running another frame must not move the vehicle again.
		d.parkingRef.transform.position = Vector3.zero;
		Engine.Frame ();
		Assert.Equal (new Vector3 (3f, 1f, 4f), vehicle.transform.position);
	}
}

using UnityEngine;
using Xunit;

// The small scripts: the monster spawner, the manual stick, movers, paths and the button check.
public class PropTests : Scene
{
	[Fact]
	public void TouchedObjectIsDestroyedAndAnEnemySpawnsOnTheTopEdge ()
	{
		MainCamera ();
		Obj ("touch").AddComponent<EasyTouch> ();
		Monster monster = Obj ("monster").AddComponent<Monster> ();
		monster.enemy = Obj ("enemy", false);
		GameObject box = Button ("box", 0f);
		// While the spawner is disabled, a tap must leave the box in place; only the second tap,
		// with the spawner enabled, destroys it.
		monster.enabled = false;
		Tap (box);
		Assert.True (box);
		monster.enabled = true;
		Tap (box);
		Assert.False (box);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Untagged"), o => o.name == "enemy(Clone)");
		GameObject spawned = GameObject.Find ("enemy(Clone)");
		Assert.InRange (Camera.main.WorldToScreenPoint (spawned.transform.position).y, 479.9f, 480.1f);
	}

	[Fact]
	public void AndroidHidesTheStickAndDrivesItFromTheAxes ()
	{
		EasyJoystick stick = Obj ("stick").AddComponent<EasyJoystick> ();
		Obj ("control").AddComponent<ManualControl> ().Joystick = stick;
		Input.SetAxis ("Horizontal", 0.5f);
		Input.SetAxis ("Vertical", -1f);
		Engine.Frame ();
		Assert.True (stick.visible);
		// The first frame runs on the default platform, where the stick stays visible; only after
		// switching to Android is it hidden and fed the axes set above.
		Application.platform = RuntimePlatform.Android;
		Engine.Frame ();
		Assert.False (stick.visible);
		Assert.Equal (0.5f, stick.JoystickAxis.x);
		Assert.Equal (-1f, stick.JoystickAxis.y);
	}

	[Fact]
	public void BulletRiserChaserCubeAndWalkerMove ()
	{
		GameObject bullet = Obj ("bullet"), riser = Obj ("riser"), chaser = Obj ("chaser"), cube = Obj ("cube");
		bullet.AddComponent<Bullet> ();
		riser.AddComponent<DelItSelf> ();
		chaser.AddComponent<enem> ().Target = Obj ("target").transform;
		chaser.transform.position = new Vector3 (0f, 0f, 10f);
		cube.AddComponent<cuberotatecamera> ();
		GameObject walker = Rider ("walker");
		CharterScript walk = walker.GetComponent<CharterScript> ();
		walk.enabled = true;
		// Run (1f) steps fifty 0.02-second frames, so the values below are one second of movement:
		// the bullet 0.8 along z, the riser up to 5, and the chaser one unit from z 10 toward its
		// target at the origin.
		Run (1f);
		Assert.Equal (0.8f, bullet.transform.position.z, 3);
		Assert.Equal (5f, riser.transform.position.y, 3);
		Assert.Equal (9f, chaser.transform.position.z, 3);
		Assert.Equal (0.643f, cube.transform.forward.x, 3);
		Assert.Equal (new Vector3 (2f, 0f, 0f), walker.transform.position);
		// With the walker disabled and time scale zero, it stays at x 2, while the bullet no
		// longer exists after these further 1.1 seconds.
		walk.enabled = false;
		Time.timeScale = 0f;
		Run (1.1f);
		Assert.Equal (new Vector3 (2f, 0f, 0f), walker.transform.position);
		Assert.False (bullet);
	}

	[Fact]
	public void PathShowDrawsALineBetweenNeighbouringPoints ()
	{
		PathShow path = Obj ("path").AddComponent<PathShow> ();
		for (int i = 1; i <= 3; i++) {
			GameObject point = Obj ("point" + i);
			point.transform.position = new Vector3 (i, 0f, 0f);
			point.transform.parent = path.transform;
		}
		// Children at x 1, 2 and 3 give exactly two lines, one per neighbouring pair, with none
		// closing back to the first.
		Engine.DrawGizmos ();
		Assert.Equal (new[] {
			"Gizmos.DrawLine (1.00, 0.00, 0.00) (2.00, 0.00, 0.00)",
			"Gizmos.DrawLine (2.00, 0.00, 0.00) (3.00, 0.00, 0.00)"
		}, Engine.Log);
	}

	[Fact]
	public void MybuttonTellsWhetherAButtonIsTheColliderUnderThePointer ()
	{
		Camera main = MainCamera ();
		Obj ("buttons").AddComponent<Mybutton> ();
		GameObject button = Button ("ok", 0f), other = Button ("cancel", 3f);
		Engine.Frame ();
		Point (button);
		Assert.True (Mybutton.HitChecker (button));
		Assert.True (Mybutton.HitChecker (button, main));
		Assert.False (Mybutton.HitChecker (other));
		// The cover sits at z 5, between the camera at the origin and the button at z 10, so it
		// takes the hit and the button no longer counts.
		Button ("cover", 0f).transform.position = new Vector3 (0f, 0f, 5f);
		Assert.False (Mybutton.HitChecker (button));
	}
}

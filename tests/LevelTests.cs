/*
 * Tests a level's start dialog, timer, settings and dialogs through the host engine. Each test
 * builds scene 3, 4 or 5 with the shared helpers, adds the scripts under test, then taps buttons
 * or calls dialog methods and runs game time. It asserts on active objects, texts, PlayerPrefs,
 * Time.timeScale and the loaded level. Application.LoadLevel only records the index and applies it
 * at the end of a frame, which is why a frame follows Btn_Next, Btn_Restart and Btn_Main before
 * the level is checked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A level's frame: the start dialog, the timer with its settings, and the dialogs.
public class LevelTests : Scene
{
	/// <summary>
	/// Puts a TimeController on the main camera. It wires in the pause button, a settings button
	/// and three control-mode buttons that start inactive.
	/// </summary>
	TimeController Timer ()
	{
		TimeController t = cam.AddComponent<TimeController> ();
		t.cam = cam.GetComponent<Camera> ();
		t.buttonPaused = pause;
		t.settings = Button ("settings", -8f, 4f);
		t.cartilt = Button ("cartilt", -4f, 1f, false);
		t.carsteer = Button ("carsteer", 0f, 1f, false);
		t.carbutton = Button ("carbutton", 4f, 1f, false);
		return Wire (t);
	}

	[Fact]
	public void StartButtonStartsTheLevel ()
	{
		Level (3);
		TimeController timer = Timer ();
		// The timer, the radar and the pause collider start off, so the test can show that the
		// start tap turns them all on once the 0.1 s loading screen is gone.
		timer.enabled = false;
		car.GetComponent<RadarSystem> ().enabled = false;
		pause.GetComponent<BoxCollider> ().enabled = false;
		LevelStart start = Obj ("start").AddComponent<LevelStart> ();
		start.LSB = Button ("go", 0f);
		start.cam = cam.GetComponent<Camera> ();
		start.car = car;
		Wire (start);
		Tap (start.LSB);
		Assert.False (start.MD.activeSelf);
		Assert.True (start.Loading.activeSelf);
		Assert.False (timer.enabled);
		Run (0.1f);
		Assert.False (start.Loading.activeSelf);
		Assert.True (start.timegame.activeSelf && start.cash.activeSelf && timer.enabled);
		Assert.True (car.GetComponent<RadarSystem> ().enabled && pause.GetComponent<BoxCollider> ().enabled);
		// The main camera's audio is expected to be silent once the level runs.
		Assert.Equal (0f, cam.GetComponent<AudioSource> ().volume);
	}

	[Fact]
	public void TimerShowsColourTimeAndCashAndPauses ()
	{
		Level (3);
		// Vehicle option 2 is expected to show the green object and hide the blue one.
		excavatorselectionscript.bus = 2;
		TimeController t = Timer ();
		Run (0.5f);
		Assert.True (t.green.activeSelf);
		Assert.False (t.blue.activeSelf);
		Assert.Equal ("100$", t.cash.text);
		// Half a second into the level the count reads 299 of 300.
		Assert.Equal ("299 / 300", t.timeTM.text);
		Tap (pause);
		Assert.True (dialogs.paused.activeSelf && TimeController.isGamePaused);
		Assert.Equal (0f, Time.timeScale);
		// On Android, Escape while paused goes back to scene 0.
		Application.platform = RuntimePlatform.Android;
		Escape ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PauseStopsTheCountAndTimesUpFiresOnce ()
	{
		Level (3);
		TimeController t = Timer ();
		Tap (pause);
		// While paused, a full second passes without the time left changing.
		float left = t.timeToCompleteLevel;
		Run (1f);
		Assert.Equal (left, t.timeToCompleteLevel);
		dialogs.Btn_Resume ();
		// With 0.01 s left after resuming, one second is enough to reach times-up. Times-up shows
		// its dialog, stops time and asks for exactly one ad.
		t.timeToCompleteLevel = 0.01f;
		int asked = Count ("Analytics AdRequested");
		Run (1f);
		Assert.True (dialogs.timesup.activeSelf && TimeController.isTimeOver);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (asked + 1, Count ("Analytics AdRequested"));
	}

	[Fact]
	public void SettingsShowTheControlModesOneByOneAndAPickHidesThem ()
	{
		Level (3);
		TimeController t = Timer ();
		// The mode buttons appear one at a time: tilt by 0.1 s, then steer and buttons by 0.3 s.
		// Picking steer sets the static flag and hides all three.
		Tap (t.settings);
		Run (0.1f);
		Assert.True (t.cartilt.activeSelf);
		Assert.False (t.carsteer.activeSelf);
		Run (0.2f);
		Assert.True (t.carsteer.activeSelf && t.carbutton.activeSelf);
		Tap (t.carsteer);
		Assert.True (TimeController.controllsteer);
		Assert.False (t.cartilt.activeSelf || t.carsteer.activeSelf || t.carbutton.activeSelf);
	}

	[Fact]
	public void SuccessShowsItsDialogHidesTheControlsAndUnlocksTheNextLevel ()
	{
		Level (4);
		// The dialog's cash text reads the pref on the next frame.
		PlayerPrefs.SetInt ("myCash", 700);
		Engine.Frame ();
		Assert.Equal ("700", dialogs.tmcash.text);
		// Level n lives in scene n + 2, since the menu tests load scene 3 for level 1. Finishing
		// scene 4, which is level 2, therefore opens level 3. Next goes to scene 2, the level
		// list.
		dialogs.Dia_Success ();
		Assert.True (dialogs.success.activeSelf && dialogs.allBG.activeSelf);
		Assert.False (car.GetComponent<RadarSystem> ().enabled || pause.activeSelf || dialogs.gas.GetComponent<Image> ().enabled);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Contains ("Analytics AdRequested", Engine.Log);
		dialogs.Btn_Next ();
		Engine.Frame ();
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void OtherDialogsShowAndGameOverAsksForNoAd ()
	{
		Level (5);
		Engine.Frame ();
		// Failed, times-up and paused each ask for one ad, three in all. Game over asks for none.
		int asked = Count ("Analytics AdRequested");
		dialogs.Dia_Failed ();
		dialogs.Dia_TimesUp ();
		dialogs.Dia_Paused (true);
		Assert.True (dialogs.failed.activeSelf && dialogs.timesup.activeSelf && dialogs.paused.activeSelf);
		Assert.Equal (asked + 3, Count ("Analytics AdRequested"));
		dialogs.Dia_GameOver ();
		Assert.True (dialogs.gameover.activeSelf);
		Assert.Equal (asked + 3, Count ("Analytics AdRequested"));
		// Time is stopped first, so the test can show that resume sets the time scale back to 1.
		Time.timeScale = 0f;
		dialogs.Btn_Resume ();
		Assert.False (dialogs.paused.activeSelf || TimeController.isGamePaused);
		Assert.True (car.GetComponent<RadarSystem> ().enabled && dialogs.carControls.activeSelf);
		Assert.Equal (1f, Time.timeScale);
		// Restart shows the loading screen and reloads scene 5. Main goes to scene 0.
		dialogs.Btn_Restart ();
		Assert.True (dialogs.loading.activeSelf);
		Engine.Frame ();
		Assert.Equal (5, Application.loadedLevel);
		dialogs.Btn_Main ();
		Engine.Frame ();
		Assert.Equal (0, Application.loadedLevel);
	}
}

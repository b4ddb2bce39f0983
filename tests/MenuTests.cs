/*
 * Tests the screens before a level through the host engine: the main menu, the vehicle and level
 * selection, the ad manager and the exit button. Each test builds the scene with the shared
 * helpers and taps buttons or presses Escape. It checks logged lines, PlayerPrefs, static
 * selections and the scene that loads. Application.platform is static host state, so the Android
 * and iOS cases set it first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The menus before a level: main menu, vehicle and level selection, the ad manager, the exit button.
public class MenuTests : Scene
{
	[Fact]
	public void MainMenuAsksForAnAdOpensStorePagesAndPlays ()
	{
		MainCamera ();
		Ads ();
		Obj ("menu").AddComponent<mainmenu> ();
		GameObject play = Button ("play", 0f), exit = Button ("exit", 6f);
		// The menu is expected to show an interstitial within 0.4 s of starting.
		Run (0.4f);
		Assert.Contains ("Interstitial shown: inter", Engine.Log);
		Tap (Button ("moreapps", 3f));
		Tap (Button ("feedback", -3f));
		Tap (exit);
		// Off Android, the more-apps and feedback buttons each open one store page. Exit logs no
		// Android call.
		Assert.Equal (2, Engine.Log.Count (l => l.StartsWith ("OpenURL https://play.google.com/store/")));
		Assert.DoesNotContain (Engine.Log, l => l.StartsWith ("Android"));
		Tap (play);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuShowsTheNativeExitDialogOnAndroid ()
	{
		// On Android, Escape and the exit tap each show the native exit dialog, but it is created
		// only once: one create and two shows.
		Application.platform = RuntimePlatform.Android;
		MainCamera ();
		Ads ();
		Obj ("menu").AddComponent<mainmenu> ();
		GameObject exit = Button ("exit", 0f);
		Engine.Frame ();
		Escape ();
		Tap (exit);
		Assert.Equal (1, Count ("Android com.unity.exitdialog.MainActivity.CreateExitDialog"));
		Assert.Equal (2, Count ("Android com.unity.exitdialog.MainActivity.ShowExitDialog"));
	}

	[Fact]
	public void PlayButtonStartsTheGame ()
	{
		Obj ("buttons").AddComponent<MainButtons> ().Btn_Play ();
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
	}

	/// <summary>
	/// Builds the vehicle selection with left, right and select buttons on the main camera.
	/// </summary>
	excavatorselectionscript Selection ()
	{
		MainCamera ();
		excavatorselectionscript s = Obj ("selection").AddComponent<excavatorselectionscript> ();
		s.left = Button ("left", -3f);
		s.right = Button ("right", 3f);
		Button ("select", 0f, -3f);
		return Wire (s);
	}

	[Fact]
	public void VehicleOptionsShowAndSelectOnlyWhenUnlocked ()
	{
		// With 1500 cash, one right tap moves from option 1 to option 2, which is unlocked. Option
		// 3 costs 3000 and stays locked. Select on a locked option loads nothing, and on option 2
		// it loads scene 1.
		PlayerPrefs.SetInt ("myCash", 1500);
		excavatorselectionscript s = Selection ();
		GameObject select = GameObject.Find ("select");
		Tap (s.right);
		Assert.Equal ("1500 $", s.totalSCore.text);
		Assert.Equal (2, excavatorselectionscript.bus);
		Assert.True (s.green.activeSelf && s.greenb.activeSelf);
		Assert.False (s.blue.activeSelf || s.blueb.activeSelf || s.textLocked.activeSelf);
		Tap (s.right);
		Assert.True (s.yellow.activeSelf && s.textLocked.activeSelf);
		Assert.Equal ("3000 $", s.prices.text);
		Tap (select);
		Assert.Equal (0, Application.loadedLevel);
		Tap (s.left);
		Tap (select);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void OptionsUnlockAtTheirThresholdsAndArrowsStopAtTheEnds ()
	{
		// With 3999 cash the left arrow stays at option 1 and options 2 to 4 are open. Two taps
		// past option 4 stop at option 5, which is locked. Raising cash to 4000 opens it on the
		// next frame.
		PlayerPrefs.SetInt ("myCash", 3999);
		excavatorselectionscript s = Selection ();
		Tap (s.left);
		Assert.Equal (1, excavatorselectionscript.bus);
		for (int option = 2; option <= 4; option++) {
			Tap (s.right);
			Assert.False (s.textLocked.activeSelf);
		}
		Tap (s.right);
		Tap (s.right);
		Assert.Equal (5, excavatorselectionscript.bus);
		Assert.True (s.textLocked.activeSelf);
		Assert.Equal ("5000 $", s.prices.text);
		PlayerPrefs.SetInt ("myCash", 4000);
		Engine.Frame ();
		Assert.False (s.textLocked.activeSelf);
	}

	/// <summary>
	/// Builds the level list in scene 2: fifteen level buttons in a row at x from -7 to 7, with
	/// their colliders off and a sprite renderer each, plus a back button and a click clip.
	/// </summary>
	LevelSelection Levels ()
	{
		Load (2);
		MainCamera ();
		Ads ();
		GameObject go = Obj ("levels");
		go.AddComponent<AudioSource> ();
		LevelSelection s = go.AddComponent<LevelSelection> ();
		s.levels = Enumerable.Range (1, 15).Select (i => {
			GameObject level = Button ("Level" + i, i - 8f, 4f);
			level.GetComponent<BoxCollider> ().enabled = false;
			level.AddComponent<SpriteRenderer> ();
			return level;
		}).ToArray ();
		s.backBtn = Button ("back", 0f, -3f);
		s.bsound = new AudioClip { name = "click" };
		return Wire (s);
	}

	[Fact]
	public void LevelSelectionOpensTheFirstLevelAndLoadsIt ()
	{
		LevelSelection s = Levels ();
		// The first frame sets LevelOpen to 1 and opens level 1: its collider comes on and its
		// sprite is hidden, while level 2 stays shut. Tapping level 1 loads scene 3 with the
		// loading screen, the click sound and an ad request.
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.True (s.levels [0].GetComponent<BoxCollider> ().enabled);
		Assert.False (s.levels [0].GetComponent<SpriteRenderer> ().enabled);
		Assert.False (s.levels [1].GetComponent<BoxCollider> ().enabled);
		Tap (s.levels [0]);
		Assert.Equal (3, Application.loadedLevel);
		Assert.True (s.loading.activeSelf);
		Assert.Contains ("PlayOneShot click", Engine.Log);
		Assert.Contains ("Analytics AdRequested_Scene_Ads", Engine.Log);
	}

	[Fact]
	public void LevelSelectionBackGoesOneSceneAndAndroidEscapeTwo ()
	{
		// The back button goes to scene 1. On Android, Escape goes straight to scene 0.
		Tap (Levels ().backBtn);
		Assert.Equal (1, Application.loadedLevel);
		Application.platform = RuntimePlatform.Android;
		Levels ();
		Escape ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void UnlockOnlyRisesAndStopsAtTheLastLevel ()
	{
		// LevelOpen only rises: the success on scene 4, which would give 3, leaves 5 alone. A
		// stored 16 is cut to 15, and the last button opens.
		Level (4);
		PlayerPrefs.SetInt ("LevelOpen", 5);
		dialogs.Dia_Success ();
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelOpen"));
		PlayerPrefs.SetInt ("LevelOpen", 16);
		LevelSelection s = Levels ();
		Engine.Frame ();
		Assert.Equal (15, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.True (s.levels [14].GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void AdManagerRequestsAndShowsItsAdsAcrossScenes ()
	{
		DMAD ads = Ads (a => {
			a.gPBannerID = "banner";
			a.gPCrossPromoID = "promo";
			a.gPRewardedID = "video";
			a.bundleIdentifier = "com.example.bus";
			a.gameAccount = GameAccount.DorriVex_Android;
		});
		// Hiding and showing the banner again makes two requests and two shows in all.
		Assert.Contains ("Banner shown: banner", Engine.Log);
		ads.HideBanner ();
		ads.ShowBanner ();
		Assert.Equal (2, Count ("Analytics BannerReqested"));
		Assert.Equal (2, Count ("Banner shown: banner"));
		// The interstitial shows 0.3 s after the call. A second call before a new one has loaded
		// logs that it is not ready, and two interstitial requests are made in total.
		Assert.True (ads.ShowInterstitial ("3"));
		Run (0.3f);
		Assert.Contains ("Interstitial shown: inter", Engine.Log);
		Assert.Contains ("Analytics AdShown_Scene_3", Engine.Log);
		ads.ShowInterstitial ("3");
		Run (0.3f);
		Assert.Contains ("Interstitial is not ready yet.", Engine.Log);
		Assert.Equal (2, Count ("Request for Interstitial"));
		ads.ShowCrossPromotion ("4");
		Run (0.3f);
		Assert.Contains ("Interstitial shown: promo", Engine.Log);
		ads.ShowRewardBasedVideo ();
		Assert.Contains ("Rewarded video shown: video", Engine.Log);
		Assert.Contains ("Analytics RewardedAdShown", Engine.Log);
		Assert.Equal ("https://play.google.com/store/search?q=dorrivex", ads.ShowMoreFun ());
		Assert.Equal ("market://details?id=com.example.bus", ads.ShowRateUs ());
		// The store search and rate pages are built from the account and the bundle identifier,
		// and the rate-us frequency is 4.
		Assert.Equal (4, ads.getRateUsFrequency ());
		// After a scene load, the second ad manager is gone and the first survives as the one
		// Instance.
		GameObject second = Obj ("second DMAD");
		second.AddComponent<DMAD> ();
		Load (1);
		Assert.False (second);
		Assert.True (ads);
		Assert.Same (ads, DMAD.Instance);
	}

	[Fact]
	public void AdManagerOnIOSRequestsItsIOSAdUnits ()
	{
		// On iOS the iOS ad unit IDs are used instead of the Android ones.
		Application.platform = RuntimePlatform.IPhonePlayer;
		DMAD ads = Ads (a => {
			a.gPBannerID = "banner";
			a.iOSBannerID = "ios banner";
			a.iOSInterstitialID = "ios inter";
		});
		ads.ShowInterstitial ("3");
		Run (0.3f);
		Assert.Contains ("Banner shown: ios banner", Engine.Log);
		Assert.Contains ("Interstitial shown: ios inter", Engine.Log);
	}

	[Fact]
	public void EasyButtonReleaseGoesToTheStartMenu ()
	{
		Load (4);
		MainCamera ();
		GameObject exit = Button ("exit", 0f);
		exit.AddComponent<EasyButton> ();
		exit.AddComponent<ExitButton> ();
		// Pressing the easy button leaves the scene at 4. Only the release loads the start menu,
		// scene 0.
		Press (exit);
		Assert.Equal (4, Application.loadedLevel);
		Release ();
		Assert.Equal (0, Application.loadedLevel);
	}
}

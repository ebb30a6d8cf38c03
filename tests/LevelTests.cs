/*
 * Drives TimeController and GameDialogs through a level built with the Scene helpers. It covers
 * the clock that waits for missionStart, the two digs that hand control to the dumper, the time-up
 * dialog, and the end dialogs with their pause, ad and LevelOpen effects. Each test starts from
 * Scene.New, which resets PlayerPrefs, time scale, screen and recorded ad calls, so no test
 * depends on another's leftovers.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Builds a TimeController on the camera, next to the GameDialogs that its pause button opens.
	/// The three buttons get separate screen positions so a click hits only one collider. The
	/// animated parts get Animation components so their played clips can be read back. The HUD
	/// objects start hidden so missionStart can be seen revealing them.
	/// </summary>
	static TimeController Timer (GameObject camera)
	{
		Scene.Dialogs (camera);
		TimeController t = Scene.Add<TimeController> (camera);
		t.missionStart = Scene.Box ("missionStart", 0, 0);
		t.buttonPaused = Scene.Box ("pauseButton", 3, 3);
		t.diggerIcon = Scene.Box ("digger", -3, 3);
		foreach (GameObject o in new[] { t.excavatorbody, t.excavatorRotation, t.Mud, t.truckmud })
			o.AddComponent<Animation> ();
		Scene.Hide (t.controls, t.myplayer, t.mudPatricals, t.parking2, t.arrow);
		return t;
	}

	[Fact]
	public void MissionStartRunsTheClockAndTwoDigsHandOverToTheDumper ()
	{
		GameObject camera = Scene.New (3);
		SmoothFollow follow = Scene.Add<SmoothFollow> (camera);
		TimeController t = Timer (camera);
		// The dumper starts frozen, kinematic with its driving behaviours off, so the later
		// asserts show that the second dig is what turns it all back on.
		GameObject dumper = Scene.Vehicle ("dumper", "dumper").gameObject;
		dumper.rigidbody.isKinematic = true;
		foreach (Behaviour b in new Behaviour[] { dumper.GetComponent<Rotation> (), dumper.GetComponent<CarController> (), dumper.AddComponent<Detection2> () })
			b.enabled = false;
		Host.Frame ();
		Assert.False (t.buttonPaused.activeSelf);
		Assert.Equal ("350/350", t.timeTM.text);
		// A second passing before missionStart leaves the clock text at full time.
		Host.Run (1);
		Assert.Equal ("350/350", t.timeTM.text);

		Scene.Click (t.missionStart);
		Assert.True (t.controls.activeSelf && t.myplayer.activeSelf && t.buttonPaused.activeSelf && !t.MisionD.activeSelf);
		Host.Run (2);
		Assert.Equal ("347/350", t.timeTM.text);

		// On the first dig the body animation plays at once and the icon hides, so a second tap
		// can't start another dig. mudanim1 follows after one second and truckmud1 after seven
		// more, and then the icon returns.
		Scene.Click (t.diggerIcon);
		Assert.Equal (new[] { "" }, t.excavatorbody.animation.played);
		Assert.False (t.diggerIcon.activeSelf);
		Host.Run (1);
		Assert.Equal (new[] { "mudanim1" }, t.Mud.animation.played);
		Host.Run (7);
		Assert.Equal (new[] { "truckmud1" }, t.truckmud.animation.played);
		Assert.True (t.diggerIcon.activeSelf);
		// One dig leaves the dumper off. Only the second dig, within eight seconds of its tap,
		// unfreezes and enables the dumper, shows the bay and arrow, and points the camera at
		// tar2.
		Assert.False (dumper.GetComponent<CarController> ().enabled);
		Scene.Click (t.diggerIcon);
		Host.Run (8);
		Assert.Equal (new[] { "mudanim1", "mudanim2" }, t.Mud.animation.played);
		Assert.False (t.diggerIcon.activeSelf);
		Assert.True (dumper.GetComponent<Rotation> ().enabled && dumper.GetComponent<CarController> ().enabled && dumper.GetComponent<Detection2> ().enabled);
		Assert.False (dumper.rigidbody.isKinematic);
		Assert.True (t.parking2.activeSelf && t.arrow.activeSelf);
		Assert.Same (follow.tar2, follow.target);

		// Pausing goes through GameDialogs on the camera and sets the static isGamePaused flag as
		// well as time scale 0.
		Scene.Click (t.buttonPaused);
		Assert.True (camera.GetComponent<GameDialogs> ().paused.activeSelf);
		Assert.True (TimeController.isGamePaused);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void ClockRunningOutOpensTimesUpAndStopsTime ()
	{
		GameObject camera = Scene.New (3);
		TimeController t = Timer (camera);
		Host.Frame ();
		Scene.Click (t.missionStart);
		// Shrinking the remaining time after the start makes the clock run out within the next two
		// frames, which opens timesup, stops time and shows 0 remaining.
		t.timeToCompleteLevel = 0.01f;
		Host.Frames (2);
		Assert.True (TimeController.isTimeOver);
		Assert.True (camera.GetComponent<GameDialogs> ().timesup.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("0/350", t.timeTM.text);
	}

	[Fact]
	public void EndDialogsStopThePlayAndTheFirstBlocksTheOthersUntilResume ()
	{
		// The level is 4 and LevelOpen is 2. Start hides the banner and preloads the game-end
		// interstitial. Dia_Success then pauses, shows success over allBG with the pads and pause
		// button hidden, shows that interstitial and raises LevelOpen to the level, 4.
		GameDialogs d = Scene.Dialogs (Scene.New (4));
		PlayerPrefs.SetInt ("LevelOpen", 2);
		Host.Frame ();
		Assert.Equal (new[] { "hideBanner", "loadAd interstitial-gameplay-end" }, MoPubAds.calls);
		d.Dia_Success ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (TimeController.isGamePaused);
		Assert.True (d.success.activeSelf && d.allBG.activeSelf);
		Assert.False (d.gearpad.activeSelf || d.breakpad.activeSelf || d.racepad.activeSelf);
		Assert.False (d.btn_Paused.activeSelf);
		Assert.Equal (new[] { "interstitial-gameplay-end" }, MoPubAds.shown);
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelOpen"));

		// While success is up, failed, timesup and pause are all refused and the banner is shown.
		// Btn_Resume lifts the block, restores time scale 1, hides the banner and brings the gear
		// pad back.
		d.Dia_Failed ();
		d.Dia_TimesUp ();
		d.Dia_Paused (true);
		Assert.False (d.failed.activeSelf || d.timesup.activeSelf || d.paused.activeSelf);
		Assert.True (MoPubAds.bannerShown);
		d.Btn_Resume ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (TimeController.isGamePaused);
		Assert.False (d.paused.activeSelf || d.allBG.activeSelf || MoPubAds.bannerShown);
		Assert.True (d.gearpad.activeSelf);
		// A pause blocks Dia_Failed the same way until resume, but Dia_GameOver still opens over
		// an open failed dialog.
		d.Dia_Paused (true);
		Assert.True (d.paused.activeSelf);
		d.Dia_Failed ();
		Assert.False (d.failed.activeSelf);
		d.Btn_Resume ();
		d.Dia_Failed ();
		Assert.True (d.failed.activeSelf);
		d.Dia_GameOver ();
		Assert.True (d.gameover.activeSelf);

		// From level 4, Btn_Next asks for level 5 and Btn_Main for scene 0.
		d.Btn_Next ();
		Assert.Equal (5, Application.levelAsked);
		d.Btn_Main ();
		Assert.Equal (0, Application.levelAsked);
	}

	[Fact]
	public void SuccessNeverLowersLevelOpen ()
	{
		// Level 3 with a stored LevelOpen of 5 leaves the value at 5.
		GameDialogs d = Scene.Dialogs (Scene.New (3));
		PlayerPrefs.SetInt ("LevelOpen", 5);
		Host.Frame ();
		d.Dia_Success ();
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelOpen"));
	}
}

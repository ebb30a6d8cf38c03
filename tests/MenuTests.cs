/*
 * Checks the menu scenes. It covers the main menu's ads, links, Android exit dialog and Escape
 * quit dialog; the restart path that carries the game-end interstitial to the next menu; vehicle
 * selection with its prices, Cash and tint; and level selection with its locks, paging and
 * LevelOpen limit. Results are read from recorded ad and Java calls, PlayerPrefs and
 * Application.levelAsked.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsAdsAndAnswersItsButtons ()
	{
		// The exit button's Java calls are checked, so the scene runs as Android.
		GameObject camera = Scene.New (0, RuntimePlatform.Android);
		// mainmenu.ads is static. With it cleared before AddComponent, Start shows no
		// interstitial, as the empty MoPubAds.shown confirms.
		mainmenu.ads = false;
		mainmenu menu = camera.AddComponent<mainmenu> ();
		menu.play = Scene.Box ("play", -3, 0);
		menu.moreapps = Scene.Box ("moreapps", -1.5f, 0);
		menu.fb = Scene.Box ("feedback", 0, 0);
		menu.exit = Scene.Box ("exit", 1.5f, 0);
		menu.dialogexit = Scene.Hidden ("dialogexit");
		menu.yes = Scene.Box ("yes", 3, 1);
		menu.no = Scene.Box ("no", 3, -1);
		// yes and no become children of dialogexit, so they are inactive in the hierarchy while
		// the dialog is hidden.
		menu.yes.transform.parent = menu.no.transform.parent = menu.dialogexit.transform;
		Host.Frame ();
		// Start initialises the banner, preloads both interstitials and then shows the banner, in
		// that order.
		Assert.Equal (new[] { "initBanner banner", "loadAd interstitial-gameplay-end", "loadAd interstitial-exit", "showBanner" }, MoPubAds.calls);
		Assert.Empty (MoPubAds.shown);

		Scene.Click (menu.moreapps);
		Assert.StartsWith ("https://", Application.openedURL);
		Scene.Click (menu.fb);
		Assert.StartsWith ("mailto:", Application.openedURL);
		Scene.Click (menu.exit);
		// The exit button makes three Java calls, in order: it gets the activity instance, creates
		// the exit dialog, then shows it.
		Assert.Equal (new[] { "com.unity.exitdialog.MainActivity.instance", "com.unity.exitdialog.MainActivity.CreateExitDialog", "com.unity.exitdialog.MainActivity.ShowExitDialog" }, AndroidJavaObject.calls);

		// Escape shows the exit interstitial and swaps the four menu buttons for dialogexit. no
		// reverses the swap without loading anything, and yes quits.
		Scene.Key (KeyCode.Escape);
		Assert.Equal (new[] { "interstitial-exit" }, MoPubAds.shown);
		Assert.True (menu.dialogexit.activeSelf);
		Assert.False (menu.play.activeSelf || menu.fb.activeSelf || menu.exit.activeSelf || menu.moreapps.activeSelf);
		Scene.Click (menu.no);
		Assert.False (menu.dialogexit.activeSelf);
		Assert.True (menu.play.activeSelf && menu.fb.activeSelf && menu.exit.activeSelf && menu.moreapps.activeSelf);
		Assert.Null (Application.levelAsked);
		Scene.Key (KeyCode.Escape);
		Scene.Click (menu.yes);
		Assert.True (Application.quitCalled);
		Scene.Key (KeyCode.Escape);
		Scene.Click (menu.no);
		// After the dialog is dismissed, play still works and asks for scene 1, vehicle selection.
		Scene.Click (menu.play);
		Assert.Equal (1, Application.levelAsked);
	}

	[Fact]
	public void RestartMakesTheNextMenuShowTheGameEndInterstitial ()
	{
		// Clearing the static flag means only Btn_Restart can set it for the next menu.
		mainmenu.ads = false;
		GameDialogs dialogs = Scene.Dialogs (Scene.New (5));
		Host.Frame ();
		// Restart reloads the current level 5, shows loading and the game-end interstitial.
		dialogs.Btn_Restart ();
		Assert.Equal (5, Application.levelAsked);
		Assert.True (dialogs.loading.activeSelf);
		Assert.Equal (new[] { "interstitial-gameplay-end" }, MoPubAds.shown);

		// Scene.New clears MoPubAds.shown, so this entry comes from the new menu's own Start. The
		// flag is cleared again afterwards so later tests start without it.
		Scene.New (0).AddComponent<mainmenu> ();
		Host.Frame ();
		Assert.Equal (new[] { "interstitial-gameplay-end" }, MoPubAds.shown);
		mainmenu.ads = false;
	}

	[Fact]
	public void PlayButtonLoadsVehicleSelection ()
	{
		Scene.New (0).AddComponent<MainButtons> ().Btn_Play ();
		Assert.Equal (1, Application.levelAsked);
	}

	[Fact]
	public void VehicleSelectionStepsBuysAndSelects ()
	{
		GameObject camera = Scene.New (1);
		PlayerPrefs.SetInt ("Cash", 4000);
		excavatorselectionscript s = Scene.Add<excavatorselectionscript> (camera);
		s.buy = Scene.Box ("buy", 0, -2);
		s.cashdialog.SetActive (false);
		GameObject left = Scene.Box ("left", -3, 0), right = Scene.Box ("right", 3, 0), select = Scene.Box ("select", 0, 2), ok = Scene.Box ("okbutton", 0, -4);
		// Index 44 must exist, because Return places mat2 there.
		s.materials = new Material[45];
		Host.Frame ();
		Assert.Equal ("4000$", s.cash.text);
		Assert.Equal ("0$", s.price.text);
		// The default vehicle is yellow, owned and free, so buy stays hidden.
		Assert.True (s.yellow.activeSelf && !s.red.activeSelf && !s.buy.activeSelf);

		// left switches the static selection to red, priced 5000 and not owned. Buying with 4000
		// only opens cashdialog and changes neither Cash nor the status, and ok closes it.
		Scene.Click (left);
		Host.Frame ();
		Assert.True (excavatorselectionscript.selection);
		Assert.Equal ("5000$", s.price.text);
		Assert.True (s.red.activeSelf && !s.yellow.activeSelf && s.buy.activeSelf && s.whitebusbar.activeSelf);
		Scene.Click (s.buy);
		Assert.True (s.cashdialog.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("redtruckstatus"));
		Assert.Equal (4000, PlayerPrefs.GetInt ("Cash"));
		Scene.Click (ok);
		Assert.False (s.cashdialog.activeSelf);
		// With 6000 the purchase sets redtruckstatus to 1 and leaves 6000 - 5000 = 1000. The next
		// frame stores choice 1.
		PlayerPrefs.SetInt ("Cash", 6000);
		Scene.Click (s.buy);
		Assert.Equal (1, PlayerPrefs.GetInt ("redtruckstatus"));
		Assert.Equal ("1000$", s.cash.text);
		Host.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("choice"));

		// right returns to the free vehicle. Return puts mat2 in slot 44 without touching choice,
		// select loads level 2, and Escape on Android goes back to scene 0.
		Scene.Click (right);
		Host.Frame ();
		Assert.False (excavatorselectionscript.selection);
		Assert.Equal ("0$", s.price.text);
		Scene.Key (KeyCode.Return);
		Assert.Same (s.mat2, s.materials [44]);
		Assert.Equal (1, PlayerPrefs.GetInt ("choice"));
		Scene.Click (select);
		Assert.Equal (2, Application.levelAsked);
		Application.platform = RuntimePlatform.Android;
		Scene.Key (KeyCode.Escape);
		Assert.Equal (0, Application.levelAsked);
	}

	[Fact]
	public void SelectionTintsTheVehicle ()
	{
		// Runs once for each value of the static selection: shift colours material 4 of its target
		// blue for false and red for true. The flag is reset afterwards.
		foreach (bool red in new[] { false, true }) {
			Scene.New ();
			GameObject t = Scene.Obj ("vehicle");
			t.AddComponent<Renderer> ().materials = new Material[11];
			for (int i = 0; i < 11; i++)
				t.renderer.materials [i] = new Material ();
			excavatorselectionscript.selection = red;
			Scene.Obj ("tint").AddComponent<shift> ().t = t;
			Host.Frame ();
			Assert.Equal (red ? Color.red : Color.blue, t.renderer.materials [4].color);
		}
		excavatorselectionscript.selection = false;
	}

	/// <summary>
	/// Five level buttons start with colliders off and a SpriteRenderer, so Start can be seen
	/// enabling colliders on open levels and keeping the sprite only on locked ones. secpart1 gets
	/// an Animation so its played clips can be read.
	/// </summary>
	static LevelSelection Levels (GameObject camera)
	{
		camera.AddComponent<AudioSource> ();
		LevelSelection s = Scene.Add<LevelSelection> (camera);
		s.levels = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			s.levels [i] = Scene.Box ("level" + (i + 1), i * 1.5f - 3, 0);
			s.levels [i].GetComponent<BoxCollider> ().enabled = false;
			s.levels [i].AddComponent<SpriteRenderer> ();
		}
		Scene.Hide (s.loading, s.lev);
		s.backBtn = Scene.Box ("back", -3, 3);
		s.left = Scene.Box ("left", -3, -3);
		s.rite = Scene.Box ("right", 3, -3);
		s.secpart1.AddComponent<Animation> ();
		return s;
	}

	[Fact]
	public void LevelSelectionOpensLevelsAndLoadsTheTappedOne ()
	{
		// With no stored LevelOpen, Start writes 1 and shows the selection interstitial. Only
		// level 1 is open, so tapping level 2 loads nothing.
		LevelSelection s = Levels (Scene.New (2));
		Host.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Equal (new[] { "interstitial-selection" }, MoPubAds.shown);
		Assert.True (s.levels [0].GetComponent<BoxCollider> ().enabled);
		Assert.False (s.levels [0].GetComponent<SpriteRenderer> ().enabled);
		Assert.True (s.levels [1].GetComponent<SpriteRenderer> ().enabled);

		Scene.Click (s.levels [1]);
		Assert.Null (Application.levelAsked);
		// left shows lev and hides secpart1, rite reverses that and plays secpart1's animation,
		// and back asks for scene 1.
		Scene.Click (s.left);
		Assert.True (s.lev.activeSelf && !s.secpart1.activeSelf);
		Scene.Click (s.rite);
		Assert.True (s.secpart1.activeSelf && !s.lev.activeSelf);
		Assert.Equal (new[] { "" }, s.secpart1.animation.played);
		Scene.Click (s.backBtn);
		Assert.Equal (1, Application.levelAsked);
		// Level 1 is loaded by the name level1 rather than by an index.
		Scene.Click (s.levels [0]);
		Assert.True (s.loading.activeSelf);
		Assert.Equal ("level1", Application.levelAsked);
		Application.platform = RuntimePlatform.Android;
		Scene.Key (KeyCode.Escape);
		Assert.Equal (0, Application.levelAsked);
	}

	[Fact]
	public void LevelOpenIsClampedToFive ()
	{
		// A stored 9 is cut to 5, the number of buttons, both in the field and in PlayerPrefs, and
		// every button opens.
		LevelSelection s = Levels (Scene.New (2));
		PlayerPrefs.SetInt ("LevelOpen", 9);
		Host.Frame ();
		Assert.Equal (5, s.levelOpen);
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.All (s.levels, l => Assert.True (l.GetComponent<BoxCollider> ().enabled));
	}
}

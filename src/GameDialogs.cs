/*
 * Shows the end-of-level, pause and game-over panels and handles their buttons. Dia_Success,
 * Dia_Failed, Dia_TimesUp and a pausing Dia_Paused set dialogShown, so the first of them blocks
 * the others until Btn_Resume clears it; Dia_GameOver ignores the flag. Each result dialog sets
 * TimeController.isGamePaused, hides the three vehicle pads and shows the interstitial loaded in
 * Awake.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour
{
		private int cash;
		public GameObject success;
		public GameObject failed;
		public GameObject timesup;
		public GameObject gameover;
		public GameObject paused;
		public GameObject allBG;
		public GameObject gearpad, breakpad, racepad;
		public GameObject siren;
		private int[] timeToCompleteLevels = new int[] {
				0,
				0,
                0,
				10,
				160,
				140,
				120,
				100,
				120,
				130,
				145,
				150,
				165
		};
		public TextMesh timesuccess;
		public TextMesh timefail;
		public TextMesh tmcash;
		public GameObject btn_Paused;
		public GameObject joystickcontrols;
		private bool dialogShown;

        static public bool  ads = false;

		public GameObject loading;

		void Awake ()
		{
		MoPubAds.hideBanner();
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
		}

		void Start ()
		{
				// Time.timeScale is global and survives scene loads, and Dia_Success and the
				// vehicle scripts leave it at 0, so each scene starts time again here.
				Time.timeScale = 1;
				btn_Paused = GameObject.Find ("excavatorcontrollers/pause");
				dialogShown = false;
				tmcash.text = PlayerPrefs.GetInt ("Cash").ToString ();
		}

		void Update ()
		{
		}

		public void ShowAdd ()
		{
				btn_Paused.SetActive (false);
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		}

		public void Dia_Success ()
		{
				if (!dialogShown) {
						dialogShown = true;
						TimeController.isGamePaused = true;
						Time.timeScale = 0;
						success.SetActive (true);
						allBG.SetActive (true);
						DisableVehControls (false);
						ShowAdd ();
						// LevelOpen only rises. With LevelOpen 2, finishing scene 3 stores 3,
						// while replaying scene 1 keeps 2.
						if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel) {
								PlayerPrefs.SetInt ("LevelOpen", Application.loadedLevel);
						}
				}
		}

		public void Dia_Failed ()
		{
				if (!dialogShown) {
						dialogShown = true;
						TimeController.isGamePaused = true;
						failed.SetActive (true);
						allBG.SetActive (true);
						DisableVehControls (false);
						ShowAdd ();
						
				}
		}

		/// <summary>
		/// A true a pauses and marks dialogShown. A false a hides the panel and restores the pads
		/// only while no dialog is marked.
		/// </summary>
		public void Dia_Paused (bool a)
		{
			// The banner follows a, even when dialogShown blocks the dialog change.
			if(a){MoPubAds.showBanner ();}else{MoPubAds.hideBanner();}
				if (!dialogShown) {
						if (a) {
								dialogShown = true;
						}
						paused.SetActive (a);
						allBG.SetActive (a);
						DisableVehControls (!a);
						
				}
		}

		public void Dia_GameOver ()
		{
				TimeController.isGamePaused = true;
				gameover.SetActive (true);
				allBG.SetActive (true);
				DisableVehControls (false);
				ShowAdd ();
		}

		public void Dia_TimesUp ()
		{
				if (!dialogShown) {
						dialogShown = true;
						TimeController.isGamePaused = true;
						timesup.SetActive (true);
						allBG.SetActive (true);
						DisableVehControls (false);
						ShowAdd ();
				}
		}

		/// <summary>
		/// a is the visibility: false hides the three pads and true shows them.
		/// </summary>
		public void DisableVehControls (bool a)
		{
				gearpad.SetActive (a);
				breakpad.SetActive (a);
				racepad.SetActive (a);
		}
		public void Btn_Main ()
		{
			Application.LoadLevel (0);
		}

		public void Btn_Restart ()
		{
				// Application.LoadLevel takes effect after this frame, so the ad, the loading
				// panel and the toggle below still run.
				Application.LoadLevel (Application.loadedLevel);
				ShowAdd ();
				loading.SetActive(true);
				// Each restart flips mainmenu.ads.
				if (mainmenu.ads == false) {
						mainmenu.ads = true;
				} else if (mainmenu.ads == true) {
					mainmenu.ads = false;
				}
		}

		public void Btn_Next ()
		{
				Application.LoadLevel (Application.loadedLevel + 1);
				
		}

		public void Btn_Resume ()
		{
				Time.timeScale = 1;
				// dialogShown must be cleared first, or Dia_Paused(false) would skip hiding the
				// pause panel and restoring the pads.
				dialogShown = false;
				Dia_Paused (false);
				TimeController.isGamePaused = false;
		}
}

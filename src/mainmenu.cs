/*
 * Runs the main menu. Awake starts the banner and asks for two interstitial ads. Start shows the
 * game-end interstitial when the static ads flag is set and, on Android, creates the native exit
 * dialog. Escape swaps the menu buttons for the exit dialog. Clicks are matched by raycast, on
 * collider name or object.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {

	// Use this for initialization
	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// Static, so its value outlives scene loads.
	/// </summary>
	public	static	bool ads=false;
	public GameObject dialogexit,fb,exit,play,moreapps,yes,no;

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	/// <summary>
	/// Awake runs before Start, so both load requests are made before Start can show an ad.
	/// </summary>
	void Awake()
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM_CENTER);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
	}

	void Start () {
		if(ads)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		MoPubAds.showBanner();
		if(Application.platform==RuntimePlatform.Android)
		{
			exitClass= new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject= exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Escape is checked on every platform, unlike the native exit dialog.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			MoPubAds.showAd(MoPubAds._interstitialOnExit);
			dialogexit.SetActive(true);
			fb.SetActive(false);
			exit.SetActive(false);
			play.SetActive(false);
			moreapps.SetActive(false);
		}

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) 
		{
			Debug.Log (hit.collider.name);
			if(hit.collider.name=="play")
			{
				Application.LoadLevel(1);
			}
			if(hit.collider.name=="moreapps" || hit.collider.gameObject==moreapps)
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
			}
			if(hit.collider.name=="feedback")
			{
				AGameUtils.SendFeedbackMail();
			}
			// exitClassObject is created only on Android, so the native dialog is asked for there alone.
			if(hit.collider.name=="exit" && Application.platform==RuntimePlatform.Android)
			{
				exitClassObject.Call("ShowExitDialog");
			}
			if(hit.collider.gameObject==yes)
			{
				Application.Quit();

			}
			// Brings back the buttons that Escape hid.
			if(hit.collider.gameObject==no)
			{
				Debug.Log ("quit");
				dialogexit.SetActive(false);
				fb.SetActive(true);
				exit.SetActive(true);
				play.SetActive(true);
				moreapps.SetActive(true);
			}

		}
	}
	/// <summary>
	/// Sets the sprite colour back to white after 0.2 s.
	/// </summary>
	IEnumerator  changecolor(GameObject gob)
	{
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color = Color.white;
	
	}

}

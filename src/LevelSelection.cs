/*
 * Runs the level-select screen. It reads the unlocked count from PlayerPrefs, and every frame it
 * enables the collider and disables the sprite of each unlocked entry in levels. A click is
 * resolved by a raycast from the mouse: it loads the scene named by the hit object, goes back, or
 * flips between the two pages. On Android, Start sets up an exit dialog through a Java class.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour
{
		public bool check;
		public GameObject backBtn;
		public GameObject loading;
		public GameObject left;
		public GameObject rite;
		public GameObject secpart1;
		public GameObject secpart2;
		public GameObject lev;
		RaycastHit hit;
		public GameObject[] levels;
		public int levelOpen;
		public AudioClip bsound;
		AndroidJavaClass exitClass;
		AndroidJavaObject exitClassObject;

		void Awake ()
		{
	MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
				Debug.Log (PlayerPrefs.GetInt ("LevelOpen"));
				// LevelOpen is kept between 1 and 5: a missing key (0) becomes 1 and 7 becomes 5.
				// Once five are open, levels needs at least five entries.
				if (PlayerPrefs.GetInt ("LevelOpen") == 0) {
						PlayerPrefs.SetInt ("LevelOpen", 1);
				}
				if (PlayerPrefs.GetInt ("LevelOpen") >= 5) {
						PlayerPrefs.SetInt ("LevelOpen", 5);
				}
				levelOpen = PlayerPrefs.GetInt ("LevelOpen");
		}

		void Start ()
		{
		MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
				if (Application.platform == RuntimePlatform.Android) {
						exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
						exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
						exitClassObject.Call ("CreateExitDialog");
				}
		}


		IEnumerator del ()
		{
				yield return new WaitForSeconds (1);
				
				lev.SetActive (false);
				
		}

		void Update ()
		{
				if (Input.GetKeyUp (KeyCode.Escape) && Application.platform==RuntimePlatform.Android) {
						// Escape goes back two scenes, while the back button goes back one.
						Application.LoadLevel (Application.loadedLevel - 2); 
						
				}
				for (int i=0; i<levelOpen; i++) {
						levels [i].GetComponent<BoxCollider> ().enabled = true;
						levels [i].GetComponent<SpriteRenderer> ().enabled = false;
				}
				check = Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit);
				if (check && Input.GetMouseButtonDown (0)) {

				audio.PlayOneShot (bsound);
						// Any hit other than the three navigation objects is taken as a level
						// entry, so its object name must match a scene name in the build.
						if (hit.collider != null && hit.collider.gameObject != backBtn && hit.collider.gameObject != left && hit.collider.gameObject != rite) {
								loading.SetActive (true);
								Application.LoadLevel (hit.collider.name);
								
						}
						if (hit.collider.gameObject == backBtn) {
								Application.LoadLevel (Application.loadedLevel - 1); 
						}
				if (hit.collider.gameObject == left) {
								secpart1.SetActive (false);
					lev.SetActive(true);
					StopCoroutine ("del");
						}
				if (hit.collider.gameObject == rite) {
								secpart1.SetActive (true);
					secpart1.animation.Play ();
					lev.SetActive(false);
								// lev is shown at once by left. After rite, it is hidden again
								// after one second, unless left comes first.
								StartCoroutine ("del");
						}
				}
		}
}

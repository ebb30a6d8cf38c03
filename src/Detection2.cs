/*
 * Drives a vehicle through trigger zones and counts its crashes. OnTriggerEnter matches a zone by
 * collider name, moves the vehicle onto a reference object's x, z and rotation, makes its
 * rigidbody kinematic, and swaps arrows and controls. Some zones, and TimeController.levelCompl in
 * Update, start enim. After one second enim plays completeSound, shows the success dialog from the
 * GameDialogs on the camera found in Start, stops time and pays cash. OnCollisionEnter and
 * OnCollisionExit share isCollided and lifeCount, so each contact with a counted collider costs
 * one life, and losing the last ends the level as failed.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour
{
		RaycastHit hit;

		public GameObject parking;
		public GameObject parking3;
		public GameObject parkingRef;
		public GameObject parkingRef2;
		public GameObject parkingRef4;
		bool parked, parked2,parked11,parked22;
		Camera cam;
		SmoothFollow smoothFollowScript;
		public GameObject[] jalnotraLife;
		public AudioClip completeSound, crash;
		public Transform park, park2, parkTwo1, parkTwo2;
		
		int levels;
		bool charbost;
		public TextMesh tmCash;
		public GameObject arrow1;
		public GameObject arrow2,arrow3,arrow4;
		public static bool c2;
		public GameObject front, hand, woodsb;
		private float direction, direction2;
		public Transform target;
		public Transform parkk,parkk2;
		public GameObject parking22,parking33,parking44;
		public GameObject wall2, liefs;
		bool p2,p3,p4,p;
		public GameObject gamecontrol;
		public GameObject hukIcon;

		void Start ()
		{
				// paid is static, so it would keep its value across scene loads; resetting it here
				// lets each scene load pay out once.
				paid = false;
				parked11 = false;
				charbost = false;
				GameObject.FindWithTag ("pause").SetActive (true);
				levels = Application.loadedLevel;
				// enim reads cam, so it depends on Start having run and on an active object tagged
				// MainCamera.
				cam = GameObject.FindWithTag ("MainCamera").camera;
				failed = false;
				smoothFollowScript = (SmoothFollow)transform.gameObject.GetComponent ("SmoothFollow");
				
		}

	/// <summary>
	/// life only falls and is logged; lifeCount drives the icons and the failed dialog.
	/// </summary>
	int life = 150;

		void Update ()
		{
				// This runs every frame while the flag is set, so enim can start many times;
				// Dia_Success and paid keep the dialog and the payout to one each.
				if (TimeController.levelCompl) {
						StartCoroutine ("enim");
				}
				Vector3 fwd = transform.TransformDirection (Vector3.up);

				if (Physics.Raycast (transform.position, -fwd, out hit, 20)) {
				}
		}

		static bool paid=false;
		/// <summary>
		/// Each of the first four zones has its own flag, so it acts once; Parking5 relies only on
		/// deactivating its collider. Only the x and z of a reference are copied, so the vehicle
		/// keeps its own height.
		/// </summary>
		void OnTriggerEnter (Collider col)
		{
				if (col.collider.name == "Parking" && !p) {
						
						col.collider.gameObject.SetActive (false);
						transform.rigidbody.isKinematic = true;
						arrow1.SetActive(false);
						transform.gameObject.GetComponent<Rotation> ().enabled = false;
						transform.position = new Vector3 (parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
						transform.rotation = parkingRef.transform.rotation;
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
						hukIcon.SetActive(true);
						gamecontrol.SetActive(false);
						p=true;
				}
				if (col.collider.name == "Parking3" && !p2) {
						transform.position = new Vector3 (parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
						transform.rotation = parkingRef.transform.rotation;
						col.collider.gameObject.SetActive (false);
						TimeController.counter=2;
					transform.rigidbody.isKinematic = true;
					arrow3.SetActive(false);
					arrow4.SetActive (true);
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
					parking44.SetActive(true);
					gamecontrol.SetActive(false);
						p2=true;
				}
				// Parking2 neither deactivates its collider nor copies a rotation; only p3 stops
				// this zone from starting enim again.
				if (col.collider.name == "Parking2" && !p3) {
						transform.position = new Vector3 (parkingRef2.transform.position.x, transform.position.y, parkingRef2.transform.position.z);
						transform.rigidbody.isKinematic = true;
					gamecontrol.SetActive(false);
						StartCoroutine ("enim");
						p3=true;
				}
				if (col.collider.name == "Parking4" && !p4) {
					parking44.SetActive(true);
					arrow3.SetActive(false);
						col.collider.gameObject.SetActive (false);
						transform.rigidbody.isKinematic = true;
					gamecontrol.SetActive(false);
						transform.position = new Vector3 (parkingRef4.transform.position.x, transform.position.y, parkingRef4.transform.position.z);
						transform.rotation = parkingRef4.transform.rotation;
						p4=true;
				}
				if (col.collider.name == "Parking5") {
						col.collider.gameObject.SetActive (false);
						transform.rigidbody.isKinematic = true;
					gamecontrol.SetActive(false);
						transform.position = new Vector3 (parkingRef4.transform.position.x, transform.position.y, parkingRef4.transform.position.z);
						transform.rotation = parkingRef4.transform.rotation;
						StartCoroutine ("enim");
				}
		}


		


		/// <summary>
		/// WaitForSeconds counts scaled time, so runs started after timeScale reaches 0 stay
		/// suspended until time runs again.
		/// </summary>
		IEnumerator enim ()
		{yield return new WaitForSeconds (1f);
			transform.rigidbody.isKinematic = true;
				audio.clip = completeSound;
				audio.PlayOneShot (completeSound);
				cam.GetComponent<GameDialogs> ().Dia_Success ();
			gamecontrol.SetActive(false);
				Time.timeScale = 0;
				if (!paid) {
					// A missing Cash key reads as 0, so a fresh install gets 100, and a stored 250
					// becomes 350.
					PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 100);
					tmCash.text = PlayerPrefs.GetInt ("Cash").ToString ();
					paid = true;
				}
	}

		bool failed;

		void OnCollisionEnter (Collision col)
		{
		// Contacts with colliders tagged ground, roadpatch, wood2 or parkref never cost a life,
		// and isCollided blocks further losses until OnCollisionExit clears it.
		if (col.collider.tag != "ground" && col.collider.tag != "roadpatch" && col.collider.tag != "wood2" && col.collider.tag != "parkref" && isCollided==false) {
			life--;
			Debug.Log("Bus Takra with Cone " + life);
			transform.audio.Play();
			// lifeCount must stay between 1 and jalnotraLife.Length. It hides the icon of the life
			// that was lost.
			jalnotraLife[lifeCount - 1].SetActive(false);
			// With lifeCount 3, the first hit hides jalnotraLife[2] and leaves 2. The second hides
			// [1] and leaves 1. The third hides [0] and shows the failed dialog with time stopped.
			if(lifeCount > 1)	{
				lifeCount--;
			} else {
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
				Time.timeScale = 0;
				Debug.Log("Bhai g dobara start karo");
				rigidbody.isKinematic = true;
				audio.clip = failSound;
				audio.PlayOneShot(failSound);
				if(!failed) {
					failed = true;
				}
			}
			isCollided = true;
			
		} if (col.collider.name == "cone") {
			Debug.Log ("Bus Takra with Cone");
		}
	}
	
	void OnCollisionExit (Collision col)
	{
		if (col.collider.tag != "ground") {
			// Leaving any collider not tagged ground, including the other ignored tags, re-arms
			// the life check.
			isCollided = false;
		}
	}

		public AudioClip failSound;
		public int lifeCount;
		bool isCollided;
}

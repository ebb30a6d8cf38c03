/*
 * The first time the vehicle enters the trigger named DumperParking, it is parked on parkingRef's
 * x, z and rotation and its rigidbody is frozen. Asphalt is swapped for Black, the dumper progress
 * object for the bulldozer one, and driving passes to Bulldozer by enabling its Rotation and
 * CarController. The flag p keeps this to one run.
 */
using UnityEngine;

public class DumperDetection : MonoBehaviour
{

		RaycastHit hit;

		public GameObject parking;
		public GameObject parkingRef;
		public GameObject loaderarrow;
		public GameObject gamecontrol;
		public GameObject progressdumper;
		public GameObject progressbulldozer;
		Camera cam;
		public GameObject Bulldozer;
		public GameObject Asphalt;
		public GameObject Black;
		[HideInInspector]

		SmoothFollow smoothFollowScript;
		bool p;

		void Start ()
		{
			// progressbulldozer starts hidden and is shown only when parking finishes.
			progressbulldozer.SetActive(false);
		}

		void Update ()
		{
		}

		void OnTriggerEnter (Collider col)
		{
			Debug.Log(col.collider.name);
				if (col.collider.name == "DumperParking" && !p) {
				Asphalt.SetActive(false);
				Black.SetActive(true);
						progressdumper.SetActive(false);
				progressbulldozer.SetActive(true);
						col.collider.gameObject.SetActive (false);
						transform.rigidbody.isKinematic = true;
						loaderarrow.SetActive (false);
						transform.gameObject.GetComponent<Rotation> ().enabled = false;
						transform.position = new Vector3 (parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
						transform.rotation = parkingRef.transform.rotation;
						Bulldozer.gameObject.GetComponent<Rotation> ().enabled = true;
						Bulldozer.gameObject.GetComponent<CarController> ().enabled = true;
						// The camera object or one of its parents must have a SetTar method, since
						// the default message options require a receiver.
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
						p=true;

				}
				
		}
}

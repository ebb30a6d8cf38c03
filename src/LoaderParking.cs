/*
 * The first time this vehicle enters the trigger named loaderParking, it is parked on parkingRef's
 * x, z and rotation with a frozen rigidbody. Its Rotation component, arrow and controls are turned
 * off, the main camera gets SetTar and Craneplayer is activated; p stops any repeat.
 */
using UnityEngine;

public class LoaderParking : MonoBehaviour
{

		RaycastHit hit;

		public GameObject parking;
		public GameObject parkingRef;
		public GameObject loaderarrow;
		public GameObject gamecontrol;
		Camera cam;
		public GameObject Craneplayer;
		[HideInInspector]

		SmoothFollow smoothFollowScript;
		bool p;

		void Start ()
		{
		}

		void Update ()
		{
		}

		void OnTriggerEnter (Collider col)
		{
				if (col.collider.name == "loaderParking" && !p) {
						
						col.collider.gameObject.SetActive (false);
						transform.rigidbody.isKinematic = true;
						loaderarrow.SetActive (false);
						transform.gameObject.GetComponent<Rotation> ().enabled = false;
						gamecontrol.SetActive(false);
						transform.position = new Vector3 (parkingRef.transform.position.x, transform.position.y, parkingRef.transform.position.z);
						transform.rotation = parkingRef.transform.rotation;
						GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
						Craneplayer.SetActive(true);
						p=true;

			
				}
		}
}

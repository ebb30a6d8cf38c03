/*
 * Each frame casts a 20-unit ray along this object's local down axis. The first time it hits a
 * collider named Parking, it freezes the body, snaps x, z and rotation to parkingRef, and shows
 * the parking object.
 */
using UnityEngine;

public class Detection : MonoBehaviour {
	bool status = false;
	RaycastHit hit;
	public GameObject parking;
	public GameObject parkingRef;
	// Use this for initialization
	void Start () {
	}


	// Update is called once per frame
	void Update () {
		
		Vector3 fwd = transform.TransformDirection(Vector3.up);
	

		if (Physics.Raycast (transform.position,-fwd, out hit, 20)) {
			
			if(hit.collider.name == "Parking" && !status)
			{
				rigidbody.isKinematic = true;
				transform.position=new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);
				transform.rotation=parkingRef.transform.rotation;
				status = true;
				parking.SetActive(true);
			}
			
				
		}

	}
}

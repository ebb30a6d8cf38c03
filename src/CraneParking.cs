/*
 * Parks the vehicle through two alternating triggers. Entering CraneParking1 snaps it to
 * parkingRef[i], freezes its body and hides the controls so that the crane player can take over.
 * Entering CranemainParking snaps it to mainref and advances i. Because p and q are set against
 * each other, each trigger fires only after the other one has fired.
 */
using UnityEngine;

public class CraneParking : MonoBehaviour {
	RaycastHit hit;
	public GameObject[] parking;
	public GameObject[] parkingRef;
	public GameObject loaderarrow;
	public GameObject gamecontrol;
	Camera cam;
	public GameObject main;
	public GameObject mainref;
	
	public GameObject Craneplayer;
	public GameObject Mainpositionplayer;
	SmoothFollow smoothFollowScript;
	int i;
	// Use this for initialization
	void Start () {
		i = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	bool p=false;
	bool q=false;
	void OnTriggerEnter(Collider col)
	{
		
		if(col.collider.name=="CraneParking1" && p==false)
			
		{
		
			
			col.collider.gameObject.SetActive(false);
			transform.rigidbody.isKinematic = true;
			
			loaderarrow.SetActive(false);
			transform.gameObject.GetComponent<Rotation>().enabled = false;
			gamecontrol.SetActive(false);
			// Keeps the vehicle's own height and copies only x, z and rotation from the reference,
			// so it does not sink into or float above the ground.
			transform.position=new Vector3(parkingRef[i].transform.position.x,transform.position.y,parkingRef[i].transform.position.z);
			transform.rotation=parkingRef[i].transform.rotation;
			Craneplayer.SetActive(true);
		    main.SetActive(true);
				p=true;
				q=false;
			}



		
			if(col.collider.name=="CranemainParking" && q==false)
		{

			// Tells the main camera, through SendMessageUpwards, to switch targets.
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			
		
				col.collider.gameObject.SetActive(false);
			transform.rigidbody.isKinematic = true;
			
			loaderarrow.SetActive(false);
			transform.gameObject.GetComponent<Rotation>().enabled = false;
			gamecontrol.SetActive(false);
			transform.position=new Vector3(mainref.transform.position.x,transform.position.y,mainref.transform.position.z);
			transform.rotation=mainref.transform.rotation;
			Mainpositionplayer.SetActive(true);
			q=true;
				p=false;
				// i advances only after the main parking, so the next crane parking uses the next
				// reference.
				i++;
			
		}
		
	}
	
}

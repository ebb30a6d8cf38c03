/*
 * Runs the crane loading cycle from mouse clicks on two trigger objects. Clicking craneanimator
 * plays the pick animation and starts Pick, which swaps wall pieces, returns control to the
 * vehicle and points the arrow back to the crane. Clicking craneunanimator plays Drop and starts
 * Drop, which restores a wall piece and points the arrow back to the main area. Counters i and j
 * start at -1 and are incremented on each click, so the first cycle uses array index 0.
 */
using UnityEngine;
using System.Collections;

public class CraneButton : MonoBehaviour {
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	public GameObject craneanimator;
	public GameObject craneunanimator;
	public GameObject Crane;
	public GameObject HookWall;
	public GameObject CraneArrow;
	public GameObject Cranemainparking;
	public GameObject[] Wallhide;
	public GameObject[] WallShow;
	public GameObject Gameplay;
	public GameObject[] craneparking;

	SmoothFollow smoothFollowScript;
	int i;
	int j;
	// Use this for initialization
	void Start () {
		i = -1;
		j = -1;
		// Resets the static index shared with TargetpodCrane at scene start.
		TargetpodCrane.i = 0;
		smoothFollowScript = (SmoothFollow)transform.gameObject.GetComponent ("SmoothFollow");
	
	}
	
	// Update is called once per frame
	void Update () {

		ray = cam.ScreenPointToRay (Input.mousePosition);

		if (Input.GetMouseButtonDown (0)) {
			if(Physics.Raycast (ray,out hit )) {
				
				if(hit.collider.gameObject == craneanimator){i++;
					Crane.animation.Play();
					craneanimator.SetActive(false);
					StartCoroutine ("Pick");
					
				}
				
			}
			
		}   

		// A second, independent check of the same click; one object cannot match both tests.
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.gameObject == craneunanimator){j++;
					Crane.animation.Play("Drop");
					craneunanimator.SetActive(false);
					StartCoroutine ("Drop");


				
				}
			}

			}
		}
		IEnumerator Pick()
		{

		yield return new WaitForSeconds (3f);
		Wallhide[i].SetActive(false);
		HookWall.SetActive(true);
	
		yield return new WaitForSeconds (2f);
		// Tells the main camera, through SendMessageUpwards, to switch to its second target before
		// the vehicle is unfrozen.
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
		transform.rigidbody.isKinematic = false;
		transform.GetComponent<CarController>().enabled = true;
		transform.GetComponent<Rotation>().enabled = true;
		
		Gameplay.SetActive(true);
		craneparking [i].SetActive (true);
		CraneArrow.SetActive (true);
		CraneArrow.GetComponent<TargetpodCrane> ().BacttoCrane ();

		}

		IEnumerator Drop()
		{
		Debug.Log ("init");
		yield return new WaitForSeconds (1f);
		HookWall.SetActive(false);
		WallShow[j].SetActive(true);
		yield return new WaitForSeconds (2f);
		transform.rigidbody.isKinematic = false;
		transform.GetComponent<CarController>().enabled = true;
		transform.GetComponent<Rotation>().enabled = true;

			Gameplay.SetActive(true);
		CraneArrow.SetActive (true);
		CraneArrow.GetComponent<TargetpodCrane> ().BackTomain();
		// j reaches 3 on the fourth drop, which ends the level. On levels 4 and 6 any drop shows
		// the success dialog.
		if (j == 3) {
						GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		} 
		if (Application.loadedLevel == 4||Application.loadedLevel == 6)
		{
					 GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		}

		}
}

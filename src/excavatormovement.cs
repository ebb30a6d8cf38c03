/*
 * Drives the excavator's load cycle from a joystick click. A click flips status and plays the arm
 * clip. After the clip's length, SwitchVehicle either shows the fill-again prompt or, once Counter
 * reaches howManyTimesPick, hands the camera and control to the dumper. While status is set,
 * Update ramps yamount up to swing the body and puts sand in the dumper; afterwards it ramps
 * yamount down so the body swings back.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour {

	// Use this for initialization
	public	GameObject excavatorinsand,sandindumper;
	private	bool status;
	public	GameObject dumperArrow;
	bool isjoystickup;
	float yamount;
	public	GameObject excavatorbody;
	RaycastHit hit,hit2;
	public	Camera hcamera;
	public	GameObject joystick;
	public	GameObject sandpar;
	Ray ray;
	public	Sprite joyForward;
	public	Sprite joyReverse;
	public	GameObject fillAgainTextMesh;
    public	int howManyTimesPick;
    private  int Counter;
	bool dumped=false;
	Vector3 fillAgainTextMeshPos;
	bool isJoyStickPressed = false; 

	/// <summary>
	/// Indexed by scene number, so scenes 0 to 17 have an entry.
	/// </summary>
	private	int[] picksPerLevel = {0,0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};
	
	void Start () {
		if(sandpar)
			sandpar.SetActive(false);
		howManyTimesPick=picksPerLevel[Application.loadedLevel];
		fillAgainTextMeshPos=fillAgainTextMesh.transform.localPosition;
		yamount=0f;
		isjoystickup=true;
		dumped = false;
	
	}
	
	void Update () {

		// yamount grows 0.005 per frame and is also the turn per frame, so the swing speeds up; it
		// passes 0.69 after about 139 frames.
		if(status && yamount<=0.7f)
		{
			excavatorinsand.SetActive(true);
			yamount=yamount+0.005f;

			if (yamount > 0.69)
			{
				// Only the second and later loads raise the sand, by 0.5 on y, and dumped limits
				// this to once per load.
				if(Counter > 1 && !dumped)
				{
					sandindumper.transform.localScale= new Vector3(sandindumper.transform.localScale.x,sandindumper.transform.localScale.y +0.5f,sandindumper.transform.localScale.z );
					dumped = true;
				}
				Debug.Log (yamount);
				status=false;
				excavatorinsand.SetActive(false);
				sandindumper.SetActive(true);
			}
			excavatorbody.transform.Rotate(0,yamount,0);
			
		}
		// Shrinking by the same steps turns the body back through roughly the angle it swung out.
		if(!status && yamount>=0)
		{
			
			yamount=yamount-0.005f;
			excavatorbody.transform.Rotate(0,-yamount,0);
			
		}
		
		
		ray = hcamera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) 
		{
			// isJoyStickPressed makes clicks do nothing until SwitchVehicle has run.
			if(hit.collider.gameObject==joystick& isJoyStickPressed == false)
			{
				fillAgainTextMesh.transform.localPosition=fillAgainTextMeshPos;
				fillAgainTextMesh.SetActive(false);
				
				Debug.Log ("new "+hit.collider.gameObject.name);
				status=!status;
				
				hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=joyReverse;
				
				isjoystickup=!isjoystickup;
				
				isJoyStickPressed = true;
				
				
				animation.Play("Take 001");
				Counter++;
				// The coroutine gets the clip's length, so the result appears when the arm
				// animation ends.
				StartCoroutine("SwitchVehicle",animation["Take 001"].length);
				
				
				
			}
		}
		
	}
	
	IEnumerator SwitchVehicle(float t)
	{
		yield return new WaitForSeconds(t);
		isJoyStickPressed = false;
			joystick.GetComponent<SpriteRenderer>().sprite=joyForward;
			if(Counter==howManyTimesPick)
			{
				dumperArrow.SetActive(true);
				joystick.SetActive(false);
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
				GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
				Debug.Log ("Car Change");
				dumped=true;
			}
			else
			{
				fillAgainTextMesh.SetActive(true);
				dumped=false;
			}
	}
	
}

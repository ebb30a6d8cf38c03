/*
 * Counts cleaned road patches using three downward rays, cast each frame from separate offset
 * points. When any ray lands on a pCube2 collider, that patch is retextured, its collider is
 * disabled, the static counter rises and the rounded percentage goes to the progress text. Once
 * the counter equals the number of roadpatch-tagged objects found at Start, the main camera's
 * GameDialogs is asked to show the success dialog. That request repeats every frame while the two
 * stay equal.
 */
using UnityEngine;

public class raycastTruck1 : MonoBehaviour {

	/// <summary>
	/// Static and separate from raycastTruck's counter; Start sets it back to zero.
	/// </summary>
	public static int counter=0;
	public GameObject truckmud;
	public Texture trexdifuse1;
	public GameObject t;
	public GameObject parking;
	public GameObject arrow;
	public GameObject particalsL;
	public GameObject particalsR;
	RaycastHit hit;
	Ray ray;

	public GameObject truckBack;
	public GameObject truckBody;
	public Vector3 frontoffSets ;
	public Vector3 frontoffSets2 ;
	public Vector3 frontoffSets3 ;
	bool check;
	bool check2;
	bool check3;
	public int levelvalue;
	public static int perc = 0;
	public TextMesh tmprogress;
	
	void Start () {

		perc= 0;
		counter  = 0;
	
		check = false;
		check2= false;
		check3 = false;
		
		
		cubes= GameObject.FindGameObjectsWithTag ("roadpatch");
		Debug.Log(cubes.Length);
		levelvalue= cubes.Length;
	}
	
	private GameObject[] cubes; 
	
	void Update () {

		Vector3 fwd = transform.TransformDirection (Vector3.down);    //dust clean for back lefthand side tyre
		Debug.DrawRay (transform.position+ frontoffSets, fwd, Color.red);
		
		
		
		// Each ray reaches at most 6 units below its offset point.
		if(Physics.Raycast(transform.position +frontoffSets, fwd, out hit, 6f))
		{

			if(hit.collider.name == "pCube2")
			{
				hit.collider.gameObject.renderer.material.mainTexture= trexdifuse1;
	            	// Turning the collider off keeps the other rays from counting this same patch
	            	// again.
	            	hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
					counter++;
				Debug.Log("counter value" + counter);
				// Example: 2 of 8 patches gives 200/8 = 25, shown as "25 %".
				perc= Mathf.RoundToInt(100 * counter/levelvalue);
				tmprogress.text = perc.ToString() +" %";
						
			}
			
		}
		
		Vector3 fwdL = transform.TransformDirection (Vector3.down);// dust clean for front lefthand side tyre
		Debug.DrawRay (transform.position +frontoffSets2, fwdL , Color.red);
		
		if(Physics.Raycast(transform.position +frontoffSets2, fwdL, out hit, 6f))
		{
			if(hit.collider.name == "pCube2")
			{
				hit.collider.gameObject.renderer.material.mainTexture= trexdifuse1;
	            	hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
					counter++;
				Debug.Log("counter value" + counter);
				perc= Mathf.RoundToInt(100 * counter/levelvalue);
				tmprogress.text = perc.ToString() +" %";
					
			}
			
		}


		Vector3 fwdR = transform.TransformDirection (Vector3.down);
		Debug.DrawRay (transform.position +frontoffSets3, fwdR , Color.red);
		
		if(Physics.Raycast(transform.position +frontoffSets3, fwdR, out hit, 6f))
		{
			if(hit.collider.name == "pCube2")
			{
				hit.collider.gameObject.renderer.material.mainTexture= trexdifuse1;
	            	hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
					counter++;
				Debug.Log("counter value" + counter);
				perc= Mathf.RoundToInt(100 * counter/levelvalue);
				tmprogress.text = perc.ToString() +" %";

						
			}
			
		}

		if(counter == levelvalue)
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		}
		
	}
}

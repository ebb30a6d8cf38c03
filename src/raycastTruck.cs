/*
 * Cleans road patches as the truck drives. Each frame, two downward rays are cast from offset
 * points. A hit on a pCube2 collider retextures that patch, disables its collider, raises the
 * shared counter and percentage, shows dust particles, shrinks the mud object and starts the
 * working animations once. A hit on polySurface17 hides the particles and plays the second
 * animations if a patch was cleaned since. Once the counter matches the number of roadpatch-tagged
 * objects, the parking area and arrow appear.
 */
using UnityEngine;
public class raycastTruck : MonoBehaviour {
	

	
	public GameObject truckmud;
	/// <summary>
	/// Static, so every instance shares it; Start resets it to zero.
	/// </summary>
	public static int counter=0;
	public GameObject arrow;
	public Texture trexdifuse1;
	public GameObject t;
	public GameObject parking;
	public GameObject particalsL;
	public GameObject particalsR;
	RaycastHit hit;
	Ray ray;
	public GameObject truckBack;
	public GameObject truckBody;
	public Vector3 frontoffSets ;
	public Vector3 frontoffSets2 ;
	bool check;
	/// <summary>
	/// check2 is set after a patch is cleaned, so polySurface17 plays the second animations only
	/// once per cleaning run.
	/// </summary>
	bool check2;
	/// <summary>
	/// check3 stops the first animations from restarting on each patch until polySurface17 clears
	/// it.
	/// </summary>
	bool check3;
	public int levelvalue;
	public static int perc;
	public TextMesh tmprogress;
	
	void Start () {
		counter  = 0;
		perc = 0;
		check = false;
		check2= false;
		check3 = false;


		cubes= GameObject.FindGameObjectsWithTag ("roadpatch");
		Debug.Log(cubes.Length);
		// The target count is the number of roadpatch-tagged objects present at Start.
		levelvalue= cubes.Length;
		
	}

	private GameObject[] cubes; 



	void Update () {
		Vector3 fwd = transform.TransformDirection (Vector3.down);
		Debug.DrawRay (transform.position + frontoffSets, fwd, Color.red);

		

		if(Physics.Raycast(transform.position + frontoffSets, fwd, out hit, 6f))
		{
			Debug.Log(hit.collider.name);

			if(hit.collider.name == "polySurface17")
			{
				check3= false;
				particalsL.SetActive(false);

				particalsR.SetActive(false);

				check = false;
				if(check2==true)
				{
					truckBack.animation.Play("truckBackPartAnim2");
					truckBody.animation.Play("truckBodyAnim2");

					check2= false;
				}
				
			}

			if(hit.collider.name == "pCube2")//cube dust clean
			{
				hit.collider.gameObject.renderer.material.mainTexture= trexdifuse1;
	            	// With its collider disabled, later raycasts can no longer hit this patch and
	            	// count it again.
	            	hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
					counter++;
					
					// Integer division happens before rounding: 1 of 3 patches gives 100/3 = 33.
					perc= Mathf.RoundToInt (100 * counter/levelvalue);
				tmprogress.text = perc.ToString() +" %";
					particalsL.SetActive(true);
					
					particalsR.SetActive(true);
					check2=true;
				
				truckmud.transform.localScale = truckmud.transform.localScale- new Vector3(0.00000015f,0.0005f,0.00000015f);
				
								if(check3==false)
				{
					truckBack.animation.Play("truckbackPartAnim");
							truckBody.animation.Play("truckBodyAnim");
					check3= true;
				}

				


			}

		}

		Vector3 fwdL = transform.TransformDirection (Vector3.down);// dust clean for front lefthand side tyre
		Debug.DrawRay (transform.position +frontoffSets2, fwdL , Color.red);

		if(Physics.Raycast(transform.position + frontoffSets2, fwdL, out hit, 6f))
		{

			if(hit.collider.name == "polySurface17")
			{
				particalsL.SetActive(false);
				
				particalsR.SetActive(false);
				
				check = false;
                check3= false;
				if(check2==true)
				{
					truckBack.animation.Play("truckBackPartAnim2");
					truckBody.animation.Play("truckBodyAnim2");
					
					check2= false;
				}
			}

			if(hit.collider.name == "pCube2")
			{
				hit.collider.gameObject.renderer.material.mainTexture= trexdifuse1;
	            hit.collider.gameObject.GetComponent<BoxCollider>().enabled=false;
					counter++;
					particalsL.SetActive(true);
					particalsR.SetActive(true);
					perc= Mathf.RoundToInt(100 * counter/levelvalue);
					tmprogress.text = perc.ToString() +" %";
					check2=true;
					truckmud.transform.localScale = truckmud.transform.localScale- new Vector3(0.00000015f,0.0005f,0.00000015f);

					if(check3==false)
					{
						truckBack.animation.Play("truckbackPartAnim");
						truckBody.animation.Play("truckBodyAnim");
						check3= true;
					}

						
			}

		}

		if(counter == levelvalue)
		{
			parking.SetActive(true);
			arrow.SetActive(true);
		}

	}
}

/*
 * Runs the vehicle choice screen. exnumber is kept between 1 and 2 by the "left" and "right"
 * colliders, and it decides each frame which models, bars and price show. "buy" spends 5000 of the
 * saved Cash to set redtruckstatus to 1, and "select" loads the next scene.
 */
using UnityEngine;


public class excavatorselectionscript : MonoBehaviour {


public static bool selection = false;
	Ray ray;
	RaycastHit hit;
	int  exnumber;
	public TextMesh price,cash;
	public GameObject red,yellow;
	public GameObject buy,cashdialog,Okbutton;
	public	GameObject yelowbusbar,whitebusbar;
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	
	bool isChanged;
	
	public GameObject t;
	public Material mat1,mat2;

	public Material[] materials;

	void Start () {

		selection = false;
		exnumber = 1 ;

		if(Application.platform==RuntimePlatform.Android)
		{
			exitClass= new AndroidJavaClass("com.unity.exitdialog.MainActivity");
			exitClassObject= exitClass.CallStatic<AndroidJavaObject>("instance");
			exitClassObject.Call("CreateExitDialog");
		}
		Debug.Log (PlayerPrefs.GetInt("Cash"));
		cash.text=""+PlayerPrefs.GetInt("Cash")+"$";
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform==RuntimePlatform.Android)
		{

			// Back loads the scene one index lower.
			Application.LoadLevel(Application.loadedLevel-1);		

		}
		if(Input.GetKeyDown(KeyCode.Return))
		{

			// Return toggles element 44 of materials between mat1 and mat2, so the array needs at
			// least 45 entries.
			if(isChanged)
			{
				materials[44]=mat1;
				isChanged=!isChanged;

			}
			else
			{
				materials[44]=mat2;
				isChanged=!isChanged;

			}

		}
		// choice is saved as 1 on every frame, whichever exnumber is shown.
		PlayerPrefs.SetInt ("choice",1);

		Debug.Log ("update");
		if(exnumber==1)
		{
			buy.SetActive(false);
			yellow.SetActive(true);
			yelowbusbar.SetActive(true);
			whitebusbar.SetActive(false);
			red.SetActive(false);
			price.text="0$";
		}
		else if(exnumber==2)
		{
			yellow.SetActive(false);
			yelowbusbar.SetActive(false);
			red.SetActive(true);
			whitebusbar.SetActive(true);
			price.text="5000$";
			// buy shows for vehicle 2 only while it is unowned, and vehicle 1 hides it again.
			if(PlayerPrefs.GetInt("redtruckstatus") == 0)
			{
			buy.SetActive(true);
			}
		}
	
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0))
		{
			Debug.Log (hit.collider.name);
			if (hit.collider.name == "left")
			{
				selection = true;
				Debug.Log ("left click"+selection);
				if(exnumber < 2)
				{
				exnumber++;
				}
			}
			if (hit.collider.name == "right")
			{
				cashdialog.SetActive(false);
				selection = false;
				if(exnumber > 1)
				{
					Debug.Log ("right click"+selection);
					exnumber --;
				}
			}
			if (hit.collider.name == "select")
			{
				Application.LoadLevel (Application.loadedLevel+1);
			}
			if (hit.collider.name == "okbutton")
			{
				Debug.Log ("clickitok");
				cashdialog.SetActive(false);
				
			}
			if (hit.collider.name == "buy")
			{
				if(exnumber > 1)
				{
					if(exnumber == 2)
					{
				if(PlayerPrefs.GetInt("redtruckstatus") == 0)
				{
				// For example, Cash of 7200 leaves 2200 after buying; with less than 5000 the cash
				// dialog opens instead.
				if(PlayerPrefs.GetInt("Cash") >= 5000)
				{
					PlayerPrefs.SetInt("redtruckstatus",1);
					PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")-5000);
					cash.text=""+PlayerPrefs.GetInt("Cash")+"$";

				}
				else
				{
					cashdialog.SetActive(true);
				}
				}
				}
				}
			}
		}

	
	}
	
}

/*
 * Keeps active only the exc entry whose index equals the saved "choice". ChangeCar moves driving
 * from the other vehicles to dumper by enabling its physics and controllers.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour
{
	public	GameObject excavator1,excavator2,dumper;
	public	GameObject[] exc;
	
    void Start()
	{
		ActiveExc();
		GetComponent<AudioListener>().enabled = true;
	}

	public void ActiveExc()
	{
		for (int nc=0;nc<exc.Length;nc++)
		{
			// With choice 1, every entry but exc[1] is deactivated; a choice outside the array
			// deactivates all of them.
			if(nc != PlayerPrefs.GetInt("choice"))
			{
				exc[nc].SetActive(false);			
			}
		}
	}
	// Update is called once per frame
	void Update () {}			  
	
	public void ChangeCar()
	{

		
		for (int nc=0;nc<exc.Length;nc++)
		{
			if(nc != PlayerPrefs.GetInt("choice"))
			{
				exc[nc].GetComponent<CarController>().enabled=false;
				exc[nc].GetComponent<Rotation>().enabled=false;
				
			}
		}
		
		dumper.rigidbody.isKinematic=false;
		dumper.GetComponent<CarController>().enabled=true;
		dumper.GetComponent<CarController>().Default ();
		dumper.GetComponent<Rotation>().enabled=true;
	}	
	
	public void ApplyBreaks(bool a)
	{
			excavator1.SendMessage("ApplyBreaks");
			dumper.SendMessage("ApplyBreaks");
		
	}
	
}

using UnityEngine;

public class TargetpodCrane : MonoBehaviour
{
/// <summary>
/// Static parking index shared by all instances; CraneButton.Start resets it at each load, and each
/// BacttoCrane call moves on one slot.
/// </summary>
public static int i=0;
	public GameObject arrowTarget;
	public GameObject arrowmain;
	public GameObject[] CraneParking;
	
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt(arrowTarget.transform);
		
	}	
	/// <summary>
	/// Points the arrow back at arrowmain.
	/// </summary>
	public void BackTomain ()
	{
		arrowTarget=arrowmain;		
	}	
	public void BacttoCrane ()
	{
		arrowTarget=CraneParking[i];	
				i++;

	}	
}

using UnityEngine;

public class TargetpodCrane : MonoBehaviour
{
/// <summary>
/// Static parking index shared by all instances; Start resets it because statics outlive a scene
/// load, and each BacttoCrane call moves on one slot.
/// </summary>
public static int i=0;
	public GameObject arrowTarget;
	public GameObject arrowmain;
	public GameObject[] CraneParking;
	
	
	// Use this for initialization
	void Start()
	{
		i=0;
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

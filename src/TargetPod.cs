using UnityEngine;

/// <summary>
/// Turns this object each frame to face arrowTarget; arrowTarget must be assigned.
/// </summary>
public class TargetPod : MonoBehaviour
{
	public GameObject arrowTarget;
	
	
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.LookAt(arrowTarget.transform);
		
	}	
}

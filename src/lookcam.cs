using UnityEngine;

/// <summary>
/// Turns this object each frame to face target.
/// </summary>
public class lookcam : MonoBehaviour {

	// Use this for initialization
	public Transform target;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (target);

	}
}

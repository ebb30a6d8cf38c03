using UnityEngine;

/// <summary>
/// Empty component: it has no fields and no behaviour.
/// </summary>
public class nnnnn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class enem : MonoBehaviour {

	// Use this for initialization
	public Transform Target;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Moves toward Target at a constant 1 unit per second, frame-rate independent; Target must
		// be assigned.
		transform.position = Vector3.MoveTowards (transform.position, Target.position, 1f * Time.deltaTime);

	}
}

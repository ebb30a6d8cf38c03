using UnityEngine;

public class tyrerotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(CarController.apply_brakes==false)
		{
		// Fixed 4 degrees per frame, so the speed depends on frame rate.
		transform.Rotate(4,0,0);
		}

	}
}

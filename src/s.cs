using UnityEngine;

public class s : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Called every frame, so the clip restarts each frame.
		transform.audio.Play ();
		
	}
}

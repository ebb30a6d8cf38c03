using UnityEngine;

public class asdasdasd : MonoBehaviour {

	// Use this for initialization
	public GameObject water,waterfall;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Requires a collider on this object; shows the waterfall and never hides it.
	/// </summary>
	void OnMouseDown()
	{
	waterfall.SetActive (true);

	}
}

/*
 * Fails the level when this object hits something tagged ground. Half a second later, it freezes
 * time and opens the failure dialog through the main camera's GameDialogs.
 */
using UnityEngine;
using System.Collections;

public class woodcol : MonoBehaviour {

	Camera cam;
	bool failed;
	void Start () {
		cam= GameObject.FindWithTag("MainCamera").camera;
		failed= false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.tag == "ground")
		{
			StartCoroutine("anim");



		}



	}

	IEnumerator anim()
	{
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 0;
		Debug.Log("level failed");
		cam.GetComponent<GameDialogs>().Dia_Failed();
		if(failed== false)
		{
			failed= true;

		}

	}
}

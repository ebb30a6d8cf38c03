/*
 * Spins the object 18 degrees per second around Y, one turn every 20 seconds.
 */
using UnityEngine;

public class rotationexcavator: MonoBehaviour {
	
	public Texture trexdifuse1;
	public Texture t2;
	void Start () {
		
	}
	
	
	void Changemat()
	{
		
	}	
	void Update () {
		
		transform.Rotate( 0, 18* Time.deltaTime, 0 );
		
		
	}
	
	
	
	
}

/*
 * Tests whether the mouse pointer is over a given object by casting a ray from the main camera or
 * a chosen camera and comparing the first collider hit. The static HitChecker overloads forward to
 * the instance stored in mybutton, which is set in Start.
 */
using UnityEngine;

public class Mybutton  : MonoBehaviour
{
		RaycastHit hit;
		Ray ray;
		public static Mybutton mybutton;

		void Start ()
		{
		mybutton=new Mybutton();
		}

		public static bool HitChecker (GameObject button)
		{
				return mybutton.Basichit (button);
		}

		public static bool HitChecker (GameObject button, Camera hcamera)
		{
				return mybutton.Basichit (button, hcamera);
		}

		public bool Basichit (GameObject button)
		{
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				// Only the nearest hit counts, so any collider in front of the button makes this
				// false.
				if (Physics.Raycast (ray, out hit)) {
						if (hit.collider.gameObject == button) {
								return true;
						} else {
								return false;
						}
				} else {
						return false;
				}
		}

		public bool Basichit (GameObject button, Camera camera)
		{
				ray = camera.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {
						if (hit.collider.gameObject == button) {
								return true;
						} else {
								return false;
						}
				} else {
						return false;
				}
		} 
}

/*
 * Pays a one-time reward when this object's CharacterController touches a collider tagged
 * destination. Cash in PlayerPrefs rises by 100, the HUD and reporter are hidden, and a camera
 * animation plays. levComplete then waits 32 seconds, freezes time and shows the success dialog.
 */
using UnityEngine;
using System.Collections;


	public class CollisionDetection : MonoBehaviour {
		/// <summary>
		/// Static, so it is shared by every instance; Start resets it so that each level load can
		/// pay again.
		/// </summary>
		static bool paid=false;
		public GameObject controls;
    	public GameObject  CameraAnim;
		public GameObject  cash;
		public GameObject  time;
		public GameObject  life;
		public GameObject  pause;
		public GameObject zoomCAmera;
		public GameObject reporterSample;
		public GameObject reporter;
		public GameObject reporterCAm;

		public GameObject[] cashAnim;

		public TextMesh tmCash;
		// Use this for initialization
		void Start () {
		    paid = false;
		}
		
		// Update is called once per frame
		void Update () {
	
		}
		void OnControllerColliderHit(ControllerColliderHit hit) {

			if (hit.collider.tag == "destination") {
				// The destination is deactivated before the paid check, so the same collider
				// cannot be hit twice.
				hit.collider.gameObject.SetActive(false);
				Debug.Log(hit.collider.name);
				if(!paid)
				{
					PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 100);
					tmCash.text= PlayerPrefs.GetInt("Cash").ToString();
					zoomCAmera.SetActive(true);
					paid=true;
					reporter.gameObject.GetComponent<SkinnedMeshRenderer>().enabled=false;
					reporterCAm.SetActive(false);
					cash.SetActive(false);
					time.SetActive(false);
					life.SetActive(false);
					pause.SetActive(false);
					controls.SetActive(false);
					CameraAnim.SetActive(true);
					CameraAnim.animation.Play();

					StartCoroutine("levComplete");
				}
			}
		}

		IEnumerator levComplete()
		{
			yield return new WaitForSeconds (30f);
			tmCash.gameObject.animation.Play();
			yield return new WaitForSeconds (2f);
			// Setting timeScale to 0 happens after both waits; scaled WaitForSeconds would not
			// finish once time is frozen.
			Time.timeScale=0;
			zoomCAmera.SetActive(false);
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
		}
	}

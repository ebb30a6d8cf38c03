/*
 * Runs the level timer and the clickable level controls. Start resets the static flags, which
 * outlive scene loads, and takes the time limit from timeToCompleteLevels by scene index. Update
 * raycasts clicks to the pause button, the mission-start button and the digger icon. The timer
 * counts down only after mission start and while not paused, and it shows the times-up dialog once
 * when it drops below zero. Each digger click runs dig, and the second click ends with
 * switchControls handing control to the dumper.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {

	public	GameObject excavatorbody,excavatorRotation,Mud,truckmud,mudPatricals,MisionD;
	public	GameObject myplayer;
	public	GameObject dumper,mycrane;
	public GameObject arrow;
	public GameObject parking2;
	public	TextMesh timeTM;
	public float timeToCompleteLevel;
	public static bool isTimeOver=false;
	public static bool isGamePaused=false;
	public GameObject buttonPaused,diggerIcon;
	/// <summary>
	/// Seconds per level, indexed by Application.loadedLevel; the 23 entries cover scene indices 0
	/// to 22.
	/// </summary>
	private	int[] timeToCompleteLevels = {180,0,350,350,180,180,180,180,180,180,160,140,120,160,150,140,130,120,120,120,120,120,120};
	public	static int counter = 1;

    public GameObject pizzaboy;
    public GameObject controls;
	public GameObject missionStart;
	public Camera cam;

	RaycastHit hit;
	Ray ray;
	private	static	bool digCount=false;
	public	static	bool digCount2=false;
	public	static	bool levelCompl=false;
	bool checkIt=false;
	public	static bool Gamestart=false;
	int excavatorHit=0;

	void Start () {

		buttonPaused.SetActive(false);
		Gamestart=false;
		digCount=false;
		digCount2=false;
		levelCompl=false;
		timeToCompleteLevel=timeToCompleteLevels[Application.loadedLevel];
		checkIt=false;
		counter = 1;
		isTimeOver=false;
		isGamePaused=false;
		excavatorHit = 0;

	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyUp(KeyCode.Escape) && Application.platform==RuntimePlatform.Android)
		{
			GetComponent<GameDialogs>().Dia_Paused(true);	
			isGamePaused=true;		
		}
		ray = cam.ScreenPointToRay (Input.mousePosition);
				if (Input.GetMouseButtonDown (0)) 
				{
			if (Physics.Raycast (ray, out hit)) 
			{
					if(hit.collider.gameObject==buttonPaused)
					{
					GetComponent<GameDialogs>().Dia_Paused(true);	
					isGamePaused=true;	
					// A timeScale of 0 makes Time.deltaTime 0 and holds WaitForSeconds, so a
					// running dig timeline stops too.
					Time.timeScale = 0;
					}
				if(hit.collider.gameObject==missionStart)
				{
					MisionD.SetActive(false);
					controls.SetActive(true);
					myplayer.SetActive(true);
					buttonPaused.SetActive(true);
					Gamestart=true;

				}
 				if(hit.collider.gameObject == diggerIcon)
				{	
					excavatorbody.animation.Play();
					StartCoroutine("dig");		
					diggerIcon.SetActive(false);
					// The count goes up before dig reaches its first check, so the first click
					// plays the stage-1 clips and the second the stage-2 clips.
					excavatorHit++;

				}
			}

		}
	
		if (timeToCompleteLevel >= 0 && !isGamePaused && Gamestart) 
		{
			timeToCompleteLevel -= Time.deltaTime;		
		}
		// isTimeOver keeps the dialog from opening again on later frames.
		if(timeToCompleteLevel<0 && !isTimeOver)
		{
			GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();	
			isTimeOver=true;
			Time.timeScale = 0;
		}
				
		// Shows whole seconds left against the limit, e.g. "95/180".
		timeTM.text = ((int)timeToCompleteLevel).ToString()+"/"+timeToCompleteLevels[Application.loadedLevel];
		
	}

	/// <summary>
	/// Timeline in scaled time: mud at 0.3 s, swing at 1.0 s, truck load at 2.5 s, particles for 1
	/// s, and the icon back at 6.5 s.
	/// </summary>
	IEnumerator dig()
	{
		yield return new WaitForSeconds(0.3f);
		if(excavatorHit == 2)
		{
			Mud.animation.Play("mudanim2");
		}
		else if(excavatorHit == 1)
		{
			Mud.animation.Play("mudanim1");		
		}
		yield return new WaitForSeconds(0.7f);
		excavatorRotation.animation.Play();	
		yield return new WaitForSeconds(1.5f);	
		if(excavatorHit == 2)
		{
			truckmud.animation.Play("truckmud2");
		}
		else if(excavatorHit == 1)
		{
			truckmud.animation.Play("truckmud1");		
		}
		mudPatricals.SetActive(true);
		yield return new WaitForSeconds(1f);
		mudPatricals.SetActive(false);
		yield return new WaitForSeconds(3.0f);

		diggerIcon.SetActive(true);
		if(excavatorHit == 2)
		{
			diggerIcon.SetActive(false);
			switchControls();
		}

	}

	IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds (t);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();	
	}
	/// <summary>
	/// Enables the dumper's driving components, each found by the "dumper" tag, and shows its
	/// parking target and arrow.
	/// </summary>
	public void switchControls()
	{
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
		GameObject.FindWithTag("dumper").GetComponent<Rotation>().enabled=true;
		GameObject.FindWithTag("dumper").rigidbody.isKinematic=false;
		GameObject.FindWithTag("dumper").GetComponent<CarController>().enabled=true;
		GameObject.FindWithTag("dumper").GetComponent<Detection2>().enabled = true;
		parking2.SetActive(true);
		controls.SetActive(true);
		arrow.SetActive(true);


	}
}

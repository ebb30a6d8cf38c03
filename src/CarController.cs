/*
 * Drives a wheel-collider vehicle from on-screen pads that are picked by raycasts from hcamera.
 * Each Update reads mouse clicks in the editor or touches on other platforms and sets the static
 * apply_gas and apply_brakes flags. It then turns those flags into motor and brake torque on the
 * colliders reached through GetCollider. The idle clip's pitch rises while the gas pad is held and
 * falls after release. Start must run first: it places the pads, reads steering and drive settings
 * from PlayerPrefs and creates both audio sources that Update and SoundStop use.
 */
using UnityEngine;

public class CarController : MonoBehaviour {		

		
/// <summary>
/// Indexed through GetCollider: 0 and 1 get the steer angle, 0 to 3 get brake torque, 2 and 3
/// always get drive torque, and 4 and 5 are read only when isGameHasMoreTires is set.
/// </summary>
public Transform[] wheels;
public Transform[] frdisks;
/// <summary>
/// RotateTyres spins every entry at wheel 0's rpm; entries 4 and 5 get an extra spin from colliders
/// 4 and 5 when isGameHasMoreTires is set.
/// </summary>
public Transform[] tyre;
private GameObject car;


public Vector3 Center_of_Mass;

	/// <summary>
	/// Replaces Center_of_Mass only for frames in which the brake is applied; the next active
	/// Update restores Center_of_Mass.
	/// </summary>
	public Vector3 Center_of_Mass_Break;


	

public float enginePower;
public float power;
public float brake;

public float steer;

private float yamount = 0f;
public bool isForwardGear=true;

public bool isjoystickup = true;
private int keypressed;



	public GameObject GasPad;
	public GameObject BreakPad;
	public GameObject GearPad;
	public GameObject joystick;
	private string gearstring = "Forward";

	public GameObject timeTextMesh;

	public GameObject excavatorinsand;
	public GameObject sandindumper;

public Sprite gearForward;
public Sprite gearReverse;

public Sprite joyForward;
public Sprite joyReverse;

public GameObject excavatorbody;
public Camera hcamera;

private bool isCollisionEnable = true;

public float maxSteer = 30f;
public float divider = 30f;

	private bool front;
	private bool back;
	/// <summary>
	/// Static, so every instance shares these flags. They persist between frames: a press sets them
	/// until a release over a pad, a lift of all fingers on mobile, or Pause clears them.
	/// </summary>
	public static bool apply_brakes;
	public static bool apply_gas = false;

private bool isPaused=false;
private bool animat=false;
private CarController carscript;


private Vector3 v3StartRot;
private Vector2 v2Axis;
private float fStartAngle;
private bool flag = false;
	
	private Vector2 lastMousePosition;
	public float totalRotation;
	private bool reachedMaxRotation;
	private bool isMouseUp;

int platform;

RaycastHit hitt;
public int i;

RaycastHit hit;
RaycastHit hit2;

Ray ray;
bool isGameOver=false;

WheelHit whit;




public bool isFourWheelDrive;

	public bool isGameStart;


	private bool EngineStart = true;


	public  AudioClip sound_carIdle;
	
	public  AudioClip sound_raceUp;
	
	public  AudioClip sound_raceDown;
	
	public AudioSource carIdle_audio;
	public  AudioSource raceUp_audio;
public bool soundPlay = true;
public bool soundStopFlag = true;
	public AudioClip crashsound;
	public float forceStrength;

	private string previousCollider = string.Empty;



	private float timeToCollide;
	private Texture2D handleTexture;
	
	RaycastHit hitinside;

	private bool StartTheCar = false;
	public AudioClip Carignition;

	public GameObject StartTheCarText;

	public GameObject hornButton;
	public AudioClip hornSound;

	public float Brake;

	private bool iscollided;

	private bool status = true;

	private bool isGameFinished = false;

	public bool isGameHasMoreTires;
	int levels;
	bool sir=false;

	bool camS = false;

	public GameObject cameraS;
	public GameObject inerCam;
	public Sprite s1;
	public Sprite s2;

	public Transform tyr1;
	public Transform tyr2;

	/// <summary>
	/// True in a frame when the gas pad is held; it selects whether the engine pitch ramps up or
	/// down.
	/// </summary>
	public static bool touchDown;

		void Start () {
		sir = false;
		camS = false;

		levels = Application.loadedLevel;
		isGameStart = true;
			yamount = 0f;
			rigidbody.interpolation=RigidbodyInterpolation.Interpolate;
		timeToCollide = Time.timeSinceLevelLoad;

		isCollisionEnable = true;

		iscollided = false;
			rigidbody.centerOfMass= Center_of_Mass;
			isForwardGear = true;
			isjoystickup = true;
			apply_gas = false;
			apply_brakes = false;
		platform = (int)Application.platform;
		// Looks up this same component by its type name.
		carscript=(CarController)transform.GetComponent("CarController");
		 flag = false;

		// Each pad keeps its screen height and depth, but x is reset to an offset from the right
		// screen edge and converted back to world space, so the pads stay anchored to the right
		// side at any width.
		Vector3 charPos = hcamera.WorldToScreenPoint(GasPad.transform.position);
		charPos.x = Screen.width - Utils.getX(70);

		Vector3 actualPos = hcamera.ScreenToWorldPoint(charPos);

		
		
		GasPad.transform.position = actualPos;

		charPos = hcamera.WorldToScreenPoint(BreakPad.transform.position);
		charPos.x = Screen.width - Utils.getX(180);
		
		actualPos = hcamera.ScreenToWorldPoint(charPos);
		
		
		
		BreakPad.transform.position = actualPos;

		charPos = hcamera.WorldToScreenPoint(GearPad.transform.position);
		charPos.x = Screen.width - Utils.getX(100);
		
		actualPos = hcamera.ScreenToWorldPoint(charPos);
		
		
		
		GearPad.transform.position = actualPos;

		// With the default steer value of 15 this gives 270 / 15 = 18.
		divider = 270f / PlayerPrefs.GetInt ("steer", 15);
		// A missing key reads as 0, so the default is rear-wheel drive only.
		isFourWheelDrive = PlayerPrefs.GetInt ("fourwheeldrive") == 1;

		handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));

		//Audio 

		carIdle_audio = gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 1.0f;
		carIdle_audio.loop = true;
		
		// The idle loop starts two seconds after load; Update only changes its pitch while it is
		// playing on touch platforms.
		carIdle_audio.PlayDelayed(2.0f);

		raceUp_audio = gameObject.AddComponent<AudioSource>();
		raceUp_audio.clip = sound_raceUp;
		raceUp_audio.playOnAwake = false;
		raceUp_audio.pitch = 0;
	}
	public void SoundPlayOneTime()
	{
		soundPlay = false;
		soundStopFlag = true;
	}
	/// <summary>
	/// Stops the idle loop and resets the flags so that a later SoundPlayOneTime call can switch
	/// them back.
	/// </summary>
	public void SoundStop()
	{
		carIdle_audio.Stop ();
		soundStopFlag=false;
		soundPlay = true;
	}
	public void isGameStarted(bool temp)
	{
		isGameStart = temp;
	}
	public void Default()
	{
		
		GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
	}
	void Update () {



				// Runs before the state check, so the tyres keep spinning while paused or after
				// game over.
				RotateTyres ();

				if (!isPaused && !isGameOver && isGameStart && !TimeController.isTimeOver && !TimeController.isGamePaused) {
				ray = hcamera.ScreenPointToRay (Input.mousePosition);

				// On touch devices, the first finger's position replaces the mouse ray.
				if (Input.touchCount > 0) {
						ray = hcamera.ScreenPointToRay (Input.GetTouch (0).position);
				}
						// Power and brake are zeroed every frame, so they come only from the flags
						// evaluated further down.
						rigidbody.centerOfMass = Center_of_Mass;
				GasPad.transform.localRotation =  Quaternion.Euler(0,0,0);
				BreakPad.transform.localRotation = Quaternion.Euler (0, 0, 0);
						power = 0.0f;
						brake = 0.0f;

						int i = 0;
						int touchCount = Input.touchCount;
						if (touchCount == 0) {
								// On mobile, lifting every finger releases gas and brake, even
								// when no Ended touch landed on a pad.
								if (platform == (int)RuntimePlatform.Android || platform == (int)RuntimePlatform.IPhonePlayer) {				
										power = 0.0f;
										brake = 0.0f;
										apply_brakes = false;
										 apply_gas=false;
								}
						}
		touchDown = false;
						// Editor path. GetMouseButton reasserts gas on every frame while it is
						// held over the pad, whereas brake, gear and camera use
						// GetMouseButtonDown, so one click toggles them once.
						if (platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor) {		

								ray = hcamera.ScreenPointToRay (Input.mousePosition);

								if (Physics.Raycast (ray, out hit)) {

										if (Input.GetMouseButton (0)) {
										if(hit.collider.gameObject == hornButton)
										{
												// In the editor the horn depends on EngineStart
												// being false; the touch path checks StartTheCar
												// instead.
												if(!EngineStart)
												audio.PlayOneShot(hornSound);
										}

												if (hit.collider.gameObject == GasPad) {
												apply_gas = true;
												apply_brakes = false;
												touchDown = true;
										}
								}
										if (Input.GetMouseButtonDown (0)) {	
												if (hit.collider.gameObject == BreakPad) {

														Debug.Log (hit.collider.gameObject.name);
														apply_brakes = true;
														apply_gas = false;
												}
								if(hit.collider.gameObject == cameraS)
								{
									
										if(!camS)
										{
											inerCam.SetActive(true);
										camS = true;
										}
									else if(camS)
											{
												inerCam.SetActive(false);
											camS = false;
											}
										
								}
										if (hit.collider.gameObject == GearPad) {

												Debug.Log (hit.collider.gameObject.name);
												
												
												if (isForwardGear) {
														hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = gearReverse;
												} else {
														hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = gearForward;
												}
												isForwardGear = !isForwardGear;
										}
								}	

								// Releasing over a pad clears both flags; releasing elsewhere
								// leaves them set.
								if (Input.GetMouseButtonUp (0)) {

										if (Physics.Raycast (ray, out hit)) {
												if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {				
														power = 0.0f;
														brake = 0.0f;
														apply_brakes = false;
												 apply_gas=false;
												}

										}
						
								}
								}
						
								if(touchDown)
						{
						
						// Pitch climbs by 0.01 per frame until it passes 1.4. For example, from
						// 1.0 it takes about 40 held frames to reach the cap, and after release it
						// falls by 0.02 per frame while above 1.0.
						if(carIdle_audio.pitch <= 1.4f)
						{
							carIdle_audio.pitch +=0.01f;
						}
					
						}
						else if(! touchDown)
						{
						if( carIdle_audio.pitch>1.0f )
							{
								carIdle_audio.pitch -=0.02f;
							
							}
						else if( carIdle_audio.pitch <0.0f)
							{
								carIdle_audio.pitch =0.0f ;

							}
						}

				} else {

						// Each finger in its Began phase is handled on its own, so two fingers can
						// hit different pads in one frame; the later finger's flags win.
						for(i = 0; i < touchCount && !isGameOver; i++) {
						Touch finger = Input.GetTouch(i);



						ray = hcamera.ScreenPointToRay (finger.position);

						if (Physics.Raycast (ray, out hit)) {
								


								if (finger.phase == TouchPhase.Began) {
										if(hit.collider.gameObject == hornButton)
										{
										if(StartTheCar)
											audio.PlayOneShot(hornSound);
										}

										if (hit.collider.gameObject == GasPad) {				
												 apply_gas = true;
												apply_brakes = false;
												touchDown = true;
					
										
										}
								
										if (hit.collider.gameObject == BreakPad) {		
												apply_brakes = true;
												apply_gas = false;
										}
								
										if (hit.collider.gameObject == joystick) {	
											// Only flips the joystick sprite and isjoystickup;
											// driving does not read them here.
											if (isjoystickup) {
														hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = joyReverse;
												} else {
														hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = joyForward;
												}
												isjoystickup = !isjoystickup;
										}

										if (hit.collider.gameObject == GearPad) {
											if (isForwardGear) {
														hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = gearReverse;
												} else {
														hit.collider.gameObject.GetComponent<SpriteRenderer> ().sprite = gearForward;
												}
												isForwardGear = !isForwardGear;
										}
								if(hit.collider.gameObject == cameraS)
								{
									
										if(!camS)
										{
											inerCam.SetActive(true);
										camS = true;
										}
									else if(camS)
										{
											inerCam.SetActive(false);
											camS = false;
										}
									
								}
										
								}	

								// A finger ending over the gas or brake pad releases both.
								if (finger.phase == TouchPhase.Ended) {
										if (hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {				
												power = 0.0f;
												brake = 0.0f;
												apply_brakes = false;
										 	apply_gas=false;
										}
								}
						}
				}
						

						// Second pass: touchDown is true if any finger, in any phase, is over the
						// gas pad. This keeps the gas alive for a held finger after its Began
						// frame.
						touchDown = false;
						for( i = 0; i < touchCount && !isGameOver; i++) {
						Touch finger = Input.GetTouch(i);
						
						
						
						ray = hcamera.ScreenPointToRay (finger.position);
							
						if (Physics.Raycast (ray, out hit)) {
									
							if (hit.collider.gameObject == GasPad) {
									touchDown = true;
									break;
							}
						}
						}

						// Gas is reasserted only while pitch is at or below 1.4, and it is cleared
						// here only while pitch is still at or above 1.0. Between those points the
						// flags keep their earlier values.
						if(carIdle_audio.isPlaying && touchDown)
						{
						
							if(carIdle_audio.pitch <=1.4f)
							{
								carIdle_audio.pitch +=0.01f;
							apply_gas = true;
							apply_brakes = false;
							}
							
						}
						else if(carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >=1.0f)
						{
							
							carIdle_audio.pitch -=0.02f;
						
						power = 0f;
						brake = 0f;
	
						apply_gas = false;
						}

				}

				// Gas takes precedence over brake. Gas tilts its pad 30 degrees and sets ±0.6 by
				// gear; brake tilts its pad, shifts the centre of mass and uses half the body mass
				// as torque.
				if (apply_gas) {
						GasPad.transform.localRotation = Quaternion.Euler (30, 0, 0);
						if (isForwardGear) {
								power = 0.6f;
						} else {
								power = -0.6f;
						}
				} else if (apply_brakes) {
						BreakPad.transform.localRotation = Quaternion.Euler (30, 0, 0);
						rigidbody.centerOfMass = Center_of_Mass_Break;
						brake = rigidbody.mass * 0.5f;
				}

				// For example, enginePower 500 gives motor torque 300 in forward gear and -300 in
				// reverse.
				power = power * enginePower;
				

				
						// Steer is not computed in this class; whatever value it holds is applied
						// to both front colliders.
						GetCollider (0).steerAngle =  steer ;
						GetCollider (1).steerAngle =  steer ;


				// While braking, all four wheels get brake torque and their motor torque is
				// cut.
				if (brake > 0) {
						GetCollider (0).brakeTorque = brake;
						GetCollider (1).brakeTorque = brake;
						GetCollider (2).brakeTorque = brake;
						GetCollider (3).brakeTorque = brake;
						GetCollider (0).motorTorque = 0;
						GetCollider (1).motorTorque = 0;
						GetCollider (2).motorTorque = 0;
						GetCollider (3).motorTorque = 0;
						
				} else {
						// With no brake, every brake torque is released; the rear pair is always
						// driven and the front pair only with four-wheel drive.
						GetCollider (0).brakeTorque = 0;
						GetCollider (1).brakeTorque = 0;
						GetCollider (2).brakeTorque = 0;
						GetCollider (3).brakeTorque = 0;
						
				
						
						GetCollider (2).motorTorque = power;
						GetCollider (3).motorTorque = power;

						if (isFourWheelDrive) {
								GetCollider (0).motorTorque = power;
								GetCollider (1).motorTorque = power;
						}
						
				}

				// Steering mode 0 turns the front disks to the collider steer angle. Any other
				// mode tilts them by device acceleration; for example, x = 0.5 gives 10 degrees.
				if (PlayerPrefs.GetInt ("steering") == 0) {
						
						frdisks [0].localRotation = Quaternion.Euler (0f, GetCollider (0).steerAngle , 0);
						frdisks [1].localRotation = Quaternion.Euler (0f, GetCollider (1).steerAngle , 0);
						} else {
						
						frdisks [0].localRotation = Quaternion.Euler (0f, Input.acceleration.x * 20.0f, 0f);
						frdisks [1].localRotation = Quaternion.Euler (0f, Input.acceleration.x * 20.0f, 0f);
						}
				
				
				if (isGameHasMoreTires) {
						tyre [4].Rotate (GetCollider (4).rpm * 6 * Time.deltaTime, 0, 0);
						tyre [5].Rotate (GetCollider (5).rpm * 6 * Time.deltaTime, 0, 0);
				}
					
				// Collision handling is switched back on once half a second has passed since
				// timeToCollide.
				if(Time.timeSinceLevelLoad - timeToCollide > 0.5f && !isCollisionEnable)
				{
					isCollisionEnable = true;
				}

		}
		}//Update
		public void stopAllSounds()
		{
				carIdle_audio.Stop ();
		}
		
		/// <summary>
		/// rpm × 6 converts revolutions per minute to degrees per second (360 / 60). For example,
		/// 100 rpm spins a tyre by 600 degrees per second, scaled by the frame time.
		/// </summary>
		void RotateTyres() {

				foreach (Transform tires in tyre) {
						tires.Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
			}

	}
	
	/// <summary>
	/// Runs GetComponent on every call; several calls per frame each repeat the lookup.
	/// </summary>
	private WheelCollider GetCollider(int n) {
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	

	/// <summary>
	/// Only logs the object name; it applies no torque.
	/// </summary>
	public void ApplyBreaks()
	{
		
		Debug.Log (transform.name+ " breaks");
	}

	/// <summary>
	/// Whether val is true or false, this clamps every wheel with brake torque of 0.9 × mass and
	/// zero drive. On unpause, the next Update clears the brake torque because brake is 0.
	/// </summary>
	public void Pause(bool val)
	{
		// isGameFinished always mirrors isPaused here.
		isGameFinished = val;
		isPaused = val;
		power = 0.0f;
		brake = 0.0f;
		apply_brakes = false;
		apply_gas = false;
		
		GetCollider (0).brakeTorque =  rigidbody.mass * 0.9f ; 
		GetCollider (1).brakeTorque = rigidbody.mass *  0.9f ;
		GetCollider (2).brakeTorque = rigidbody.mass *  0.9f ;
		GetCollider (3).brakeTorque = rigidbody.mass * 0.9f ;
		GetCollider (0).motorTorque = 0;
		GetCollider (1).motorTorque = 0;
		GetCollider (2).motorTorque = 0;
		GetCollider (3).motorTorque = 0;
		
	}
	/// <summary>
	/// Setting isGameOver stops input handling and torque updates in Update, but not tyre rotation.
	/// </summary>
	private void SetGameOverWithCrash(bool val)
	{
		isGameOver = val;
	}

	void OnCollisionEnter(Collision collision)
	{
	}
	void OnCollisionStay(Collision collision)
	{
	}
	/// <summary>
	/// These helpers examine only the first touch and return false when there are no touches.
	/// </summary>
	bool isTouchDown() {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				return true;
			}
		}
		return false;
	}
	
	bool isTouchMoved() {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				return true;
			}
		}
		return false;
	}
	
	bool isTouchEnded() {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
				return true;
			}
		}
			return false;
	}

}

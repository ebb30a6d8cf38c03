/*
 * Each test builds a scene through Scene, feeds input by setting fields on Input, and advances
 * time with Host.Frame or Host.Frames. The assertions then read wheel colliders, audio pitch, pad
 * sprites, GUI draw records, transforms or captured console text. Static state such as
 * TimeController flags, CarController.apply_brakes, Application.platform and Host.frameTime is set
 * by the tests themselves. The last test sets frameTime back to 1/60 and turns apply_brakes off
 * again before it ends.
 */
using UnityEngine;
using Xunit;

public class VehicleTests
{
	/// <summary>
	/// Indexes into car.wheels; the tests use indices 2 and 3 for one driven pair and 0 and 1 for
	/// the other.
	/// </summary>
	static WheelCollider Wheel (CarController car, int i) { return car.wheels [i].GetComponent<WheelCollider> (); }

	/// <summary>
	/// Leaves mouseHeld true after its frame, so a caller has to clear it itself, as the first test
	/// does before checking pitch.
	/// </summary>
	static void Hold (GameObject pad)
	{
		Input.mousePosition = Scene.OnScreen (pad);
		Input.mouseHeld = true;
		Host.Frame ();
	}

	[Fact]
	public void PadsDriveBrakeAndShiftWithTheMouse ()
	{
		Scene.New ();
		CarController car = Scene.Vehicle ("excavator");
		Host.Frame ();
		// The gas pad is held for two frames before checking that wheels 2 and 3 get 60 torque,
		// wheel 0 gets none, and idle pitch reads 1.02.
		Hold (car.GasPad);
		Hold (car.GasPad);
		Assert.Equal (60, Wheel (car, 2).motorTorque, 3);
		Assert.Equal (60, Wheel (car, 3).motorTorque, 3);
		Assert.Equal (0, Wheel (car, 0).motorTorque);
		Assert.Equal (1.02f, car.carIdle_audio.pitch, 3);
		Input.mouseHeld = false;
		// Three frames after release, the pitch is expected back at exactly 1.
		Host.Frames (3);
		Assert.Equal (1, car.carIdle_audio.pitch, 3);

		// After one click the pad shows the reverse sprite; with four-wheel drive on, front wheel
		// 0 is then expected to get -60.
		Scene.Click (car.GearPad);
		Assert.Same (car.gearReverse, car.GearPad.GetComponent<SpriteRenderer> ().sprite);
		car.isFourWheelDrive = true;
		Hold (car.GasPad);
		Assert.Equal (-60, Wheel (car, 0).motorTorque, 3);
		// Braking is expected to set 1000 brake torque and zero motor torque on every wheel.
		Scene.Click (car.BreakPad);
		Assert.All (car.wheels, w => Assert.Equal (1000, w.GetComponent<WheelCollider> ().brakeTorque));
		Assert.All (car.wheels, w => Assert.Equal (0, w.GetComponent<WheelCollider> ().motorTorque));

		// Steer and rpm are seeded so the camera-toggle frame shows both the steer angle (12 on
		// wheel 1 and its disk) and a turned tyre.
		car.steer = 12;
		Wheel (car, 0).rpm = 60;
		Scene.Click (car.cameraS);
		Assert.True (car.inerCam.activeSelf);
		Assert.Equal (12, Wheel (car, 1).steerAngle);
		Assert.Equal (Quaternion.Euler (0, 12, 0), car.frdisks [1].localRotation);
		Assert.NotEqual (Quaternion.identity, car.tyre [0].localRotation);
		Scene.Click (car.cameraS);
		Assert.False (car.inerCam.activeSelf);

		// A pause brakes harder than the pad, at 1800, and Default puts the forward sprite back.
		car.Pause (true);
		Assert.All (car.wheels, w => Assert.Equal (1800, w.GetComponent<WheelCollider> ().brakeTorque));
		car.Default ();
		Assert.Same (car.gearForward, car.GearPad.GetComponent<SpriteRenderer> ().sprite);
	}

	[Fact]
	public void TouchesDriveAndBrakeOnADevice ()
	{
		Scene.New (3, RuntimePlatform.Android);
		CarController car = Scene.Vehicle ("dumper");
		Host.Frame ();
		float pitch = car.carIdle_audio.pitch;
		// A Began touch followed by a Stationary one yields 60 torque and a 0.02 pitch rise; a
		// later frame with no touch added expects the torque back at 0.
		Input.touches.Add (new Touch (Scene.OnScreen (car.GasPad), TouchPhase.Began));
		Host.Frame ();
		Input.touches.Add (new Touch (Scene.OnScreen (car.GasPad), TouchPhase.Stationary));
		Host.Frame ();
		Assert.Equal (60, Wheel (car, 3).motorTorque, 3);
		Assert.Equal (pitch + 0.02f, car.carIdle_audio.pitch, 3);
		Host.Frame ();
		Assert.Equal (0, Wheel (car, 3).motorTorque);
		// Brake and gear touches begin in the same frame, and both are expected to take effect.
		Input.touches.Add (new Touch (Scene.OnScreen (car.BreakPad), TouchPhase.Began));
		Input.touches.Add (new Touch (Scene.OnScreen (car.GearPad), TouchPhase.Began));
		Host.Frame ();
		Assert.False (car.isForwardGear);
		Assert.Equal (1000, Wheel (car, 0).brakeTorque);
	}

	[Fact]
	public void SteeringWheelTurnsWithinItsStopAndSpringsBack ()
	{
		Scene.New ();
		CarController car = Scene.Vehicle ("excavator");
		// With the car disabled, only the steering script reacts; the TimeController flags let it
		// run.
		car.enabled = false;
		TimeController.Gamestart = true;
		TimeController.isTimeOver = TimeController.isGamePaused = false;
		Host.Frame ();
		Input.horizontal = 1;
		Host.Frames (3);
		// Three frames of full input give a steer of 24/30, about 0.8.
		Assert.Equal (24 / 30f, car.steer, 3);
		Host.Frames (40);
		// Forty more frames are expected to leave the drawn wheel at 270, its stop.
		Assert.Equal (270, GUI.drawn [0].Value);
		Assert.Equal ("steering", GUI.drawn [0].Key.name);
		Input.horizontal = 0;
		Host.Frames (25);
		Assert.Equal (0, car.steer);

		Application.platform = RuntimePlatform.Android;
		car.gameObject.GetComponent<Rotation> ().SendMessage ("Start");
		// The touch circle's centre comes from Utils screen scaling with y flipped against 480;
		// touches at radius 40 sweep from 90 down to 60 degrees.
		Vector2 centre = new Vector2 (Utils.getX (50) + Utils.getX (196) / 2, 480 - Utils.getY (230) - Utils.getX (196) / 2);
		foreach (float degrees in new[] { 90f, 80f, 70f, 60f }) {
			float r = Mathf.Deg2Rad * degrees;
			Input.touches.Add (new Touch (new Vector2 (centre.x + 40 * (float)System.Math.Cos (r), centre.y + 40 * (float)System.Math.Sin (r)), degrees == 90 ? TouchPhase.Began : TouchPhase.Moved));
			Host.Frame ();
		}
		Assert.Equal (30 / car.divider, car.steer, 3);
		// Clearing Gamestart should stop the steering wheel from being drawn at all.
		TimeController.Gamestart = false;
		Host.Frame ();
		Assert.Empty (GUI.drawn);
	}

	[Fact]
	public void OnlyTheChosenVehicleStaysAndBothAreToldToBrake ()
	{
		GameObject camera = Scene.New ();
		camera.AddComponent<AudioListener> ().enabled = false;
		VehicleController vc = camera.AddComponent<VehicleController> ();
		vc.exc = new[] { Scene.Obj ("yellow"), Scene.Obj ("red"), Scene.Obj ("blue") };
		// Choice 1 should leave only exc[1] active and switch on the camera's disabled listener.
		PlayerPrefs.SetInt ("choice", 1);
		vc.excavator1 = Scene.Vehicle ("excavator").gameObject;
		vc.dumper = Scene.Vehicle ("dumper").gameObject;
		Host.Frame ();
		Assert.True (vc.exc [1].activeSelf);
		Assert.False (vc.exc [0].activeSelf || vc.exc [2].activeSelf);
		Assert.True (camera.GetComponent<AudioListener> ().enabled);
		System.IO.StringWriter log = new System.IO.StringWriter ();
		System.IO.TextWriter console = System.Console.Out;
		// Console output is captured around ApplyBreaks and restored before the assertion, so both
		// vehicles' lines are checked in order.
		System.Console.SetOut (log);
		vc.ApplyBreaks (true);
		System.Console.SetOut (console);
		Assert.Equal ("excavator breaks\ndumper breaks\n", log.ToString ());
	}

	[Fact]
	public void FacingMovingAndTurningScripts ()
	{
		Scene.New ();
		// Two frames of 0.5 give one second in total: slow reaches 0.9, fast 10, enemy 1, rise
		// 0.2, turn 18 degrees and tyre 8 degrees.
		Host.frameTime = 0.5f;
		Transform target = Scene.Obj ("target").transform;
		target.position = new Vector3 (10, 0, 0);
		GameObject look = Scene.Obj ("look"), pod = Scene.Obj ("pod"), crane = Scene.Obj ("crane");
		look.AddComponent<lookcam> ().target = target;
		pod.AddComponent<TargetPod> ().arrowTarget = target.gameObject;
		crane.AddComponent<TargetpodCrane> ().arrowTarget = target.gameObject;
		GameObject slow = Scene.Obj ("slow"), fast = Scene.Obj ("fast"), enemy = Scene.Obj ("enemy");
		slow.AddComponent<movemwnt> ().Target = target;
		fast.AddComponent<movemwnt1> ().Target = target;
		enemy.AddComponent<enem> ().Target = target;
		GameObject rise = Scene.Obj ("rise"), turn = Scene.Obj ("turn"), tyre = Scene.Obj ("tyre");
		rise.AddComponent<DelItSelf> ();
		turn.AddComponent<rotationexcavator> ();
		tyre.AddComponent<tyrerotate> ();
		CarController.apply_brakes = false;
		Host.Frames (2);
		Host.frameTime = 1 / 60f;
		// A forward vector scaled by 10 having x of 10 means each object faces the target on +x.
		foreach (GameObject o in new[] { look, pod, crane })
			Assert.Equal (10, (o.transform.TransformDirection (Vector3.forward) * 10).x, 3);
		Assert.Equal (0.9f, slow.transform.position.x, 3);
		Assert.Equal (10, fast.transform.position.x, 3);
		Assert.Equal (1, enemy.transform.position.x, 3);
		Assert.Equal (0.2f, rise.transform.localPosition.y, 3);
		Assert.Equal (Quaternion.Euler (0, 18, 0).y, turn.transform.rotation.y, 3);
		Assert.Equal (Quaternion.Euler (8, 0, 0).x, tyre.transform.rotation.x, 3);
		// With brakes applied, another frame must leave the tyre's rotation unchanged.
		CarController.apply_brakes = true;
		Host.Frame ();
		Assert.Equal (Quaternion.Euler (8, 0, 0).x, tyre.transform.rotation.x, 3);
		CarController.apply_brakes = false;
	}
}

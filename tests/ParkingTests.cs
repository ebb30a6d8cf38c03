/*
 * Tests the parking and hand-over components. It covers Detection's ray snap; Detection2's bays,
 * lives and payout; the loader, dumper and crane bays; the crane's pick-and-drop cycle; and the
 * excavator's dig. Enter sends OnTriggerEnter directly instead of moving through physics. A parked
 * vehicle is expected at its reference's x and z, at y 0, with a kinematic body.
 */
using UnityEngine;
using Xunit;

public class ParkingTests
{
	/// <summary>
	/// References sit at y 9 and turned 90 degrees. A snap that copied the height would fail
	/// AssertParkedAt, and one that kept the vehicle's own rotation would fail the rotation check.
	/// </summary>
	static GameObject Ref (float x, float z)
	{
		GameObject r = Scene.Obj ("ref");
		r.transform.position = new Vector3 (x, 9, z);
		r.transform.rotation = Quaternion.Euler (0, 90, 0);
		return r;
	}

	static void AssertParkedAt (GameObject v, GameObject bay)
	{
		Assert.Equal (new Vector3 (bay.transform.position.x, 0, bay.transform.position.z), v.transform.position);
		Assert.True (v.rigidbody.isKinematic);
	}

	/// <summary>
	/// Rotation starts disabled. The loader test turns it on to see parking switch it off.
	/// </summary>
	static GameObject Vehicle ()
	{
		GameObject v = Scene.Obj ("vehicle");
		v.AddComponent<Rigidbody> ();
		v.AddComponent<AudioSource> ();
		v.AddComponent<Rotation> ().enabled = false;
		return v;
	}

	/// <summary>
	/// Each entry starts from the origin, so a vehicle still at Vector3.zero afterwards shows the
	/// entry did not snap.
	/// </summary>
	static GameObject Enter (GameObject v, string bay)
	{
		v.transform.position = Vector3.zero;
		GameObject trigger = Scene.Box (bay, 0, 0);
		v.SendMessage ("OnTriggerEnter", trigger.collider);
		return trigger;
	}

	[Fact]
	public void RayOverParkingSnapsOnce ()
	{
		Scene.New ();
		GameObject v = Vehicle ();
		Detection d = Scene.Add<Detection> (v);
		d.parking.SetActive (false);
		d.parkingRef = Ref (5, 7);
		// The Parking box lies 3 below the vehicle, so one frame is enough to snap to parkingRef
		// with its rotation and show parking. Back at the origin, another frame leaves the vehicle
		// there, so the snap happens once.
		Scene.Box ("Parking", 0, -3, 0);
		Host.Frame ();
		AssertParkedAt (v, d.parkingRef);
		Assert.Equal (d.parkingRef.transform.rotation, v.transform.rotation);
		Assert.True (d.parking.activeSelf);
		v.transform.position = Vector3.zero;
		Host.Frame ();
		Assert.Equal (Vector3.zero, v.transform.position);
	}

	/// <summary>
	/// Gives three bay references and hides arrow4, parking44 and hukIcon so their appearance can
	/// be seen. Two lives with lifeCount 2 back the crash test.
	/// </summary>
	static Detection2 Bays (GameObject camera)
	{
		Scene.Dialogs (camera);
		GameObject v = Vehicle ();
		Detection2 d = Scene.Add<Detection2> (v);
		d.parkingRef = Ref (1, 2);
		d.parkingRef2 = Ref (3, 4);
		d.parkingRef4 = Ref (5, 6);
		Scene.Hide (d.arrow4, d.parking44, d.hukIcon);
		d.jalnotraLife = new[] { Scene.Obj ("life1"), Scene.Obj ("life2") };
		d.lifeCount = 2;
		Host.Frame ();
		return d;
	}

	[Fact]
	public void EachBayParksOnceAndCompletionPaysOnce ()
	{
		GameObject camera = Scene.New ();
		SmoothFollow follow = Scene.Add<SmoothFollow> (camera);
		Detection2 d = Bays (camera);
		GameObject v = d.gameObject;
		// The first Parking entry snaps to parkingRef, hides the bay, arrow1 and gamecontrol,
		// shows hukIcon and puts the camera on tar. Entering the same collider again no longer
		// moves the vehicle.
		GameObject bay = Enter (v, "Parking");
		AssertParkedAt (v, d.parkingRef);
		Assert.False (bay.activeSelf || d.arrow1.activeSelf || d.gamecontrol.activeSelf);
		Assert.True (d.hukIcon.activeSelf);
		Assert.Same (follow.tar, follow.target);
		v.transform.position = Vector3.zero;
		v.SendMessage ("OnTriggerEnter", bay.collider);
		Assert.Equal (Vector3.zero, v.transform.position);

		// Parking3 snaps to the same parkingRef. After this second bay the static counter reads 2,
		// which opens arrow4 and parking44 and hides arrow3.
		Enter (v, "Parking3");
		AssertParkedAt (v, d.parkingRef);
		Assert.Equal (2, TimeController.counter);
		Assert.True (d.arrow4.activeSelf && d.parking44.activeSelf && !d.arrow3.activeSelf);
		Enter (v, "Parking4");
		AssertParkedAt (v, d.parkingRef4);
		// Parking2 is the last bay. Success opens only after about a second, with time stopped,
		// the complete sound played once and 100 shown as cash.
		Enter (v, "Parking2");
		AssertParkedAt (v, d.parkingRef2);
		Assert.False (camera.GetComponent<GameDialogs> ().success.activeSelf);
		Host.Run (1.1f);
		Assert.True (camera.GetComponent<GameDialogs> ().success.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new[] { d.completeSound }, v.audio.oneShots);
		Assert.Equal ("100", d.tmCash.text);
		// Time scale goes back to 1 so later waits can pass. A further Parking5 entry still snaps
		// to parkingRef4, yet Cash stays 100, so the payout happens once.
		Time.timeScale = 1;
		Enter (v, "Parking5");
		AssertParkedAt (v, d.parkingRef4);
		Host.Run (1.1f);
		Assert.Equal (100, PlayerPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void EachCrashCostsALifeAndTheLastFailsTheLevel ()
	{
		GameObject camera = Scene.New ();
		Detection2 d = Bays (camera);
		Collision cone = new Collision (Scene.Box ("cone", 0, 0).collider);
		// A ground-tagged hit costs nothing. The first cone hit takes life 2 and plays the crash
		// sound once, and a second enter without an exit takes nothing more.
		d.SendMessage ("OnCollisionEnter", new Collision (Scene.Box ("road", 0, 0, 0, "ground").collider));
		d.SendMessage ("OnCollisionEnter", cone);
		d.SendMessage ("OnCollisionEnter", cone);
		Assert.False (d.jalnotraLife [1].activeSelf);
		Assert.True (d.jalnotraLife [0].activeSelf);
		Assert.Equal (1, d.audio.plays);
		// After an exit the next enter counts again and takes the last life, which opens failed,
		// stops time and plays failSound once.
		d.SendMessage ("OnCollisionExit", cone);
		d.SendMessage ("OnCollisionEnter", cone);
		Assert.False (d.jalnotraLife [0].activeSelf);
		Assert.True (camera.GetComponent<GameDialogs> ().failed.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new[] { d.failSound }, d.audio.oneShots);
	}

	[Fact]
	public void LoaderParksAndBringsInTheCrane ()
	{
		SmoothFollow follow = Scene.Add<SmoothFollow> (Scene.New ());
		GameObject v = Vehicle ();
		LoaderParking p = Scene.Add<LoaderParking> (v);
		// Rotation is switched on so the snap can be seen turning it off.
		v.GetComponent<Rotation> ().enabled = true;
		p.parkingRef = Ref (1, 2);
		p.Craneplayer.SetActive (false);
		// Parking the loader hides the bay, loaderarrow and gamecontrol, shows Craneplayer and
		// moves the camera to tar.
		GameObject bay = Enter (v, "loaderParking");
		AssertParkedAt (v, p.parkingRef);
		Assert.False (bay.activeSelf || p.loaderarrow.activeSelf || p.gamecontrol.activeSelf || v.GetComponent<Rotation> ().enabled);
		Assert.True (p.Craneplayer.activeSelf);
		Assert.Same (follow.tar, follow.target);
	}

	[Fact]
	public void DumperParksAndTheBulldozerTakesOver ()
	{
		SmoothFollow follow = Scene.Add<SmoothFollow> (Scene.New ());
		GameObject v = Vehicle ();
		DumperDetection p = Scene.Add<DumperDetection> (v);
		p.parkingRef = Ref (1, 2);
		p.Black.SetActive (false);
		// The bulldozer's drive starts off, and Start hides progressbulldozer. Parking the dumper
		// swaps Asphalt for Black and the dumper's progress for the bulldozer's, and turns the
		// bulldozer's drive on.
		p.Bulldozer.AddComponent<Rotation> ().enabled = p.Bulldozer.AddComponent<CarController> ().enabled = false;
		Host.Frame ();
		Assert.False (p.progressbulldozer.activeSelf);
		Enter (v, "DumperParking");
		AssertParkedAt (v, p.parkingRef);
		Assert.False (p.Asphalt.activeSelf || p.progressdumper.activeSelf || p.loaderarrow.activeSelf);
		Assert.True (p.Black.activeSelf && p.progressbulldozer.activeSelf);
		Assert.True (p.Bulldozer.GetComponent<Rotation> ().enabled && p.Bulldozer.GetComponent<CarController> ().enabled);
		Assert.Same (follow.tar, follow.target);
	}

	[Fact]
	public void CraneBaysAlternateWithTheMainBay ()
	{
		SmoothFollow follow = Scene.Add<SmoothFollow> (Scene.New ());
		GameObject v = Vehicle ();
		CraneParking p = Scene.Add<CraneParking> (v);
		// Uses two crane references and one main. The first CraneParking1 entry snaps to reference
		// 0 and a repeat is ignored until CranemainParking. A repeat of that is ignored too, and
		// the next CraneParking1 goes to reference 1.
		p.parkingRef = new[] { Ref (1, 2), Ref (3, 4) };
		p.mainref = Ref (5, 6);
		Scene.Hide (p.main, p.Craneplayer, p.Mainpositionplayer);
		Host.Frame ();
		Enter (v, "CraneParking1");
		AssertParkedAt (v, p.parkingRef [0]);
		Assert.True (p.Craneplayer.activeSelf && p.main.activeSelf);
		Enter (v, "CraneParking1");
		Assert.Equal (Vector3.zero, v.transform.position);
		Enter (v, "CranemainParking");
		AssertParkedAt (v, p.mainref);
		Assert.True (p.Mainpositionplayer.activeSelf);
		Assert.Same (follow.tar, follow.target);
		Enter (v, "CranemainParking");
		Assert.Equal (Vector3.zero, v.transform.position);
		Enter (v, "CraneParking1");
		AssertParkedAt (v, p.parkingRef [1]);
	}

	/// <summary>
	/// Makes four walls, shown walls, crane bays and bay arrows, one set per pick. The arrow starts
	/// aimed at the main bay, and the level decides which drop wins.
	/// </summary>
	static CraneButton Crane (int level)
	{
		GameObject camera = Scene.New (level);
		Scene.Dialogs (camera);
		Scene.Add<SmoothFollow> (camera);
		CraneButton c = Scene.Add<CraneButton> (Scene.Vehicle ("crane").gameObject);
		c.craneanimator = Scene.Box ("pick", 0, 2);
		c.craneunanimator = Scene.Box ("drop", 0, -2);
		c.Crane.AddComponent<Animation> ();
		c.HookWall.SetActive (false);
		c.Wallhide = new GameObject[4];
		c.WallShow = new GameObject[4];
		c.craneparking = new GameObject[4];
		TargetpodCrane arrow = Scene.Hidden ("arrow").AddComponent<TargetpodCrane> ();
		arrow.arrowmain = arrow.arrowTarget = Scene.Obj ("mainbay");
		arrow.CraneParking = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			c.Wallhide [i] = Scene.Obj ("wall" + i);
			c.WallShow [i] = Scene.Hidden ("wallshown" + i);
			c.craneparking [i] = Scene.Hidden ("cranebay" + i);
			arrow.CraneParking [i] = Scene.Obj ("cranebayarrow" + i);
		}
		c.CraneArrow = arrow.gameObject;
		Host.Frame ();
		return c;
	}

	/// <summary>
	/// Clicks pick, checks its button hides, and runs 5.1 seconds so the pick has finished before
	/// the caller checks it.
	/// </summary>
	static TargetpodCrane Pick (CraneButton c)
	{
		c.craneanimator.SetActive (true);
		Scene.Click (c.craneanimator);
		Assert.False (c.craneanimator.activeSelf);
		Host.Run (5.1f);
		return c.CraneArrow.GetComponent<TargetpodCrane> ();
	}

	/// <summary>
	/// Clicks drop and runs 3.1 seconds so the drop has finished before the caller checks it.
	/// </summary>
	static void Drop (CraneButton c)
	{
		c.craneunanimator.SetActive (true);
		Scene.Click (c.craneunanimator);
		Host.Run (3.1f);
	}

	[Fact]
	public void PicksAndDropsMoveTheWallsAndTheFourthDropWins ()
	{
		CraneButton c = Crane (5);
		GameDialogs dialogs = GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ();
		// The crane is made kinematic so each pick can be seen releasing it.
		c.rigidbody.isKinematic = true;
		// Pick i hides wall i, shows the hook wall and bay i, and aims the arrow at bay i. Drop i
		// hides the hook, shows wall i and aims the arrow back at the main bay. On level 5 success
		// waits for the fourth drop, and each pair plays the default clip, then Drop.
		for (int i = 0; i < 4; i++) {
			TargetpodCrane arrow = Pick (c);
			Assert.False (c.Wallhide [i].activeSelf);
			Assert.True (c.HookWall.activeSelf && c.craneparking [i].activeSelf);
			Assert.False (c.rigidbody.isKinematic);
			Assert.Same (arrow.CraneParking [i], arrow.arrowTarget);
			Assert.False (dialogs.success.activeSelf);
			Drop (c);
			Assert.False (c.HookWall.activeSelf);
			Assert.True (c.WallShow [i].activeSelf);
			Assert.Same (arrow.arrowmain, arrow.arrowTarget);
		}
		Assert.Equal (new[] { "", "Drop", "", "Drop", "", "Drop", "", "Drop" }, c.Crane.animation.played);
		Assert.True (dialogs.success.activeSelf);

		// After a fresh scene the first pick goes to bay 0 again.
		TargetpodCrane again = Pick (Crane (5));
		Assert.Same (again.CraneParking [0], again.arrowTarget);
	}

	[Fact]
	public void EveryDropWinsOnLevelFour ()
	{
		// On level 4 a single pick and drop already opens success.
		CraneButton c = Crane (4);
		Pick (c);
		Drop (c);
		Assert.True (GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().success.activeSelf);
	}

	/// <summary>
	/// The excavator's Take 001 clip lasts 2 seconds. A joystick click shows joyReverse and plays
	/// it, and 2.1 seconds later joyForward is back. The level decides what follows that one dig.
	/// </summary>
	static excavatormovement Excavator (int level)
	{
		GameObject camera = Scene.New (level);
		Scene.Add<SmoothFollow> (camera);
		VehicleController vc = camera.AddComponent<VehicleController> ();
		camera.AddComponent<AudioListener> ();
		vc.exc = new[] { Scene.Vehicle ("excavator").gameObject };
		vc.dumper = Scene.Vehicle ("dumper").gameObject;
		vc.dumper.rigidbody.isKinematic = true;
		// The dumper starts kinematic with its drive off, so a hand-over shows as these being
		// undone.
		vc.dumper.GetComponent<Rotation> ().enabled = vc.dumper.GetComponent<CarController> ().enabled = false;
		excavatormovement e = Scene.Add<excavatormovement> (vc.exc [0]);
		vc.exc [0].AddComponent<Animation> () ["Take 001"].length = 2;
		e.joystick = Scene.Box ("joystick", 0, 2);
		e.joystick.AddComponent<SpriteRenderer> ();
		Scene.Hide (e.excavatorinsand, e.sandindumper, e.dumperArrow, e.fillAgainTextMesh);
		Host.Frame ();
		Assert.False (e.sandpar.activeSelf);
		Scene.Click (e.joystick);
		Assert.Same (e.joyReverse, e.joystick.GetComponent<SpriteRenderer> ().sprite);
		Assert.Equal (new[] { "Take 001" }, e.animation.played);
		Host.Run (2.1f);
		Assert.Same (e.joyForward, e.joystick.GetComponent<SpriteRenderer> ().sprite);
		return e;
	}

	[Fact]
	public void DiggingTheScenesPicksHandsOverToTheDumper ()
	{
		// On level 3 one dig hands over: dumper arrow and sand shown, body turned, joystick
		// hidden, camera on tar2, dumper driving.
		excavatormovement e = Excavator (3);
		SmoothFollow follow = GameObject.FindWithTag ("MainCamera").GetComponent<SmoothFollow> ();
		GameObject dumper = GameObject.FindWithTag ("MainCamera").GetComponent<VehicleController> ().dumper;
		Assert.True (e.dumperArrow.activeSelf && e.excavatorinsand.activeSelf);
		Assert.NotEqual (Quaternion.identity, e.excavatorbody.transform.rotation);
		Assert.False (e.joystick.activeSelf || e.fillAgainTextMesh.activeSelf);
		Assert.Same (follow.tar2, follow.target);
		Assert.False (dumper.rigidbody.isKinematic);
		Assert.True (dumper.GetComponent<CarController> ().enabled && dumper.GetComponent<Rotation> ().enabled);
	}

	[Fact]
	public void TooFewPicksAsksToFillAgain ()
	{
		// On level 2 the same dig asks to fill again, keeps the joystick and shows no dumper
		// arrow.
		excavatormovement e = Excavator (2);
		Assert.True (e.fillAgainTextMesh.activeSelf && e.joystick.activeSelf);
		Assert.False (e.dumperArrow.activeSelf);
	}
}

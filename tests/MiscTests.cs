/*
 * Covers the small behaviours: the follow camera's resting place, a sound that starts once, a
 * click that shows the waterfall, path gizmo lines, Mybutton's pointer hit test, and Utils' screen
 * scaling and back key. Each test builds only the objects it needs after Scene.New.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiscTests
{
	[Fact]
	public void CameraFollowsBehindAndAboveItsTarget ()
	{
		SmoothFollow follow = Scene.New ().AddComponent<SmoothFollow> ();
		follow.target = Scene.Obj ("vehicle").transform;
		follow.target.position = new Vector3 (0, 0, 20);
		// With the target at z 20, five seconds bring the camera to rest 10 behind and 5 above it
		// at (0, 5, 10), looking down along (0, -5, 10).
		Host.Run (5);
		Assert.True (Vector3.Distance (new Vector3 (0, 5, 10), follow.transform.position) < 0.01f);
		Assert.Equal (new Vector3 (0, -5, 10).normalized.y, follow.transform.forward.y, 3);
	}

	[Fact]
	public void SoundPlaysItsClipWithoutRestarting ()
	{
		Scene.New ();
		GameObject o = Scene.Obj ("sound");
		o.AddComponent<AudioSource> ();
		o.AddComponent<s> ();
		// Three frames with a single play count show the clip is not restarted while it plays.
		Host.Frames (3);
		Assert.True (o.audio.isPlaying);
		Assert.Equal (1, o.audio.plays);
	}

	[Fact]
	public void ClickShowsTheWaterfall ()
	{
		Scene.New ();
		GameObject water = Scene.Box ("water", 0, 0);
		asdasdasd a = water.AddComponent<asdasdasd> ();
		a.waterfall = Scene.Hidden ("waterfall");
		Scene.Click (water);
		Assert.True (a.waterfall.activeSelf);
	}

	[Fact]
	public void PathGizmosJoinTheChildrenInOrder ()
	{
		Scene.New ();
		GameObject path = Scene.Obj ("path");
		// Points at x 1, 2 and 3 give two lines, 1 to 2 and 2 to 3, in child order.
		for (int i = 1; i <= 3; i++)
			Scene.Obj ("point", "Untagged", path.transform).transform.position = new Vector3 (i, 0, 0);
		Gizmos.lines.Clear ();
		path.AddComponent<PathShow> ().SendMessage ("OnDrawGizmos");
		Assert.Equal (2, Gizmos.lines.Count);
		Assert.Equal (new[] { 1f, 2f, 2f, 3f }, new[] { Gizmos.lines [0].Key.x, Gizmos.lines [0].Value.x, Gizmos.lines [1].Key.x, Gizmos.lines [1].Value.x });
	}

	[Fact]
	public void ButtonHitIsTheNearestColliderUnderThePointer ()
	{
		GameObject camera = Scene.New ();
		Scene.Obj ("buttons").AddComponent<Mybutton> ();
		// front at z 5 lies before button at z 10 along the camera's view, so it takes the hit
		// while active.
		GameObject button = Scene.Box ("button", 0, 0), front = Scene.Box ("front", 0, 0, 5);
		Host.Frame ();
		Input.mousePosition = Scene.OnScreen (button);
		Assert.False (Mybutton.HitChecker (button));
		Assert.True (Mybutton.HitChecker (front, camera.camera));
		front.SetActive (false);
		Assert.True (Mybutton.HitChecker (button));
		Input.mousePosition = Vector3.zero;
		Assert.False (Mybutton.HitChecker (button, camera.camera));
	}

	[Fact]
	public void LayoutScalesTheReferenceScreenAndReadsTheBackKey ()
	{
		Scene.New ();
		Assert.Equal (400, Utils.getX (400), 3);
		// The reference screen is 800x480, so at 1600x960 every value doubles: 400 becomes 800 and
		// 240 becomes 480, in both forms.
		Screen.width = 1600;
		Screen.height = 960;
		Assert.Equal (new[] { 800, 480, 800, 480 }, new[] { Utils.getX (400), Utils.getY (240), Utils.percX (400), Utils.percY (240) }.Select (Mathf.RoundToInt));
		Assert.False (new Utils ().isBackKeyPressed ());
		Input.keysDown.Add (KeyCode.Escape);
		Assert.True (new Utils ().isBackKeyPressed ());
	}
}

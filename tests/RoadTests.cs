/*
 * Tests the road trucks, the destination reward and the falling wood. Patches are roadpatch-tagged
 * boxes below the vehicles. Progress is the share of patches cleaned, shown as a percentage, and
 * cleaning them all shows parking or opens success. The reward and wood tests also check the
 * delays before success or failure opens.
 */
using UnityEngine;
using Xunit;

public class RoadTests
{
	/// <summary>
	/// Tagged roadpatch at y -2 and z 0, with a Renderer so its texture can be checked after
	/// cleaning.
	/// </summary>
	static GameObject Patch (float x)
	{
		GameObject p = Scene.Box ("pCube2", x, -2, 0, "roadpatch");
		p.AddComponent<Renderer> ();
		return p;
	}

	[Fact]
	public void TruckCleansEachPatchOnceAndThenShowsParking ()
	{
		Scene.New ();
		// There are two patches, at x 0 and 5. The truck at the origin cleans the first, 1 of 2 =
		// 50 %, and moved to x 5 it cleans the second for 100 %.
		GameObject[] patches = { Patch (0), Patch (5) };
		raycastTruck t = Scene.Add<raycastTruck> (Scene.Obj ("truck"));
		t.frontoffSets2 = new Vector3 (0, 0, 20);
		t.truckBack.AddComponent<Animation> ();
		t.truckBody.AddComponent<Animation> ();
		Scene.Hide (t.particalsL, t.particalsR, t.parking, t.arrow);
		Host.Frames (2);
		Assert.Equal ("50 %", t.tmprogress.text);
		Assert.Same (t.trexdifuse1, patches [0].renderer.material.mainTexture);
		Assert.True (t.particalsL.activeSelf && t.particalsR.activeSelf);
		Assert.Equal (new[] { "truckbackPartAnim" }, t.truckBack.animation.played);
		Assert.Equal (new[] { "truckBodyAnim" }, t.truckBody.animation.played);
		Assert.False (t.parking.activeSelf);
		t.transform.position = new Vector3 (5, 0, 0);
		Host.Frame ();
		Assert.Equal ("100 %", t.tmprogress.text);
		// truckmud shrinks by 0.0005 per cleaning: 1 - 2 * 0.0005 = 0.999.
		Assert.Equal (1 - 2 * 0.0005f, t.truckmud.transform.localScale.y, 5);
		Assert.True (t.parking.activeSelf && t.arrow.activeSelf);
	}

	[Fact]
	public void EveryRayOfTheSweeperCountsAndTheLastPatchOpensSuccess ()
	{
		GameDialogs d = Scene.Dialogs (Scene.New ());
		Patch (0);
		Patch (5);
		raycastTruck1 t = Scene.Add<raycastTruck1> (Scene.Obj ("sweeper"));
		t.frontoffSets2 = new Vector3 (0, 0, 20);
		// The third offset, 5 on x, lets one frame reach both patches, so a single frame gives 100
		// % and success.
		t.frontoffSets3 = new Vector3 (5, 0, 0);
		Host.Frame ();
		Assert.Equal ("100 %", t.tmprogress.text);
		Assert.True (d.success.activeSelf);
	}

	[Fact]
	public void ReachingTheDestinationPaysOnceAndSucceedsAfter32Seconds ()
	{
		GameDialogs d = Scene.Dialogs (Scene.New ());
		CollisionDetection c = Scene.Add<CollisionDetection> (Scene.Obj ("player"));
		// These HUD objects must all be hidden by the destination hit.
		GameObject[] hud = { c.controls, c.cash, c.time, c.life, c.pause, c.reporterCAm };
		Scene.Hide (c.CameraAnim, c.zoomCAmera);
		c.CameraAnim.AddComponent<Animation> ();
		c.reporter.AddComponent<SkinnedMeshRenderer> ();
		c.tmCash.gameObject.AddComponent<Animation> ();
		Host.Frame ();
		GameObject destination = Scene.Box ("destination", 0, 0, 0, "destination");
		c.SendMessage ("OnControllerColliderHit", new ControllerColliderHit (destination.collider));
		// A second destination hit pays nothing more, so cash stays 100.
		c.SendMessage ("OnControllerColliderHit", new ControllerColliderHit (Scene.Box ("destination", 0, 0, 0, "destination").collider));
		Assert.Equal ("100", c.tmCash.text);
		Assert.Equal (100, PlayerPrefs.GetInt ("Cash"));
		Assert.All (hud, o => Assert.False (o.activeSelf));
		Assert.False (destination.activeSelf || c.reporter.GetComponent<SkinnedMeshRenderer> ().enabled);
		Assert.True (c.zoomCAmera.activeSelf && c.CameraAnim.activeSelf);
		Assert.Equal (new[] { "" }, c.CameraAnim.animation.played);
		// At 31 seconds the cash animation has played but success is still closed. 1.1 seconds
		// more opens it, hides the zoom camera and stops time.
		Host.Run (31);
		Assert.Equal (new[] { "" }, c.tmCash.animation.played);
		Assert.False (d.success.activeSelf);
		Host.Run (1.1f);
		Assert.True (d.success.activeSelf);
		Assert.False (c.zoomCAmera.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void WoodOnTheGroundFailsTheLevelHalfASecondLater ()
	{
		GameDialogs d = Scene.Dialogs (Scene.New ());
		woodcol w = Scene.Obj ("wood").AddComponent<woodcol> ();
		Host.Frame ();
		// A ground hit fails the level only after a delay between 0.4 and 0.6 seconds.
		w.SendMessage ("OnCollisionEnter", new Collision (Scene.Box ("road", 0, 0, 0, "ground").collider));
		Host.Run (0.4f);
		Assert.False (d.failed.activeSelf);
		Host.Run (0.2f);
		Assert.True (d.failed.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}
}

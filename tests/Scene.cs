using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Builds scene objects on the engine stand-in, as a scene would hold them, and gives input.</summary>
static class Scene
{
	/// <summary>A fresh engine: no objects, no PlayerPrefs, time running, nothing asked or played.</summary>
	public static void New (int level = 3, RuntimePlatform platform = RuntimePlatform.OSXEditor)
	{
		Host.LoadScene (level);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Application.platform = platform;
		Application.openedURL = null;
		Application.quitCalled = false;
		Input.mouseHeld = false;
		Input.horizontal = 0;
		Input.EndFrame ();
		MoPubAds.calls.Clear ();
		MoPubAds.loaded.Clear ();
		MoPubAds.shown.Clear ();
		AndroidJavaObject.calls.Clear ();
	}

	public static GameObject Obj (string name, string tag = "Untagged", Transform parent = null)
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.parent = parent;
		return o;
	}

	/// <summary>An object with a unit BoxCollider at position.</summary>
	public static GameObject Box (string name, Vector3 position, string tag = "Untagged")
	{
		GameObject o = Obj (name, tag);
		o.transform.position = position;
		o.AddComponent<BoxCollider> ();
		return o;
	}

	/// <summary>The main camera at the origin, looking along +z.</summary>
	public static GameObject MainCamera ()
	{
		GameObject o = Obj ("Main Camera", "MainCamera");
		o.AddComponent<Camera> ();
		return o;
	}

	/// <summary>One frame with the mouse over target, seen through the main camera, and button 0 going down.</summary>
	public static void Click (GameObject target)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint (target.transform.position);
		Input.mouseDown = Input.mouseHeld = true;
		Host.Frame ();
		Input.mouseHeld = false;
	}
}

using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Builds scene objects on the engine stand-in, as a scene would hold them, and gives input.</summary>
static class Scene
{
	/// <summary>A fresh engine with an 800x480 screen and a main camera at the origin looking along +z: no other objects, no PlayerPrefs, nothing asked or played.</summary>
	public static GameObject New (int level = 3, RuntimePlatform platform = RuntimePlatform.OSXEditor)
	{
		Host.LoadScene (level);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Screen.width = 800;
		Screen.height = 480;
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
		GameObject camera = Obj ("Main Camera", "MainCamera");
		camera.AddComponent<Camera> ();
		return camera;
	}

	public static GameObject Obj (string name, string tag = "Untagged", Transform parent = null)
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.parent = parent;
		return o;
	}

	public static GameObject Hidden (string name, Transform parent = null)
	{
		GameObject o = Obj (name, "Untagged", parent);
		o.SetActive (false);
		return o;
	}

	public static T Add<T> (GameObject o) where T : Component, new () { return Fill (o.AddComponent<T> ()); }

	/// <summary>As the scene would, gives each unset public GameObject, Transform, TextMesh, Camera and asset field of c a new one named after the field.</summary>
	public static T Fill<T> (T c) where T : Component
	{
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
			if (f.GetValue (c) == null) {
				if (f.FieldType == typeof (GameObject))
					f.SetValue (c, Obj (f.Name));
				else if (f.FieldType == typeof (Transform))
					f.SetValue (c, Obj (f.Name).transform);
				else if (f.FieldType == typeof (TextMesh))
					f.SetValue (c, Obj (f.Name).AddComponent<TextMesh> ());
				else if (f.FieldType == typeof (Camera))
					f.SetValue (c, Camera.main);
				else if (typeof (UnityEngine.Object).IsAssignableFrom (f.FieldType) && !typeof (Component).IsAssignableFrom (f.FieldType))
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
			}
		return c;
	}

	public static void Hide (params GameObject[] objects)
	{
		foreach (GameObject o in objects)
			o.SetActive (false);
	}

	/// <summary>An object with a unit BoxCollider at position.</summary>
	public static GameObject Box (string name, float x, float y, float z = 10, string tag = "Untagged")
	{
		GameObject o = Obj (name, tag);
		o.transform.position = new Vector3 (x, y, z);
		o.AddComponent<BoxCollider> ();
		return o;
	}

	public static Vector3 OnScreen (GameObject target) { return Camera.main.WorldToScreenPoint (target.transform.position); }

	/// <summary>One frame with the mouse over target, seen through the main camera, and button 0 going down.</summary>
	public static void Click (GameObject target)
	{
		Input.mousePosition = OnScreen (target);
		Input.mouseDown = Input.mouseHeld = true;
		Host.Frame ();
		Input.mouseHeld = false;
	}

	public static void Key (KeyCode key)
	{
		Input.keysUp.Add (key);
		Input.keysDown.Add (key);
		Host.Frame ();
	}

	/// <summary>GameDialogs on the main camera with its dialogs hidden, its pads shown and the pause button that it finds.</summary>
	public static GameDialogs Dialogs (GameObject camera)
	{
		GameDialogs d = Add<GameDialogs> (camera);
		Hide (d.success, d.failed, d.timesup, d.gameover, d.paused, d.allBG, d.loading);
		Obj ("pause", "pause", Obj ("excavatorcontrollers").transform);
		return d;
	}

	/// <summary>A vehicle as the scene holds one: body, four wheels, disks, a tyre, its pads and buttons, steering wheel and horn; its level's clock is running.</summary>
	public static CarController Vehicle (string name, string tag = "Untagged")
	{
		TimeController.isTimeOver = TimeController.isGamePaused = false;
		GameObject v = Obj (name, tag);
		v.AddComponent<Rigidbody> ().mass = 2000;
		v.AddComponent<AudioSource> ();
		CarController car = v.AddComponent<CarController> ();
		car.enginePower = 100;
		car.wheels = new Transform[4];
		for (int i = 0; i < 4; i++)
			car.wheels [i] = Obj ("wheel" + i, "Untagged", v.transform).AddComponent<WheelCollider> ().transform;
		car.frdisks = new[] { Obj ("disk0").transform, Obj ("disk1").transform };
		car.tyre = new[] { Obj ("tyre").transform };
		car.GasPad = Box ("gas", 3, -1);
		car.BreakPad = Box ("brake", 3, -1, 12);
		car.GearPad = Box ("gear", 3, -3.5f);
		car.GearPad.AddComponent<SpriteRenderer> ();
		car.cameraS = Box ("cameraButton", -3, 2);
		car.hornButton = Box ("horn", -3, -2);
		Fill (car).inerCam.SetActive (false);
		v.AddComponent<Rotation> ();
		return car;
	}
}

// Plays the engine's part for the main menu (scene 0): builds the objects that the scene holds,
// runs frames on the engine stand-in, taps "play" and prints what the menu did.
using System;
using UnityEngine;

static class Program
{
	static GameObject Button (string name, float x, float y)
	{
		GameObject button = new GameObject (name);
		button.transform.position = new Vector3 (x, y, 10);
		button.AddComponent<BoxCollider> ();
		return button;
	}

	static void Main ()
	{
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		mainmenu menu = camera.AddComponent<mainmenu> ();
		menu.play = Button ("play", -3, 0);
		menu.moreapps = Button ("moreapps", -1, 0);
		menu.fb = Button ("feedback", 1, 0);
		menu.exit = Button ("exit", 3, 0);
		menu.dialogexit = new GameObject ("dialogexit");
		menu.yes = Button ("yes", -1, -2);
		menu.no = Button ("no", 1, -2);
		menu.yes.transform.parent = menu.no.transform.parent = menu.dialogexit.transform;
		menu.dialogexit.SetActive (false);

		Host.Frames (3);
		Input.mousePosition = camera.camera.WorldToScreenPoint (menu.play.transform.position);
		Input.mouseDown = Input.mouseHeld = true;
		Host.Frame ();

		Console.WriteLine ("ad calls: " + string.Join (", ", MoPubAds.calls));
		Console.WriteLine ("scene asked for: " + Application.levelAsked);
	}
}

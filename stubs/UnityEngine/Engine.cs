// Stand-in for the Unity engine (UnityEngine): application, settings, time, input, log and
// resources, with only the members that the game's scripts call; the host sets and reads
// their state. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>Unity's numbers.</summary>
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform;
		/// <summary>The scene that the game asked to load, by index or name, for the host to load.</summary>
		public static object levelAsked;
		public static string openedURL;
		public static bool quitCalled;
		public static void LoadLevel (int index) { levelAsked = index; }
		public static void LoadLevel (string name) { levelAsked = name; }
		public static void OpenURL (string url) { openedURL = url; }
		public static void Quit () { quitCalled = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1;
	}

	public enum KeyCode { Return = 13, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
		public Touch (Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	/// <summary>What the host sets for the frame; the edges, keys and touches last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static float horizontal;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		public static readonly List<Touch> touches = new List<Touch> ();
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains (key); }
		public static float GetAxis (string axis) { return axis == "Horizontal" ? horizontal : 0; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }

		public static void EndFrame ()
		{
			mouseDown = mouseUp = false;
			keysDown.Clear ();
			keysUp.Clear ();
			touches.Clear ();
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources
	{
		/// <summary>A texture with the size of Resources/path.png beside the program, or null.</summary>
		public static Object Load (string path, Type type)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			byte[] png = File.ReadAllBytes (file);
			Texture2D texture = new Texture2D ();
			texture.name = path;
			texture.width = png [16] << 24 | png [17] << 16 | png [18] << 8 | png [19];
			texture.height = png [20] << 24 | png [21] << 16 | png [22] << 8 | png [23];
			return texture;
		}
	}

	/// <summary>The device's Java bridge: each call is recorded as "class.method" for the host to read.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string> ();
		protected readonly string className;
		public AndroidJavaObject (string className) { this.className = className; }
		public void Call (string methodName, params object[] args) { calls.Add (className + "." + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
		public T CallStatic<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject (className) : default (T);
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): the engine's frame loop, run by the host (the
// example or a test) in place of the engine's player. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every object of the scene that the host built.</summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		public static float frameTime = 1 / 60f;
		internal static int frameCount;

		internal static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods [key] = m = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		/// <summary>Calls the named method of b, public or not, with value when it takes an argument; null when b has none.</summary>
		internal static object Invoke (MonoBehaviour b, string name, object value = null)
		{
			MethodInfo m = Method (b.GetType (), name);
			return m == null ? null : m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 1 ? new[] { value } : null, null);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ())
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour)
							found.Add ((MonoBehaviour)c);
			return found;
		}

		static void Call (string message, bool once = false)
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.enabled && b.gameObject.activeInHierarchy && !(once && (b.started || !b.awoken))) {
					b.started |= once;
					Invoke (b, message);
				}
		}

		/// <summary>One frame: Awake, Start, OnMouseDown, Update, coroutines, LateUpdate and OnGUI; then the frame's input is spent.</summary>
		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awoken) {
					b.awoken = true;
					Invoke (b, "Awake");
				}
			Call ("Start", true);
			RaycastHit hit;
			if (Input.GetMouseButtonDown (0) && Camera.main && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit))
				hit.collider.SendMessage ("OnMouseDown");
			Call ("Update");
			foreach (Coroutine c in coroutines.ToArray ())
				if (c.owner.gameObject.activeInHierarchy)
					c.Step ();
				else
					coroutines.Remove (c);
			Call ("LateUpdate");
			GUI.drawn.Clear ();
			GUIUtility.angle = 0;
			Call ("OnGUI");
			Input.EndFrame ();
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count; i++)
				Frame ();
		}

		/// <summary>Runs frames until that much scaled time has passed, or time stops.</summary>
		public static void Run (float seconds)
		{
			for (float end = Time.time + seconds; Time.time < end && Time.timeScale > 0;)
				Frame ();
		}

		/// <summary>Unloads the scene, as a level load does: statics and PlayerPrefs stay.</summary>
		public static void LoadScene (int level)
		{
			objects.Clear ();
			coroutines.Clear ();
			Application.loadedLevel = level;
			Application.levelAsked = null;
			Time.timeSinceLevelLoad = 0;
		}
	}
}

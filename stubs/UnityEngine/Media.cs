// Stand-in for the Unity engine (UnityEngine): camera, sound, animation and drawing. No renderer
// or mixer is rebuilt: each keeps what the scripts set and play for the host to read. Not
// Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A perspective camera looking along its transform's forward axis.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float aspect { get { return Screen.width / (float)Screen.height; } }
		float tanHalf { get { return (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2); } }

		/// <summary>The enabled camera of the active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (GameObject o in GameObject.FindGameObjectsWithTag ("MainCamera"))
					if (o.camera && o.camera.enabled)
						return o.camera;
				return null;
			}
		}

		Vector3 View (Vector3 screen, float depth)
		{
			return new Vector3 ((2 * screen.x / Screen.width - 1) * tanHalf * aspect * depth, (2 * screen.y / Screen.height - 1) * tanHalf * depth, depth);
		}

		public Ray ScreenPointToRay (Vector3 screen) { return new Ray (transform.position, transform.rotation * View (screen, 1)); }
		public Vector3 ScreenToWorldPoint (Vector3 screen) { return transform.position + transform.rotation * View (screen, screen.z); }

		public Vector3 WorldToScreenPoint (Vector3 world)
		{
			Vector3 v = Quaternion.Inverse (transform.rotation) * (world - transform.position);
			return new Vector3 ((v.x / (v.z * tanHalf * aspect) + 1) * Screen.width / 2, (v.y / (v.z * tanHalf) + 1) * Screen.height / 2, v.z);
		}
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1, volume = 1, delay;
		public bool loop, playOnAwake = true, isPlaying;
		public AudioRolloffMode rolloffMode;
		/// <summary>How often Play started the clip from its beginning.</summary>
		public int plays;
		public readonly List<AudioClip> oneShots = new List<AudioClip> ();
		public void Play () { isPlaying = true; plays++; }
		public void PlayDelayed (float seconds) { delay = seconds; Play (); }
		public void PlayOneShot (AudioClip shot) { oneShots.Add (shot); }
		public void Stop () { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
	}

	public class AnimationState
	{
		public float length;
	}

	public class Animation : Behaviour
	{
		/// <summary>What was played, in order: a clip's name, or "" for the default clip.</summary>
		public readonly List<string> played = new List<string> ();
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public void Play () { played.Add (""); }
		public void Play (string clip) { played.Add (clip); }
		public AnimationState this [string clip] {
			get {
				if (!states.ContainsKey (clip))
					states [clip] = new AnimationState ();
				return states [clip];
			}
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = { new Material () };
		public Material material { get { return materials [0]; } set { materials [0] = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		/// <summary>What OnGUI drew this frame, with the rotation that it was drawn at.</summary>
		public static readonly List<KeyValuePair<Texture, float>> drawn = new List<KeyValuePair<Texture, float>> ();
		public static void DrawTexture (Rect position, Texture image) { drawn.Add (new KeyValuePair<Texture, float> (image, GUIUtility.angle)); }
	}

	public static class GUIUtility
	{
		public static float angle;
		public static void RotateAroundPivot (float degrees, Vector2 pivot) { angle += degrees; }
	}

	public static class Gizmos
	{
		public static readonly List<KeyValuePair<Vector3, Vector3>> lines = new List<KeyValuePair<Vector3, Vector3>> ();
		public static void DrawLine (Vector3 from, Vector3 to) { lines.Add (new KeyValuePair<Vector3, Vector3> (from, to)); }
	}
}

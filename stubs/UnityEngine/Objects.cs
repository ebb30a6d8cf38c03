// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, messages and
// coroutines, with only the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		/// <summary>
		/// Only a null reference gives false here, while Unity also gives false for an object that
		/// has been destroyed.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new ()
		{
			// Unity runs Awake inside AddComponent when the object is active, but here Awake waits
			// for the next Host.Frame.
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public Component GetComponent (string type) { return components.Find (c => c.GetType ().Name == type); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		/// <summary>Calls the named method, public or not, on each MonoBehaviour of this object.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			// A method name that no behaviour has is silently ignored here, while Unity's default
			// logs an error that the message has no receiver.
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					Host.Invoke ((MonoBehaviour)c, methodName, value);
		}

		public void SendMessageUpwards (string methodName, object value = null)
		{
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage (methodName, value);
		}

		/// <summary>An active object by name, or by a "parent/child" path.</summary>
		public static GameObject Find (string path)
		{
			// The leading slash is trimmed, so "/a" matches any active object named a, while in
			// Unity a leading slash limits the search to root objects.
			string[] names = path.Trim ('/').Split ('/');
			return Host.objects.Find (o => {
				Transform t = o.transform;
				for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
					if (t == null || t.name != names [i])
						return false;
				return o.activeInHierarchy;
			});
		}

		/// <summary>
		/// A tag that is not defined gives null or an empty array here, while Unity throws for it.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Host.objects.Find (o => o.tag == tag && o.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.objects.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }
		public void SendMessageUpwards (string methodName, object value = null) { gameObject.SendMessageUpwards (methodName, value); }

		/// <summary>This object's components of type T, then its active children's, depth first.</summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			foreach (Component c in gameObject.components)
				if (c is T)
					found.Add ((T)c);
			foreach (Transform child in transform.children)
				if (child.gameObject.activeInHierarchy)
					found.AddRange (child.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (string methodName, object value = null)
		{
			Coroutine c = new Coroutine ();
			c.routine = (IEnumerator)Host.Invoke (this, methodName, value);
			c.owner = this;
			c.name = methodName;
			Host.coroutines.Add (c);
			c.Step ();
			return c;
		}

		public void StopCoroutine (string methodName) { Host.coroutines.RemoveAll (c => c.owner == this && c.name == methodName); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: resumed each frame, or once its WaitForSeconds has passed in scaled time.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		float wakeAt;
		int steppedFrame = -1;

		internal void Step ()
		{
			if (Time.time < wakeAt || steppedFrame == Host.frameCount)
				return;
			steppedFrame = Host.frameCount;
			if (!routine.MoveNext ()) {
				Host.coroutines.Remove (this);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wakeAt = Time.time + (wait != null ? wait.seconds : 0);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				// Only the parent links change, so the local position stays and the world position
				// moves, while Unity's parent setter keeps the world position.
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		Vector3 lossyScale { get { return parent ? Vector3.Scale (parent.lossyScale, localScale) : localScale; } }

		public Vector3 position {
			get { return parent ? parent.TransformPoint (localPosition) : localPosition; }
			set { localPosition = parent ? parent.InverseTransformPoint (value) : value; }
		}

		public Quaternion rotation {
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? Quaternion.Inverse (parent.rotation) * value : value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 v = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (v.x / s.x, v.y / s.y, v.z / s.z);
		}

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position, Vector3.up); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
